// STAND-IN: a plain replacement for WMI's System.Management, which is a Windows service that
// commands other machines and is not served here. It has only the members that HostPing's Wmi and
// RemoteProperties call, and serves any host as this machine, from this machine's own data:
// Win32_OperatingSystem, Win32_Process and Win32_Service (one object per process under /proc),
// Win32_Process.Create (runs the command line here with /bin/sh) and the WQL form
// SELECT * FROM Class [WHERE Prop = 'value']. Credentials are taken as given.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Every query and method call is served from this machine, so the machine and credentials
    /// given to a scope never reach any code path.
    /// </summary>
    public enum ImpersonationLevel { Default, Impersonate }

    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
    }

    public class ManagementScope
    {
        /// <summary>
        /// Path and options are ignored and Connect never fails, unlike System.Management, where
        /// Connect reaches the named machine and throws when it cannot.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options) { }

        public void Connect() { }
    }

    public class ManagementPath
    {
        public ManagementPath(string path) { ClassName = path; }

        public string ClassName { get; private set; }
    }

    public class ObjectGetOptions { }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }

        public string QueryString { get; private set; }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value) { Name = name; Value = value; }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class ManagementObject
    {
        // WMI property names are case-insensitive.
        private Dictionary<string, object> mProperties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private List<PropertyData> mOrder = new List<PropertyData>();

        internal void Set(string name, object value)
        {
            mProperties[name] = value;
            mOrder.Add(new PropertyData(name, value));
        }

        public object this[string name]
        {
            get
            {
                // System.Management throws ManagementException for an unknown property; this
                // throws ArgumentException.
                if (!mProperties.ContainsKey(name)) throw new ArgumentException("Not found: " + name);
                return mProperties[name];
            }
        }

        public IEnumerable<PropertyData> Properties { get { return mOrder; } }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> mObjects;

        internal ManagementObjectCollection(List<ManagementObject> objects) { mObjects = objects; }

        public IEnumerator GetEnumerator() { return mObjects.GetEnumerator(); }
    }

    public class ManagementObjectSearcher
    {
        private ObjectQuery mQuery;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { mQuery = query; }

        public ManagementObjectCollection Get()
        {
            Match match = Regex.Match(mQuery.QueryString,
                @"^\s*select\s+\*\s+from\s+(\w+)(\s+where\s+(\w+)\s*=\s*'([^']*)')?\s*$", RegexOptions.IgnoreCase);
            if (!match.Success) throw new ArgumentException("Invalid query: " + mQuery.QueryString);

            List<ManagementObject> result = new List<ManagementObject>();
            foreach (ManagementObject m in Machine.Instances(match.Groups[1].Value))
            {
                // WQL compares strings without regard to case.
                if (!match.Groups[2].Success || string.Equals(Convert.ToString(m[match.Groups[3].Value]), match.Groups[4].Value, StringComparison.OrdinalIgnoreCase))
                    result.Add(m);
            }
            return new ManagementObjectCollection(result);
        }
    }

    public class ManagementClass
    {
        private string mClassName;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options) { mClassName = path.ClassName; }

        /// <summary>
        /// Win32_Process.Create(CommandLine, CurrentDirectory, ProcessStartupInformation, out
        /// ProcessId): returns 0 and sets args[3] to the new process id.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            // System.Management throws ManagementException for an unknown method, not
            // ArgumentException. Here CurrentDirectory and the startup information are ignored,
            // and 0 is returned whenever a process starts, never a Win32 error code.
            if (!string.Equals(mClassName, "Win32_Process", StringComparison.OrdinalIgnoreCase) || methodName != "Create")
                throw new ArgumentException("Invalid method: " + mClassName + "." + methodName);
            string command = Convert.ToString(args[0]).Replace("\\", "\\\\").Replace("\"", "\\\"");
            Process process = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false });
            args[3] = (uint)process.Id;
            return 0u;
        }
    }

    /// <summary>
    /// The WMI classes, read from this machine.
    /// </summary>
    internal static class Machine
    {
        internal static List<ManagementObject> Instances(string className)
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            switch (className.ToLowerInvariant())
            {
                case "win32_operatingsystem":
                    ManagementObject os = new ManagementObject();
                    os.Set("CSName", Environment.MachineName);
                    os.Set("Caption", Regex.Match(File.ReadAllText("/etc/os-release"), "PRETTY_NAME=\"?([^\"\n]*)").Groups[1].Value);
                    os.Set("Version", File.ReadAllText("/proc/sys/kernel/osrelease").Trim());
                    os.Set("WindowsDirectory", "/");
                    os.Set("SystemDirectory", "/usr/bin");
                    objects.Add(os);
                    break;
                case "win32_process":
                case "win32_service":
                    foreach (string dir in Directory.GetDirectories("/proc"))
                    {
                        uint pid;
                        if (!uint.TryParse(Path.GetFileName(dir), out pid)) continue;
                        try
                        {
                            string name = File.ReadAllText(dir + "/comm").Trim();
                            ManagementObject process = new ManagementObject();
                            process.Set("Name", name);
                            process.Set("Caption", name);
                            process.Set("CommandLine", File.ReadAllText(dir + "/cmdline").Replace('\0', ' ').Trim());
                            process.Set("ProcessId", pid);
                            process.Set("State", "Running");
                            process.Set("StartMode", "Manual");
                            process.Set("Status", "OK");
                            objects.Add(process);
                        }
                        catch (IOException) { }   // the process has ended meanwhile
                    }
                    break;
                default:
                    throw new ArgumentException("Invalid class: " + className);
            }
            return objects;
        }
    }
}
