/*
 * Backs the main window: loads settings and the DNS entry list from two Loah files, seeds defaults
 * when either is empty or unreadable, mirrors the list into an observable collection for binding,
 * and reconnects to the stored startup entry. Commands built in the constructor switch panels,
 * connect and disconnect, and persist edits, additions, deletions and resets. Each list change is
 * applied to DnsList and DnsCollection in the same order and then saved whole through DnsLoah, so
 * positions in the two stay aligned. Connect and Disconnect are the only methods here that call
 * DnsManagment and update the connection status.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using DnsManager.Core;
using DnsManager.Models;
using LoahDB;

namespace DnsManager.ViewModels
{
    /// <summary>
    /// Holds the DNS entries, settings and panel state. Both Loah files live under
    /// "Meltania/DnsManager" in AppData.
    /// </summary>
    public class MainViewModel : ObservableObject
    {
        /// <summary>
        /// Stores the whole DnsList as JSON; each change rewrites the file in full.
        /// </summary>
        private Loah<List<Dns>> DnsLoah;
        private Loah<Setting> SettingLoah;
        /// <summary>
        /// Source list for persistence; DnsCollection holds the same objects in the same order,
        /// which the save command relies on when it replaces by index.
        /// </summary>
        private List<Dns> DnsList;
        private bool IsEditing;

        #region Loah things

        private Dns _currentDns;
        /// <summary>
        /// Guid.Empty means no startup entry, so the constructor skips auto-connecting.
        /// </summary>
        private Guid _startupDns;
        private bool _isMinimized;
        private Dns _addOrEditDns;
        private PanelVisibility _panelVisibility;
        private string _connectionStatus;
        private bool _isConnected;

        /// <summary>
        /// Observable mirror of DnsList that the view binds to.
        /// </summary>
        public ObservableCollection<Dns> DnsCollection { get; set; }
        /// <summary>
        /// Holds either a real list entry or the placeholder from Core.Data.DisconnectedDnsObject;
        /// delete, edit and the website command all act on it.
        /// </summary>
        public Dns CurrentDns
        {
            get { return _currentDns; }
            set
            {
                _currentDns = value;
                OnPropertyChanged("CurrentDns");
            }
        }
        /// <summary>
        /// The setter does not save; only StartupDnsSelectionChangedCommand writes this value to
        /// the settings file.
        /// </summary>
        public Guid StartupDns
        {
            get { return _startupDns; }
            set
            {
                _startupDns = value;
                OnPropertyChanged("StartupDns");
            }
        }


        /// <summary>
        /// The setter reads SettingLoah, so SettingLoah must be assigned before the first
        /// assignment; the constructor creates and seeds it first.
        /// </summary>
        public bool IsMinimized
        {
            get { return _isMinimized; }
            set
            {
                _isMinimized = value;
                OnPropertyChanged("IsMinimized");
                // Saved at once, keeping the stored StartupDns, so compact mode outlives a restart.
                var setting = SettingLoah.Get();
                setting.IsMinimize = value;
                SettingLoah.Set(setting);
            }
        }

        /// <summary>
        /// Working object for the add/edit panel; on save it counts as an edit when its Id matches
        /// a stored entry and as a new entry otherwise.
        /// </summary>
        public Dns AddOrEditDns
        {
            get { return _addOrEditDns; }
            set
            {
                _addOrEditDns = value;
                OnPropertyChanged("AddOrEditDns");
            }
        }

        /// <summary>
        /// Always replaced with a new object that has one flag set, never mutated, so this setter
        /// raises the change notification the view needs.
        /// </summary>
        public PanelVisibility PanelVisibility
        {
            get { return _panelVisibility; }
            set
            {
                _panelVisibility = value;
                OnPropertyChanged("PanelVisibility");
            }
        }

        public string ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                _connectionStatus = value;
                OnPropertyChanged("ConnectionStatus");
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                _isConnected = value;
                OnPropertyChanged("IsConnected");
            }
        }

        #endregion

        #region Commands

        public RelayCommand DisconnectCommand { get; set; }
        public RelayCommand ConnectCommand { get; set; }
        public RelayCommand OpenSiteCommand { get; set; }
        public RelayCommand SettingsPanelCommand { get; set; }
        public RelayCommand AboutPanelCommand { get; set; }
        public RelayCommand AddAndEditPanelCommand { get; set; }

        public RelayCommand StartupDnsSelectionChangedCommand { get; set; }
        public RelayCommand ResetDnsCommand { get; set; }
        public RelayCommand DeleteDnsCommand { get; set; }
        public RelayCommand StartEditCommand { get; set; }
        public RelayCommand AddAndEditSaveButtonCommand { get; set; }


        #endregion

        //Main contructor for settings loah file
        public MainViewModel()
        {

            // The DNS list panel is the one shown at start.
            PanelVisibility = new PanelVisibility
            {
                DnsPanel = true
            };
            //Setting loah things
            SettingLoah = new Loah<Setting>("Settings", "Meltania/DnsManager");
            // On first run Loah leaves an empty file, which deserializes to null, so default
            // settings are written before anything reads them.
            if (SettingLoah.Get() == null)
            {


                SettingLoah.Set(new Setting
                {
                    IsMinimize = false,
                    StartupDns = Guid.Empty

                });
            }
            // Going through the setter writes the same value back to the file, a harmless round
            // trip.
            IsMinimized = SettingLoah.Get().IsMinimize;
            StartupDns = SettingLoah.Get().StartupDns;

            // Same status text that Disconnect sets.
            ConnectionStatus = "متصل نیستید!";

            //Dns
            DnsCollection = new ObservableCollection<Dns>();
            IsConnected = false;
            // Starts on the placeholder entry, so nothing counts as connected until Connect runs.
            CurrentDns = Core.Data.DisconnectedDnsObject();
            // Blank server strings so the add panel opens with empty fields.
            AddOrEditDns = new Dns
            {
                DnsOne = "",
                DnsTwo = ""

            };

            DnsLoah = new Loah<List<Dns>>("DnsData", "Meltania/DnsManager");
            DnsList = new List<Dns>();

            #region Fill DnsList

            // Malformed JSON throws and lands in the catch, which overwrites the file with the
            // empty list; the next step then replaces it with defaults.
            try
            {
                var list = DnsLoah.Get();
                if (list == null)
                {
                    DnsLoah.Set(DnsList);
                }
                else
                {
                    DnsList = list;
                }
            }
            catch (Exception)
            {
                DnsLoah.Set(DnsList);
            }

            // An empty list gets the defaults whatever the cause: first run, unreadable file, or
            // every entry deleted. For example, deleting all entries and restarting restores the
            // default set.
            if (DnsList.Count < 1)
            {
                DnsList = Core.Data.DefaultData();
                DnsLoah.Set(DnsList);
            }

            #endregion

            #region Fill collection
            // Filled in DnsList order, which keeps indexes in both collections equal.
            foreach (Dns item in DnsList)
            {
                DnsCollection.Add(item);
            }
            #endregion

            #region Connect To startup Dns
            // If the stored Id no longer matches any entry, for example after that entry was
            // deleted, the auto-connect is skipped without error.
            if (StartupDns != Guid.Empty)
            {
                var startupdns = DnsList.Where(x => x.Id == StartupDns).FirstOrDefault();

                if (startupdns != null)
                {
                    // Connect also calls DnsManagment.SetDNS, so the stored entry is applied while
                    // the view model is being built.
                    Connect(startupdns);
                }

            }



            #endregion
            DisconnectCommand = new RelayCommand(obj =>
            {
                Disconnect();
            }, null);
            ConnectCommand = new RelayCommand(dns =>
            {
                Connect(dns as Dns);
            }, null);
            // Opens the current entry's Website string through Process.Start.
            OpenSiteCommand = new RelayCommand(obj =>
            {
                Process.Start(CurrentDns.Website);
            }, null);
            // Panel toggles do nothing in compact mode; a second press on an open panel returns to
            // the DNS list.
            SettingsPanelCommand = new RelayCommand(obj =>
            {
                if (!IsMinimized)
                {
                    if (PanelVisibility.SettingsPanel)
                    {
                        BackToDnsPanel();
                    }
                    else
                    {
                        PanelVisibility = new PanelVisibility
                        {
                            SettingsPanel = true
                        };
                    }
                }
            }, null);
            AboutPanelCommand = new RelayCommand(obj =>
            {
                if (!IsMinimized)
                {
                    if (PanelVisibility.AboutPanel)
                    {
                        BackToDnsPanel();
                    }
                    else
                    {
                        PanelVisibility = new PanelVisibility
                        {
                            AboutPanel = true
                        };
                    }
                }

            }, null);
            // Closing the add/edit panel throws away unsaved input by replacing AddOrEditDns with
            // a blank object.
            AddAndEditPanelCommand = new RelayCommand(obj =>
            {
                if (!IsMinimized)
                {
                    if (PanelVisibility.AddAndEditPanel)
                    {
                        AddOrEditDns = new Dns
                        {
                            DnsOne = "",
                            DnsTwo = ""

                        };
                        BackToDnsPanel();
                    }
                    else
                    {
                        PanelVisibility = new PanelVisibility
                        {
                            AddAndEditPanel = true
                        };

                    }
                }

            }, null);
            // Writes the current StartupDns into the settings while keeping the stored IsMinimize
            // value.
            StartupDnsSelectionChangedCommand = new RelayCommand(obj =>
            {
                var setting = SettingLoah.Get();
                setting.StartupDns = StartupDns;
                SettingLoah.Set(setting);
            }, null);
            // Replaces the list and the collection with the defaults and saves them; CurrentDns
            // and the connection are left as they are.
            ResetDnsCommand = new RelayCommand(obj =>
            {

                DnsList = Core.Data.DefaultData();
                DnsLoah.Set(DnsList);
                DnsCollection.Clear();
                foreach (var item in DnsList)
                {
                    DnsCollection.Add(item);
                }
            }, null);
            // The match is by reference, so the placeholder entry never matches and nothing is
            // removed or disconnected in that case.
            DeleteDnsCommand = new RelayCommand(obj =>
            {

                if (DnsList.Exists(x => x == CurrentDns))
                {
                    DnsList.Remove(CurrentDns);
                    DnsCollection.Remove(CurrentDns);
                    DnsLoah.Set(DnsList);
                    Disconnect();
                }
            }, null);
            StartEditCommand = new RelayCommand(obj =>
            {
                // AddOrEditDns is a copy of CurrentDns, so the bound text boxes change the list
                // item only on save, and cancelling leaves it as it was.
                AddOrEditDns = new Dns
                {
                    Id = CurrentDns.Id,
                    Name = CurrentDns.Name,
                    DnsOne = CurrentDns.DnsOne,
                    DnsTwo = CurrentDns.DnsTwo,
                    Icon = CurrentDns.Icon,
                    Banner = CurrentDns.Banner,
                    Description = CurrentDns.Description,
                    Website = CurrentDns.Website
                };
            }, null);
            // An edit replaces the entry at the same index in both collections, which depends on
            // them staying in the same order. A new entry gets default images, a fresh Guid and a
            // website, then is appended to both.
            AddAndEditSaveButtonCommand = new RelayCommand(obj =>
            {

                if (DnsList.Exists(x => x.Id == AddOrEditDns.Id))
                {

                    var index = DnsList.FindIndex(x => x.Id == AddOrEditDns.Id);
                    DnsList[index] = AddOrEditDns;
                    DnsCollection[index] = AddOrEditDns;
                    // Only the current entry is edited, so its new servers are applied at once.
                    Connect(AddOrEditDns);
                }
                else
                {
                    AddOrEditDns.Icon = new Uri("/Images/Icons/default.png",
                    UriKind.Relative);
                    AddOrEditDns.Banner = new Uri("/Images/Banners/DnsManager.png",
                    UriKind.Relative);
                    AddOrEditDns.Id = Guid.NewGuid();
                    AddOrEditDns.Website = "https://vendor.example";

                    DnsList.Add(AddOrEditDns);
                    DnsCollection.Add(AddOrEditDns);
                }


                // Runs after either branch, so edits and additions are saved immediately.
                DnsLoah.Set(DnsList);
                // Resets the working object so the next time the panel opens it starts blank.
                AddOrEditDns = new Dns
                {
                    DnsOne = "",
                    DnsTwo = ""

                };
                BackToDnsPanel();
            }, null);


        }

        #region Methods
        /// <summary>
        /// Shows only the DNS list panel by assigning a new PanelVisibility.
        /// </summary>
        private void BackToDnsPanel()
        {
            PanelVisibility = new PanelVisibility
            {
                DnsPanel = true
            };

        }

        /// <summary>
        /// Switches to the list panel, makes the entry current, builds a status string with its
        /// name, then passes both server strings to DnsManagment.SetDNS.
        /// </summary>
        private void Connect(Dns dns)
        {

            BackToDnsPanel();
            CurrentDns = dns;
            ConnectionStatus = "به " + CurrentDns.Name + " متصل شدید!";
            IsConnected = true;
            DnsManagment.SetDNS(CurrentDns.DnsOne, CurrentDns.DnsTwo);
        }

        /// <summary>
        /// Restores the placeholder and the not-connected status, then calls DnsManagment.UnsetDNS.
        /// </summary>
        private void Disconnect()
        {
            CurrentDns = Core.Data.DisconnectedDnsObject();
            ConnectionStatus = "متصل نیستید!";
            IsConnected = false;
            DnsManagment.UnsetDNS();
        }
        #endregion

    }
}
