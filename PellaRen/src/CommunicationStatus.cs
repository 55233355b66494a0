/*
 * Holds an optional base timestamp and three rate values describing communication status.
 */
using System;

namespace PellaRen
{
    public class CommunicationStatus
    {
        public DateTime? BaseDateTime { get; set; }
        public double ReceiveRate { get; set; }
        public double GumchimRate { get; set; }
        public double CommunicationRate { get; set; }
    }
}
