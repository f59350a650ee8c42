// Stands in for WMI (System.Management): the classes Win32_Processor and Win32_OperatingSystem, read from /proc and /etc/os-release.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var values = new Dictionary<string, object>();
            if (_path == "Win32_Processor")
            {
                Dictionary<string, string> cpu = ReadPairs("/proc/cpuinfo", ':');
                values["Name"] = Get(cpu, "model name") ?? Get(cpu, "CPU implementer") + " " + Get(cpu, "CPU part");
                values["Caption"] = string.Format("{0} Family {1} Model {2} Stepping {3}", RuntimeInformation.OSArchitecture,
                    Get(cpu, "cpu family") ?? Get(cpu, "CPU architecture"), Get(cpu, "model") ?? Get(cpu, "CPU variant"), Get(cpu, "stepping") ?? Get(cpu, "CPU revision"));
            }
            else if (_path == "Win32_OperatingSystem")
            {
                values["Caption"] = Get(ReadPairs("/etc/os-release", '='), "PRETTY_NAME").Trim('"');
                values["OSArchitecture"] = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";
                values["TotalVisibleMemorySize"] = ulong.Parse(Get(ReadPairs("/proc/meminfo", ':'), "MemTotal").Split(' ')[0]);
            }
            else
            {
                // An unknown class throws ArgumentException here, where WMI raises a
                // ManagementException.
                throw new ArgumentException("Invalid class " + _path);
            }
            // Always one instance, even where WMI returns one Win32_Processor per processor.
            return new ManagementObjectCollection(new ManagementObject(values));
        }

        public void Dispose() { }

        /// <summary>"key: value" lines, first occurrence of each key</summary>
        private static Dictionary<string, string> ReadPairs(string file, char separator)
        {
            var pairs = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file).Where(l => l.IndexOf(separator) > 0))
            {
                string key = line.Substring(0, line.IndexOf(separator)).Trim();
                if (!pairs.ContainsKey(key))
                {
                    pairs[key] = line.Substring(line.IndexOf(separator) + 1).Trim();
                }
            }
            return pairs;
        }

        private static string Get(Dictionary<string, string> pairs, string key)
        {
            string value;
            return pairs.TryGetValue(key, out value) ? value : null;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] _items;

        internal ManagementObjectCollection(params ManagementObject[] items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public void Dispose() { }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _values;

        internal ManagementObject(Dictionary<string, object> values)
        {
            _values = values;
        }

        /// <summary>null for a property the class has no value of (as WMI gives)</summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                // A property name the class does not define also gives null here, whereas WMI
                // throws a ManagementException for it.
                return _values.TryGetValue(propertyName, out value) ? value : null;
            }
        }

        public void Dispose() { }
    }
}
