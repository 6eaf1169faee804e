/*
 * Four independent flags, one per panel; nothing here keeps them mutually exclusive.
 */
namespace DnsManager.Models
{
    public class PanelVisibility
    {
        public bool DnsPanel { get; set; }
        public bool AddAndEditPanel { get; set; }
        public bool SettingsPanel { get; set; }
        public bool AboutPanel { get; set; }
    }
}
