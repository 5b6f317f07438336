using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HostPing
{
    /// <summary>
    /// Runs the remote commands on one machine through WMI (root\cimv2).
    /// </summary>
    class Wmi
    {
        #region Variablen
        private string mMachine;
        private ManagementScope mScope;
        #endregion

        #region Constructor
        /// <summary>
        /// Without a user name the current user is impersonated.
        /// </summary>
        public Wmi(string machine, string username, string password)
        {
            mMachine = machine;
            ConnectionOptions options = new ConnectionOptions();
            if (username.Length > 0)
            {
                options.Username = username;
                options.Password = password;
            }
            else
                options.Impersonation = ImpersonationLevel.Impersonate;
            mScope = new ManagementScope("\\\\" + machine + "\\root\\cimv2", options);
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Shows if WMI is enabled for this host: its name, directories and operating system.
        /// </summary>
        public void Execute()
        {
            Show("Test", delegate
            {
                mScope.Connect();
                RemoteProperties properties = new RemoteProperties(mScope);
                return string.Format("Computer name : {0}\nWindows directory : {1}\nSystem directory : {2}\n{3}",
                    properties.ComputerName, properties.WinDir, properties.System32, properties.W32_OS_Properties);
            });
        }

        /// <summary>
        /// Starts the command line on the machine.
        /// </summary>
        public void Execute(string command)
        {
            Show(command, delegate { return Create(command); });
        }

        /// <summary>
        /// Runs a WQL query. attributes null takes the names of the query's Attributes tag.
        /// </summary>
        public void ExecuteWMI(string query, string[] attributes)
        {
            Show(query, delegate { return Query(query, attributes); });
        }
        #endregion

        #region internal Methods
        internal string Create(string command)
        {
            mScope.Connect();
            ManagementClass process = new ManagementClass(mScope, new ManagementPath("Win32_Process"), null);
            // CommandLine, CurrentDirectory, ProcessStartupInformation, out ProcessId
            object[] args = new object[] { command, null, null, null };
            object returnValue = process.InvokeMethod("Create", args);
            return string.Format("ReturnValue : {0}\nProcessId : {1}", returnValue, args[3]);
        }

        /// <summary>
        /// The tags &lt;Subject Name=X/&gt; and &lt;Attributes Name=a,b,c/&gt; are taken out of the
        /// query; each result gives one line with its Subject value and the attributes. The
        /// attribute ? lists every property of the first result.
        /// </summary>
        internal string Query(string query, string[] attributes)
        {
            Match subject = Regex.Match(query, @"<Subject\s+Name=([^/>]*)/>", RegexOptions.IgnoreCase);
            Match tag = Regex.Match(query, @"<Attributes\s+Name=([^/>]*)/>", RegexOptions.IgnoreCase);
            if (attributes == null)
                attributes = tag.Success ? tag.Groups[1].Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            string wql = Regex.Replace(query, @"<(Subject|Attributes)\s+Name=[^/>]*/>", "", RegexOptions.IgnoreCase).Trim();

            mScope.Connect();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(mScope, new ObjectQuery(wql));
            StringBuilder sb = new StringBuilder();
            foreach (ManagementObject m in searcher.Get())
            {
                if (attributes.Length == 1 && attributes[0].Trim() == "?")
                {
                    foreach (PropertyData p in m.Properties)
                        sb.AppendFormat("{0} : {1}", p.Name, p.Value).AppendLine();
                    break;
                }
                List<string> line = new List<string>();
                if (subject.Success) line.Add(Convert.ToString(m[subject.Groups[1].Value.Trim()]));
                foreach (string attribute in attributes)
                    line.Add(string.Format("{0}={1}", attribute.Trim(), m[attribute.Trim()]));
                sb.AppendLine(string.Join("  ", line.ToArray()));
            }
            return sb.ToString();
        }
        #endregion

        #region private Methods
        private delegate string WmiCall();

        /// <summary>
        /// Shows the result, or the failure through the Logger.
        /// </summary>
        private void Show(string title, WmiCall call)
        {
            try
            {
                MessageBox.Show(call(), mMachine + " : " + title);
            }
            catch (Exception ex)
            {
                Logger.Prepare(ex, mMachine);
                Logger.Show(LoggerNotification.isMsgConsole);
            }
        }
        #endregion
    }
}
