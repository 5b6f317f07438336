using System;
using System.Windows.Forms;

namespace HostPing
{
    /// <summary>
    /// Runs the main HostPing form on a single-threaded apartment, as Windows Forms requires.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HostPing());
        }
    }
}
