// Stand-in for System.Management (WMI). WMI is a Windows service, and Mono's System.Management
// throws NotImplementedException; this holds only the members 016_VRFFTP calls, compiled from source
// into that part. The one class it knows, Win32_OperatingSystem, is read from this machine's
// operating system: Caption from /etc/os-release (PRETTY_NAME), else the runtime's OS description;
// Version from the runtime's OS version.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            if (className == "Win32_OperatingSystem")
            {
                ManagementBaseObject os = new ManagementBaseObject();
                os["Caption"] = OsCaption();
                os["Version"] = Environment.OSVersion.Version.ToString();
                instances.Add(os);
            }
            return instances;
        }

        private static string OsCaption()
        {
            const string osRelease = "/etc/os-release";
            if (File.Exists(osRelease))
            {
                foreach (string line in File.ReadAllLines(osRelease))
                {
                    if (line.StartsWith("PRETTY_NAME="))
                    {
                        return line.Substring("PRETTY_NAME=".Length).Trim('"');
                    }
                }
            }
            return Environment.OSVersion.VersionString;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }
}
