using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.Drawing.Drawing2D;


namespace HostPing
{
	/// <summary>
	/// Network states: none, offline, online, and two waiting states.
	/// </summary>
	public enum NetState { none, offline, online, waitAfterMagic, waitAfterShutdown};

}
