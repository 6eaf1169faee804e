/*
 * Code-behind for the main window: creates the MainViewModel and sets it as DataContext before
 * InitializeComponent, then forwards most UI events to its commands. It adds behaviour the view
 * model lacks: click-to-deselect on the DNS list, a two-click reset confirmation guarded by a
 * five-second timer, IPv4 format checks that gate saving, window sizing for compact and full
 * modes, an online version check, and a confirmation dialog before deleting. Closing the window
 * runs DisconnectCommand.
 */
using ModernWpf.Controls;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace DnsManager
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Selection captured on mouse-down and compared on mouse-up to detect a click on the
        /// already selected entry.
        /// </summary>
        private object lastselected;
        /// <summary>
        /// True between the first and second click of the reset button.
        /// </summary>
        private bool resetConfirm;
        private DispatcherTimer confirmationTimer;

        public ViewModels.MainViewModel VM { get; set; }
        public MainWindow()
        {

            resetConfirm = false;
            // Built before InitializeComponent so bindings find their source at once; its
            // constructor may already connect to the startup entry.
            VM = new ViewModels.MainViewModel();

            DataContext = VM;

            InitializeComponent();

            //Timer
            InitializeTimer();
        }


        /// <summary>
        /// The timer sets the five-second window in which a second reset click counts as
        /// confirmation.
        /// </summary>
        private void InitializeTimer()
        {
            confirmationTimer = new DispatcherTimer();
            confirmationTimer.Interval = TimeSpan.FromSeconds(5);
            confirmationTimer.Tick += ConfirmationTimer_Tick;
        }
        /// <summary>
        /// Cancels a pending reset confirmation and restores the button and status texts.
        /// </summary>
        private void ConfirmationTimer_Tick(object sender, EventArgs e)
        {
            confirmationTimer.Stop();
            resetConfirm = false;
            ResetDnsButton.Content = "ریست کردن Dns ها";
            ResetStatus.Text = "لیست Dns ها به حالت اولیه باز میگردد.";

        }

        // Events

        private void DnsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Selecting an entry connects to it; a null selection only swaps in the placeholder
            // and does not call DnsManagment.
            if (DnsListView.SelectedItem != null)
            {
                VM.ConnectCommand.Execute(DnsListView.SelectedItem);
            }
            else
            {
                VM.CurrentDns = Core.Data.DisconnectedDnsObject();
            }
        }

        private void DnsListView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            lastselected = DnsListView.SelectedItem;
        }

        /// <summary>
        /// If the selection is the same at mouse-up as at mouse-down, the click counts as toggling
        /// off: disconnect, then clear the selection, which fires SelectionChanged with null.
        /// </summary>
        private void DnsListView_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (DnsListView.SelectedItem == lastselected)
            {
                VM.DisconnectCommand.Execute(sender);

                DnsListView.SelectedItem = null;
            }
        }

        /// <summary>
        /// Applies the stored compact or full mode once the window is loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Resize(VM.IsMinimized);
        }

        /// <summary>
        /// Compact mode is 400×750 and can only be minimized; full mode is 1200×750 and resizable.
        /// WindowState is set to Normal first so the compact size takes effect on a maximized
        /// window.
        /// </summary>
        private void Resize(bool minimized)
        {
            if (minimized)
            {
                WindowState = WindowState.Normal;
                Application.Current.MainWindow.MinWidth = 400;
                Application.Current.MainWindow.Width = 400;
                Application.Current.MainWindow.Height = 750;
                Application.Current.MainWindow.ResizeMode = ResizeMode.CanMinimize;
                MinimizeButtonIcon.SolidIcon = Meziantou.WpfFontAwesome.FontAwesomeSolidIcon.AngleRight;
            }
            else
            {
                Application.Current.MainWindow.MinWidth = 1200;
                Application.Current.MainWindow.Width = 1200;
                Application.Current.MainWindow.Height = 750;
                Application.Current.MainWindow.ResizeMode = ResizeMode.CanResize;
                MinimizeButtonIcon.SolidIcon = Meziantou.WpfFontAwesome.FontAwesomeSolidIcon.AngleLeft;
            }
        }

        /// <summary>
        /// The IsMinimized setter saves the new mode before the window is resized.
        /// </summary>
        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            VM.IsMinimized = !VM.IsMinimized;
            Resize(VM.IsMinimized);
        }

        private async void UpdateCheckButton_Click(object sender, RoutedEventArgs e)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                try
                {
                    var response = await httpClient.GetAsync("https://d1.vendor.example/dnsmanagerversion.txt");

                    if (response.IsSuccessStatusCode)
                    {
                        var str = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(str);

                        var onlineVersion = new Version(str);
                        var currentVersion = new Version("4.0.0.0");

                        if (currentVersion < onlineVersion)
                        {
                            UpdateButton.Visibility = Visibility.Visible;
                            UpdateStatus.Text = "ورژن جدید تر موجود است!";
                        }
                        else
                        {
                            UpdateStatus.Text = "DnsManager شما به روز است!";
                        }

                    }
                    else
                    {
                        UpdateStatus.Text = "خطا در ارتباط با سرور!";
                    }

                }
                catch
                {
                    UpdateStatus.Text = "خطا در ارتباط با سرور!";
                }
            }
        }

        /// <summary>
        /// Opens the download page in the default handler.
        /// </summary>
        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://vendor.example/dns-manager");
        }

        /// <summary>
        /// The command saves whatever VM.StartupDns holds when it runs.
        /// </summary>
        private void StartupDnsSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.StartupDnsSelectionChangedCommand.Execute(sender);
        }

        /// <summary>
        /// Saving Guid.Empty turns off auto-connect at the next start.
        /// </summary>
        private void DisableStartupDns_Click(object sender, RoutedEventArgs e)
        {
            VM.StartupDns = Guid.Empty;
            VM.StartupDnsSelectionChangedCommand.Execute(sender);
        }

        /// <summary>
        /// The first click arms confirmation and starts the timer; a second click before the tick
        /// resets the list. The flip at the end toggles between the two states.
        /// </summary>
        private void ResetDnsButton_Click(object sender, RoutedEventArgs e)
        {
            if (resetConfirm)
            {
                VM.ResetDnsCommand.Execute(sender);

                ResetStatus.Text = "انجام شد!";
            }
            else
            {
                confirmationTimer.Start();
                ResetStatus.Text = "برای ریست، مجددا کلیک کنید.";
                ResetDnsButton.Content = "آیا مطمئنید؟";
            }
            resetConfirm = !resetConfirm;
        }



        /// <summary>
        /// Clearing the selection keeps the list in step with the disconnected state.
        /// </summary>
        private void DisconnectButton_Click(object sender, RoutedEventArgs e)
        {
            VM.DisconnectCommand.Execute(sender);
            DnsListView.SelectedItem = null;
        }

        /// <summary>
        /// Runs only with a selection; the delete command removes VM.CurrentDns, which selection
        /// has set to the selected entry.
        /// </summary>
        private async void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (DnsListView.SelectedItem != null)
            {
                var result = await new DeleteDnsDialog().ShowAsync();
                if (result == ContentDialogResult.Primary)
                {
                    VM.DeleteDnsCommand.Execute(sender);
                }
            }
        }

        private void Dns1TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Regex.IsMatch(Dns1TextBox.Text, @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$"))
            {
                Dns1ValidationTextBox.Text = "";
            }
            else
            {
                Dns1ValidationTextBox.Text = "آدرس Dns وارد شده نادرست است!";
            }
        }
        /// <summary>
        /// Same IPv4 check for the second server field.
        /// </summary>
        private void Dns2TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Regex.IsMatch(Dns2TextBox.Text, @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$"))
            {
                Dns2ValidationTextBox.Text = "";
            }
            else
            {
                Dns2ValidationTextBox.Text = "آدرس Dns وارد شده نادرست است!";
            }
        }

        /// <summary>
        /// Editing proceeds only when CurrentDns has an Icon; entries added through save always get
        /// one.
        /// </summary>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            if (VM.CurrentDns.Icon != null)
            {
                VM.StartEditCommand.Execute(sender);
                VM.AddAndEditPanelCommand.Execute(sender);
            }
        }

        /// <summary>
        /// Saves only when both validation texts are empty, meaning both fields last passed the
        /// IPv4 check.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            if (Dns2ValidationTextBox.Text == "" && Dns1ValidationTextBox.Text == "")
            {
                VM.AddAndEditSaveButtonCommand.Execute(sender);
            }
        }

        /// <summary>
        /// Disconnecting on close undoes the DNS setting when the app exits.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VM.DisconnectCommand.Execute(sender);

        }
    }
}
