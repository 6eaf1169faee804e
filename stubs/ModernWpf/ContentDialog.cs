// Stand-in for ModernWpfUI's ContentDialog, which no package registry here serves. It shows the
// dialog's content in a plain modal window with a primary and a close button.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.modernwpf.com/2019", "ModernWpf.Controls")]

namespace ModernWpf.Controls
{
    public enum ContentDialogResult
    {
        None,
        Primary
    }

    public class ContentDialog : ContentControl
    {
        public string PrimaryButtonText { get; set; }
        public string CloseButtonText { get; set; }

        /// <summary>
        /// Shows the dialog modally: Primary when the primary button is clicked, None when it is
        /// closed any other way.
        /// </summary>
        public Task<ContentDialogResult> ShowAsync()
        {
            var result = ContentDialogResult.None;
            var window = new Window
            {
                Owner = Application.Current?.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize
            };
            var primaryButton = new Button { Content = PrimaryButtonText, IsDefault = true };
            primaryButton.Click += (sender, e) =>
            {
                result = ContentDialogResult.Primary;
                window.Close();
            };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(primaryButton);
            buttons.Children.Add(new Button { Content = CloseButtonText, IsCancel = true });
            var panel = new StackPanel();
            panel.Children.Add(this);
            panel.Children.Add(buttons);
            window.Content = panel;
            window.ShowDialog();
            panel.Children.Remove(this);
            return Task.FromResult(result);
        }
    }
}
