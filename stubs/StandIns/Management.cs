// Stand-in for System.Management (WMI), which Mono only provides as NotImplementedException.
// Covers what FrmLogon.GetLocalMacAddr uses: Win32_NetworkAdapterConfiguration instances with
// IPEnabled and MacAddress, read from this machine's network interfaces.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementObject
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal ManagementObject(Dictionary<string, object> values) { foreach (var kv in values) props[kv.Key] = kv.Value; }
        public object this[string propertyName]
        {
            get
            {
                object v;
                if (!props.TryGetValue(propertyName, out v)) throw new ManagementException("Not found: " + propertyName);
                return v;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;
        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementClass
    {
        readonly string className;
        public ManagementClass(string className) { this.className = className; }

        public ManagementObjectCollection GetInstances()
        {
            // Any other class name throws here, even one that WMI knows and would list, such as
            // Win32_Process.
            if (!string.Equals(className, "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid class: " + className);
            var list = new List<ManagementObject>();
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Like WMI the loopback pseudo-interface is not listed. IPEnabled: up, with an IPv4
                // address and a hardware address (MacAddress is null without one).
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
                bool hasV4 = nic.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                // Only these four properties exist here, so reading any other
                // Win32_NetworkAdapterConfiguration property, such as IPAddress, throws Not found,
                // while WMI returns it.
                list.Add(new ManagementObject(new Dictionary<string, object> {
                    { "Description", nic.Description },
                    { "SettingID", nic.Id },
                    { "IPEnabled", nic.OperationalStatus == OperationalStatus.Up && hasV4 && mac.Length > 0 },
                    { "MacAddress", mac.Length == 0 ? null : string.Join(":", mac.Select(b => b.ToString("X2"))) },
                }));
            }
            return new ManagementObjectCollection(list);
        }
    }
}
