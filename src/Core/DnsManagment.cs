/*
 * Points the active wired or wireless adapter at a chosen pair of DNS servers, or clears them,
 * through WMI. SetDNS and UnsetDNS first pick the adapter with
 * GetActiveEthernetOrWifiNetworkInterface and return without doing anything if none qualifies.
 * They then walk every Win32_NetworkAdapterConfiguration instance and call SetDNSServerSearchOrder
 * on each IP-enabled one whose Caption contains that adapter's Description.
 */
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace DnsManager.Core
{
    public class DnsManagment
    {  
        /// <summary>
        /// Returns the first interface, in the order the system lists them, that is up, Ethernet or
        /// 802.11, and has at least one IPv4 gateway. It returns null when none matches, for
        /// example when the only active link has IPv6 gateways alone.
        /// </summary>
        public static NetworkInterface GetActiveEthernetOrWifiNetworkInterface()
        {
            return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(
            a => a.OperationalStatus == OperationalStatus.Up &&
            (a.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
            a.NetworkInterfaceType == NetworkInterfaceType.Ethernet) &&
            a.GetIPProperties().GatewayAddresses.Any(g => g.Address.AddressFamily.ToString() == "InterNetwork"));
        }
        public static void SetDNS(string DnsString1,string DnsString2)
        {
            string[] Dns = { DnsString1, DnsString2 };
            var CurrentInterface = GetActiveEthernetOrWifiNetworkInterface();

            if (CurrentInterface == null) return;

            ManagementClass objMC = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection objMOC = objMC.GetInstances();
            foreach (ManagementObject objMO in objMOC)
            {
                // The match is a substring test against Caption, so every instance whose caption
                // contains the description receives the new order, not just one.
                if ((bool)objMO["IPEnabled"] && objMO["Caption"].ToString().Contains(CurrentInterface.Description))
                {
                    ManagementBaseObject objdns = objMO.GetMethodParameters("SetDNSServerSearchOrder");
                    if (objdns != null)
                    {
                        objdns["DNSServerSearchOrder"] = Dns;
                        objMO.InvokeMethod("SetDNSServerSearchOrder", objdns, null);
                    }
                }
                objMO.Dispose();
            }
            objMOC.Dispose();
            objMC.Dispose();
        }
        public static void UnsetDNS()
        {
            var CurrentInterface = GetActiveEthernetOrWifiNetworkInterface();

            if(CurrentInterface == null) return;

            ManagementClass objMC = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection objMOC = objMC.GetInstances();
            foreach (ManagementObject objMO in objMOC)
            {
                if ((bool)objMO["IPEnabled"] && objMO["Caption"].ToString().Contains(CurrentInterface.Description))
                {
                    ManagementBaseObject objdns = objMO.GetMethodParameters("SetDNSServerSearchOrder");
                    if (objdns != null)
                    {
                        // Null in place of an array clears the adapter's static server list
                        // instead of writing one.
                        objdns["DNSServerSearchOrder"] = null;
                        objMO.InvokeMethod("SetDNSServerSearchOrder", objdns, null);
                    }
                }
                objMO.Dispose();
            }
            objMOC.Dispose();
            objMC.Dispose();
        }
    }
}
