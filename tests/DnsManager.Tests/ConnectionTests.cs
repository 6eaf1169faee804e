/*
 * Drives MainViewModel's connect, disconnect and startup commands and checks both the view model's
 * state and the DNS search order left on the active adapter, read back through
 * ActiveAdapterServers. Each test starts from an emptied AppData folder, and the startup test
 * builds several view models in turn so that each constructor reads what the previous one saved.
 */
using System;
using DnsManager.Models;
using DnsManager.ViewModels;
using Xunit;

namespace DnsManager.Tests
{
    public class ConnectionTests : AppDataTest
    {
        [Fact]
        public void ConnectAppliesThePresetsPairAndASecondPresetReplacesIt()
        {
            var vm = new MainViewModel();
            // Opening settings first lets the test check that connecting sends the panels back to
            // the DNS list.
            vm.SettingsPanelCommand.Execute(null);
            var shecan = vm.DnsCollection[0];

            vm.ConnectCommand.Execute(shecan);

            Assert.Same(shecan, vm.CurrentDns);
            Assert.Equal("به Shecan متصل شدید!", vm.ConnectionStatus);
            Assert.True(vm.IsConnected);
            Assert.True(vm.PanelVisibility.DnsPanel);
            Assert.False(vm.PanelVisibility.SettingsPanel);
            // The entry's two servers must be written, in order, as the adapter's search order.
            Assert.Equal(new[] { "178.22.122.100", "185.51.200.2" }, ActiveAdapterServers());

            var google = vm.DnsCollection[5];
            // Connecting to a second entry without disconnecting must overwrite the order, not
            // append to it.
            vm.ConnectCommand.Execute(google);
            Assert.Equal(new[] { google.DnsOne, google.DnsTwo }, ActiveAdapterServers());
        }

        [Fact]
        public void DisconnectShowsThePlaceholderAndPutsTheAdapterBackOnAutomatic()
        {
            var vm = new MainViewModel();
            vm.ConnectCommand.Execute(vm.DnsCollection[3]);

            vm.DisconnectCommand.Execute(null);

            Assert.Equal(Core.Data.DisconnectedDnsObject().Name, vm.CurrentDns.Name);
            Assert.Null(vm.CurrentDns.DnsOne);
            Assert.Equal("متصل نیستید!", vm.ConnectionStatus);
            Assert.False(vm.IsConnected);
            // Null means the adapter was set back to automatic servers.
            Assert.Null(ActiveAdapterServers());
        }

        [Fact]
        public void StartupDnsIsSavedAndConnectedAtStartUnlessDisabledOrGone()
        {
            SettingFile().Set(new Setting { IsMinimize = true });
            var vm = new MainViewModel();
            var preset = vm.DnsCollection[2];

            vm.StartupDns = preset.Id;
            vm.StartupDnsSelectionChangedCommand.Execute(null);

            var setting = SettingFile().Get();
            Assert.Equal(preset.Id, setting.StartupDns);
            Assert.True(setting.IsMinimize);
            // Disconnecting before the next construction shows that the new view model's
            // connection comes from the saved startup entry, not from leftover adapter state.
            vm.DisconnectCommand.Execute(null);
            var started = new MainViewModel();
            Assert.Equal(preset.Id, started.CurrentDns.Id);
            Assert.True(started.IsConnected);
            Assert.Equal(new[] { preset.DnsOne, preset.DnsTwo }, ActiveAdapterServers());

            // Disabled, as DisableStartupDns_Click does.
            started.DisconnectCommand.Execute(null);
            started.StartupDns = Guid.Empty;
            started.StartupDnsSelectionChangedCommand.Execute(null);
            Assert.False(new MainViewModel().IsConnected);
            Assert.Null(ActiveAdapterServers());

            // Deleted after it was chosen.
            var last = new MainViewModel();
            last.StartupDns = preset.Id;
            last.StartupDnsSelectionChangedCommand.Execute(null);
            last.ConnectCommand.Execute(last.DnsCollection[2]);
            // With the startup entry current, deleting it must also stop the next start from
            // connecting.
            last.DeleteDnsCommand.Execute(null);
            Assert.False(new MainViewModel().IsConnected);
            Assert.Null(ActiveAdapterServers());
        }
    }
}
