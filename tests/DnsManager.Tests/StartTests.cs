using System;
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
            Assert.Equal(saved.Select(d => d.Id), first.DnsCollection.Select(d => d.Id));
            var setting = SettingFile().Get();
            Assert.False(setting.IsMinimize);
            Assert.Equal(Guid.Empty, setting.StartupDns);

            var second = new MainViewModel();
            Assert.Equal(first.DnsCollection.Select(d => d.Id), second.DnsCollection.Select(d => d.Id));
        }
    }
}
