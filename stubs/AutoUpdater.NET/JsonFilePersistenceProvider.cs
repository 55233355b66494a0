// Stand-in for AutoUpdater.NET (not served): JsonFilePersistenceProvider as NorveVio's UpdateManager creates it.
namespace AutoUpdaterDotNET
{
    /// <summary>Names the JSON file where the updater keeps its settings.</summary>
    public class JsonFilePersistenceProvider
    {
        public JsonFilePersistenceProvider(string fileName)
        {
            FileName = fileName;
        }

        internal string FileName { get; }
    }
}
