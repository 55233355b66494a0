using LanvoRix;

namespace NorveVio
{
    /// <summary>
    /// The main server that CommunicationServiceSetup connects to: its address and the version the
    /// messages to it carry.
    /// </summary>
    public class CommonServerInfo
    {
        public string ServerUrl { get; set; }
        public VersionInfo VersionInfo { get; set; }
    }
}
