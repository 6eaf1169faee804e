// Stand-in for Windows' WMI (System.Management), which Mono does not implement. It knows one class,
// Win32_NetworkAdapterConfiguration, listed from this machine's network interfaces, and keeps each
// adapter's DNS server search order in memory for the process: the machine's real resolver settings
// are never touched.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string className)
        {
            this.className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (className != "Win32_NetworkAdapterConfiguration")
                throw new NotSupportedException(className + " is not known to this stand-in.");
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces().Select(nic => new ManagementObject(nic)));
        }

        // Nothing here holds a handle, so there is nothing to release.
        public void Dispose()
        {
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

    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties.TryGetValue(propertyName, out var value) ? value : null; }
            set { properties[propertyName] = value; }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One adapter configuration. The search orders set through it outlive the object, keyed by the
    /// interface's Id, so later GetInstances show them.
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        private static readonly Dictionary<string, string[]> SearchOrders = new Dictionary<string, string[]>();
        private readonly string interfaceId;

        internal ManagementObject(NetworkInterface nic)
        {
            interfaceId = nic.Id;
            this["Caption"] = nic.Description;
            this["IPEnabled"] = nic.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            this["DNSServerSearchOrder"] = SearchOrders.TryGetValue(interfaceId, out var servers) ? servers : null;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            CheckMethod(methodName);
            return new ManagementBaseObject();
        }

        /// <summary>
        /// SetDNSServerSearchOrder stores the servers given; null goes back to automatic servers.
        /// </summary>
        public void InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            CheckMethod(methodName);
            var servers = (string[])inParameters["DNSServerSearchOrder"];
            if (servers == null)
                SearchOrders.Remove(interfaceId);
            else
                SearchOrders[interfaceId] = (string[])servers.Clone();
            this["DNSServerSearchOrder"] = servers;
        }

        private static void CheckMethod(string methodName)
        {
            if (methodName != "SetDNSServerSearchOrder")
                throw new NotSupportedException(methodName + " is not known to this stand-in.");
        }
    }
}
