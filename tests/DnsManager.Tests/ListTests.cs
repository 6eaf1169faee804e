/*
 * Exercises MainViewModel's list editing (adding, editing, deleting and resetting DNS entries) and
 * its panel toggles. Each test checks both the in-memory DnsCollection and the saved data file
 * read through DnsFile, and several build a second view model to show the change survives a
 * restart. The tests assume ten presets on a fresh start.
 */
using System;
using System.Linq;
using DnsManager.Core;
using DnsManager.Models;
using DnsManager.ViewModels;
using Xunit;

namespace DnsManager.Tests
{
    public class ListTests : AppDataTest
    {
        /// <summary>
        /// Opens the add panel, fills the blank entry the view model offers and saves it, returning
        /// that same object so callers can check the list holds it by reference.
        /// </summary>
        private static Dns Add(MainViewModel vm)
        {
            vm.AddAndEditPanelCommand.Execute(null);
            var entry = vm.AddOrEditDns;
            entry.Name = "Own";
            entry.Description = "my own servers";
            entry.DnsOne = "127.0.0.53";
            entry.DnsTwo = "127.0.0.54";
            vm.AddAndEditSaveButtonCommand.Execute(null);
            return entry;
        }

        [Fact]
        public void AddSavesANewLastEntryThatTheNextStartReads()
        {
            var vm = new MainViewModel();

            var entry = Add(vm);

            // Ten presets plus the one added makes 11, with the new entry at the end.
            Assert.Equal(11, vm.DnsCollection.Count);
            Assert.Same(entry, vm.DnsCollection.Last());
            Assert.NotEqual(Guid.Empty, entry.Id);
            Assert.DoesNotContain(vm.DnsCollection.Take(10), d => d.Id == entry.Id);
            // Fields left unset on the form get default icon, banner and website values on save.
            Assert.Equal("/Images/Icons/default.png", entry.Icon.OriginalString);
            Assert.Equal("/Images/Banners/DnsManager.png", entry.Banner.OriginalString);
            Assert.Equal("https://vendor.example", entry.Website);
            // After saving, the form holds a fresh, empty entry, so the next add cannot change the
            // saved one.
            Assert.NotSame(entry, vm.AddOrEditDns);
            Assert.Null(vm.AddOrEditDns.Name);
            Assert.True(vm.PanelVisibility.DnsPanel);

            var read = new MainViewModel().DnsCollection.Last();
            Assert.Equal(entry.Id, read.Id);
            Assert.Equal("my own servers", read.Description);
            Assert.Equal("127.0.0.54", read.DnsTwo);
        }

        [Fact]
        public void EditChangesTheCurrentEntryOnlyWhenSaved()
        {
            var vm = new MainViewModel();
            var preset = vm.DnsCollection[3];
            var name = preset.Name;
            vm.ConnectCommand.Execute(preset);

            // StartEdit loads the current entry into the form; toggling the panel off without
            // saving must leave the list entry unchanged.
            vm.StartEditCommand.Execute(null);
            vm.AddAndEditPanelCommand.Execute(null);
            vm.AddOrEditDns.Name = "Cancelled";
            vm.AddAndEditPanelCommand.Execute(null);
            Assert.Equal(name, vm.DnsCollection[3].Name);

            vm.StartEditCommand.Execute(null);
            vm.AddAndEditPanelCommand.Execute(null);
            Assert.True(vm.PanelVisibility.AddAndEditPanel);
            vm.AddOrEditDns.Name = "Edited";
            vm.AddOrEditDns.DnsTwo = "1.0.0.2";
            vm.AddAndEditSaveButtonCommand.Execute(null);

            // Saving an edit replaces the entry at the same index with the same Id instead of
            // adding one, and CurrentDns follows the replacement.
            Assert.Equal(10, vm.DnsCollection.Count);
            Assert.Equal(preset.Id, vm.DnsCollection[3].Id);
            Assert.Equal("Edited", vm.DnsCollection[3].Name);
            Assert.Same(vm.DnsCollection[3], vm.CurrentDns);
            var saved = DnsFile().Get();
            Assert.Equal(10, saved.Count);
            Assert.Equal(preset.Id, saved[3].Id);
            Assert.Equal("Edited", saved[3].Name);
            Assert.Equal("1.0.0.2", saved[3].DnsTwo);
        }

        [Fact]
        public void DeleteRemovesTheCurrentEntryButNotThePlaceholder()
        {
            var vm = new MainViewModel();
            var preset = vm.DnsCollection[1];
            vm.ConnectCommand.Execute(preset);

            // Deleting removes the current entry from both the list and the file, then shows the
            // placeholder as current.
            vm.DeleteDnsCommand.Execute(null);

            Assert.DoesNotContain(preset, vm.DnsCollection);
            Assert.DoesNotContain(DnsFile().Get(), d => d.Id == preset.Id);
            Assert.Equal(Data.DisconnectedDnsObject().Name, vm.CurrentDns.Name);
            Assert.False(vm.IsConnected);

            // A second delete, with only the placeholder current, must remove nothing: nine of the
            // ten remain.
            vm.DeleteDnsCommand.Execute(null);
            Assert.Equal(9, vm.DnsCollection.Count);
            Assert.Equal(9, DnsFile().Get().Count);
        }

        [Fact]
        public void ResetPutsThePresetsBackInTheSameCollection()
        {
            var vm = new MainViewModel();
            var collection = vm.DnsCollection;
            Add(vm);
            vm.ConnectCommand.Execute(vm.DnsCollection[0]);
            vm.DeleteDnsCommand.Execute(null);

            vm.ResetDnsCommand.Execute(null);

            // Reset refills the existing collection object, so anything bound to the old reference
            // still sees the presets.
            Assert.Same(collection, vm.DnsCollection);
            Assert.Equal(Data.DefaultData().Select(d => d.Name), vm.DnsCollection.Select(d => d.Name));
            Assert.Equal(vm.DnsCollection.Select(d => d.Id), DnsFile().Get().Select(d => d.Id));
        }

        [Fact]
        public void PanelCommandsShowTheirPanelAloneAndGoBackUnlessMinimized()
        {
            var vm = new MainViewModel();
            var panels = new (RelayCommand Command, Func<PanelVisibility, bool> Shown)[]
            {
                (vm.SettingsPanelCommand, p => p.SettingsPanel),
                (vm.AboutPanelCommand, p => p.AboutPanel),
                (vm.AddAndEditPanelCommand, p => p.AddAndEditPanel)
            };

            foreach (var panel in panels)
            {
                panel.Command.Execute(null);
                var shown = vm.PanelVisibility;
                Assert.True(panel.Shown(shown));
                // Exactly one of the four panel flags may be set while a panel is shown.
                Assert.Equal(1, new[] { shown.DnsPanel, shown.AddAndEditPanel, shown.SettingsPanel, shown.AboutPanel }.Count(f => f));
                // Running the same command again toggles back to the DNS list.
                panel.Command.Execute(null);
                Assert.True(vm.PanelVisibility.DnsPanel);
                Assert.False(panel.Shown(vm.PanelVisibility));
            }

            // In compact mode every panel command must leave the PanelVisibility object untouched.
            vm.IsMinimized = true;
            foreach (var panel in panels)
            {
                var before = vm.PanelVisibility;
                panel.Command.Execute(null);
                Assert.Same(before, vm.PanelVisibility);
            }
        }
    }
}
