/*
 * Set counterpart of the query request: SQL text, a timeout, an IsErrorIgnore flag, and the
 * database type and index, with no row limits.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class TechSupportQuerySetRequestDTO
    {
        public string Sql                    { get; set; }
        public int TimeoutSecond             { get; set; }
        public bool IsErrorIgnore            { get; set; }
        public DatabaseSelectType DatabaseSelectType       { get; set; }
        public int DatabaseSelectedIdx       { get; set; }
    }
}
