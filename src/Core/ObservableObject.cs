/*
 * Lets subclasses raise PropertyChanged by name; the null-conditional call skips raising when no
 * listener is attached.
 */
using System.ComponentModel;

namespace DnsManager.Core
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
