/*
 * Sends raw SQL text with the OverflowCount, LimitCount and TimeoutSecond integers, plus a
 * DatabaseSelectType and a DatabaseSelectedIdx, and has no base class.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class TechSupportQueryRequestDTO
    {
        public string Sql              { get; set; }
        public int OverflowCount       { get; set; }
        public int LimitCount          { get; set; }
        public int TimeoutSecond       { get; set; }
        public DatabaseSelectType DatabaseSelectType { get; set; }
        public int DatabaseSelectedIdx { get; set; }
    }
}
