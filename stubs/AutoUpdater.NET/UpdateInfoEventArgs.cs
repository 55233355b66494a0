// Stand-in for AutoUpdater.NET (not served): UpdateInfoEventArgs and Mandatory as NorveVio's UpdateManager and UpdateInfoViewModel read them.
namespace AutoUpdaterDotNET
{
    /// <summary>The outcome of one update check.</summary>
    public class UpdateInfoEventArgs : EventArgs
    {
        /// <summary>Set when the check failed; the other values are then not filled.</summary>
        public Exception Error { get; internal set; }

        /// <summary>True when the server's version is newer than the installed one.</summary>
        public bool IsUpdateAvailable { get; internal set; }

        /// <summary>The version the server offers.</summary>
        public string CurrentVersion { get; internal set; }

        public Version InstalledVersion { get; internal set; }

        public string ChangelogURL { get; internal set; }

        /// <summary>Where DownloadUpdate fetches the update from.</summary>
        internal string DownloadURL { get; set; }

        public Mandatory Mandatory { get; internal set; } = new Mandatory();
    }

    /// <summary>Whether the offered update must be installed.</summary>
    public class Mandatory
    {
        public bool Value { get; internal set; }
    }
}
