/*
 * Holds a tracking code and date, an address, and a long Amount with no fractional part.
 */
using System;

namespace DomainClasses
{
    public class FactorViewModel
    {
        public string TrackingCode { get; set; }
        public DateTime TrackingDate { get; set; }
        public long Amount { get; set; }
        public string Address { get; set; }
    }
}
