using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using DnsManager.Core;
using DnsManager.Models;
using LoahDB;
using Xunit;

// Tests share one AppData folder and the adapters' search orders, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DnsManager.Tests
{
    /// <summary>
    /// Points AppData (under Mono: XDG_CONFIG_HOME) at a temporary folder, emptied before each test.
    /// </summary>
    public abstract class AppDataTest
    {
        protected static readonly string AppData = Path.Combine(Path.GetTempPath(), "DnsManagerTests-" + Guid.NewGuid());

        protected AppDataTest()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            if (Directory.Exists(AppData))
                Directory.Delete(AppData, true);
            Directory.CreateDirectory(AppData);
        }

        protected static Loah<List<Dns>> DnsFile() => new Loah<List<Dns>>("DnsData", "Meltania/DnsManager");

        protected static Loah<Setting> SettingFile() => new Loah<Setting>("Settings", "Meltania/DnsManager");

        /// <summary>
        /// The search order of the adapter that DnsManagment picks.
        /// </summary>
        protected static string[] ActiveAdapterServers()
        {
            var nic = DnsManagment.GetActiveEthernetOrWifiNetworkInterface();
            Assert.NotNull(nic);
            foreach (ManagementObject adapter in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
            {
                if ((string)adapter["Caption"] == nic.Description)
                    return (string[])adapter["DNSServerSearchOrder"];
            }
            throw new InvalidOperationException("No configuration for " + nic.Description);
        }
    }
}
