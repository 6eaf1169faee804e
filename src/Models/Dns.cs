/*
 * A plain record for one DNS preset: an identifier, display text, two server address strings and
 * relative image paths, with no validation.
 */
using System;

namespace DnsManager.Models
{
    public class Dns
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DnsOne { get; set; }
        public string DnsTwo { get; set; }
        public Uri Icon { get; set; }
        public Uri Banner { get; set; }
        public string Description { get; set; }
        public string Website { get; set; }
    }
}
