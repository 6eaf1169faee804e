/*
 * Checks one Loah store end to end: Get is null before any Set, a Setting survives a round trip,
 * and LoahDb sees the file as Key.loah in its folder under AppData until Delete removes it.
 */
using System;
using System.IO;
using DnsManager.Models;
using LoahDB;
using Xunit;

namespace DnsManager.Tests
{
    public class LoahDbTests : AppDataTest
    {
        [Fact]
        public void LoahRoundTripsAndLoahDbFindsListsAndDeletesItsFile()
        {
            var loah = new Loah<Setting>("Key", "Loah/Tests");
            Assert.Null(loah.Get());

            var id = Guid.NewGuid();
            loah.Set(new Setting { IsMinimize = true, StartupDns = id });
            Assert.True(loah.Get().IsMinimize);
            Assert.Equal(id, loah.Get().StartupDns);

            Assert.True(LoahDb.Exists("Key", "Loah/Tests"));
            Assert.Equal(new[] { Path.Combine(AppData, "Loah/Tests", "Key.loah") }, LoahDb.KeyList("Loah/Tests"));
            LoahDb.Delete("Key", "Loah/Tests");
            Assert.False(LoahDb.Exists("Key", "Loah/Tests"));
            Assert.Empty(LoahDb.KeyList("Loah/Tests"));
        }
    }
}
