// Stand-in for WMI (System.Management) on Linux, where Mono's ManagementClass throws
// NotImplementedException. It holds only what AboutDetailForm calls, and answers from the machine
// on each call: Win32_OperatingSystem's TotalVisibleMemorySize from /proc/meminfo, and
// Win32_VideoController's Caption from the PCI display devices in /sys (named from pci.ids when
// the machine has it), else from the X display. A class it does not know has no instances.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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
            switch (className)
            {
                case "Win32_OperatingSystem": return new ManagementObjectCollection(OperatingSystem());
                case "Win32_VideoController": return new ManagementObjectCollection(VideoControllers());
                default: return new ManagementObjectCollection(Enumerable.Empty<ManagementObject>());
            }
        }

        public void Dispose()
        {
        }

        /// <summary>One instance; MemTotal is in kilobytes, as TotalVisibleMemorySize is.</summary>
        private static IEnumerable<ManagementObject> OperatingSystem()
        {
            string line = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            ulong kb = ulong.Parse(line.Substring(9).Trim().Split(' ')[0]);
            yield return new ManagementObject("TotalVisibleMemorySize", kb);
        }

        /// <summary>PCI devices of the display class (0x03xxxx); without any, the X display if there is one.</summary>
        private static IEnumerable<ManagementObject> VideoControllers()
        {
            var devices = Directory.Exists("/sys/bus/pci/devices") ? Directory.GetDirectories("/sys/bus/pci/devices") : new string[0];
            var found = devices.OrderBy(d => d, StringComparer.Ordinal).Where(d => Read(d, "class").StartsWith("0x03")).ToList();
            foreach (string dir in found)
            {
                string vendor = Read(dir, "vendor").Replace("0x", ""), device = Read(dir, "device").Replace("0x", "");
                string name = PciName(vendor, device) ?? string.Format("PCI {0}:{1}", vendor, device);
                yield return new ManagementObject("Caption", name);
            }
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            if (found.Count == 0 && !string.IsNullOrEmpty(display))
                yield return new ManagementObject("Caption", "X display " + display);
        }

        private static string Read(string dir, string file)
        {
            string path = Path.Combine(dir, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }

        /// <summary>"Vendor Device" from pci.ids, or null when the file or the vendor's entry is missing.</summary>
        private static string PciName(string vendor, string device)
        {
            string ids = new[] { "/usr/share/misc/pci.ids", "/usr/share/hwdata/pci.ids" }.FirstOrDefault(File.Exists);
            if (ids == null)
                return null;
            string vendorName = null;
            foreach (string line in File.ReadLines(ids))
            {
                if (vendorName == null && line.StartsWith(vendor + "  "))
                    vendorName = line.Substring(6);
                else if (vendorName != null && !line.StartsWith("\t"))
                    break;
                else if (vendorName != null && line.StartsWith("\t" + device + "  "))
                    return vendorName + " " + line.Substring(7);
            }
            return vendorName == null ? null : string.Format("{0} {1}", vendorName, device);
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly string name;
        private readonly object value;

        internal ManagementObject(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>The one property that the instance holds; any other name is not found.</summary>
        public object this[string propertyName]
        {
            get
            {
                if (propertyName != name)
                    throw new ArgumentException("Not found: " + propertyName);
                return value;
            }
        }
    }
}
