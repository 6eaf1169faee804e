/*
 * Confirmation dialog shown before deleting a DNS entry; a Primary result lets the caller run the
 * delete.
 */
using ModernWpf.Controls;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace DnsManager
{
    /// <summary>
    /// Interaction logic for DeleteDnsDialog.xaml
    /// </summary>
    public partial class DeleteDnsDialog : ContentDialog
    {
        public DeleteDnsDialog()
        {
            this.InitializeComponent();
        }
    }
}
