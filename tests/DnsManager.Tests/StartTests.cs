/*
 * Checks what MainViewModel writes and reads at start: presets and default settings on a first
 * run, the compact-mode flag across restarts, and recovery from a bad data file.
 */
using System;
using System.IO;
using System.Linq;
using DnsManager.ViewModels;
using Xunit;

namespace DnsManager.Tests
{
    public class StartTests : AppDataTest
    {
        [Fact]
        public void FirstStartWritesThePresetsAndDefaultSettingsThatTheNextStartReads()
        {
            var first = new MainViewModel();

            var saved = DnsFile().Get();
            Assert.Equal(10, saved.Count);
            Assert.Equal("Shecan", saved.First().Name);
            Assert.Equal("AdGuard", saved.Last().Name);
            // The view model's list and the saved file must hold the same entries with the same
            // Ids in the same order.
            Assert.Equal(saved.Select(d => d.Id), first.DnsCollection.Select(d => d.Id));
            var setting = SettingFile().Get();
            Assert.False(setting.IsMinimize);
            Assert.Equal(Guid.Empty, setting.StartupDns);

            var second = new MainViewModel();
            Assert.Equal(first.DnsCollection.Select(d => d.Id), second.DnsCollection.Select(d => d.Id));
        }

        [Fact]
        public void CompactModeIsSavedKeepingTheStartupDns()
        {
            var vm = new MainViewModel();
            var startup = vm.DnsCollection[1].Id;
            vm.StartupDns = startup;
            vm.StartupDnsSelectionChangedCommand.Execute(null);

            // As MinimizeButton_Click does.
            vm.IsMinimized = true;

            // A new view model reads the setting back, and StartupDns must survive the write of
            // IsMinimize.
            var next = new MainViewModel();
            Assert.True(next.IsMinimized);
            Assert.Equal(startup, next.StartupDns);
        }

        [Theory]
        [InlineData("{ not json")]
        [InlineData("[]")]
        public void ACorruptOrEmptyDataFileStartsWithThePresets(string content)
        {
            Directory.CreateDirectory(Path.Combine(AppData, "Meltania/DnsManager"));
            // Both unparsable text and an empty list must lead to the presets being loaded and
            // written back, replacing the file.
            File.WriteAllText(Path.Combine(AppData, "Meltania/DnsManager/DnsData.loah"), content);

            var vm = new MainViewModel();

            Assert.Equal(Core.Data.DefaultData().Select(d => d.Name), vm.DnsCollection.Select(d => d.Name));
            Assert.Equal(vm.DnsCollection.Select(d => d.Id), DnsFile().Get().Select(d => d.Id));
        }
    }
}
