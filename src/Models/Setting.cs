/*
 * Two user preferences: a minimize flag and the Guid of a startup preset.
 */
using System;

namespace DnsManager.Models
{
    public class Setting
    {
        public bool IsMinimize { get; set; }
        public Guid StartupDns { get; set; }
    }
}
