// Stand-in for AutoUpdater.NET (not served): AutoUpdater as NorveVio's UpdateManager and UpdateInfoViewModel use it.
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    /// <summary>
    /// Reads the update XML (&lt;item&gt;&lt;version/&gt;&lt;url/&gt;&lt;changelog/&gt;&lt;mandatory/&gt;&lt;/item&gt;)
    /// at a URL, compares its version with the installed one and reports the result through
    /// CheckForUpdateEvent.
    /// </summary>
    public static class AutoUpdater
    {
        public static bool TopMost { get; set; }

        /// <summary>The running version; the entry assembly's version unless set.</summary>
        public static Version InstalledVersion { get; set; }

        public static string HttpUserAgent { get; set; }

        public static bool ClearAppDirectory { get; set; }

        /// <summary>Folder the update file is downloaded into; the temp folder when not set.</summary>
        public static string DownloadPath { get; set; }

        public static string InstallationPath { get; set; }

        public static string ExecutablePath { get; set; }

        public static bool RunUpdateAsAdmin { get; set; }

        public static JsonFilePersistenceProvider PersistenceProvider { get; set; }

        /// <summary>When true Start checks on the calling thread; otherwise in the background,
        /// raising CheckForUpdateEvent on the caller's synchronization context.</summary>
        public static bool Synchronous { get; set; }

        public static string AppTitle { get; set; }

        public static bool ReportErrors { get; set; }

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        /// <summary>Checks the update XML at appCast and raises CheckForUpdateEvent with the result.</summary>
        public static void Start(string appCast)
        {
            if (Synchronous)
            {
                Raise(Check(appCast));
                return;
            }

            SynchronizationContext context = SynchronizationContext.Current;
            Task.Run(() =>
            {
                UpdateInfoEventArgs args = Check(appCast);
                if (context != null)
                    context.Post(_ => Raise(args), null);
                else
                    Raise(args);
            });
        }

        /// <summary>Downloads the file at the update's URL into DownloadPath (or the temp folder) and starts
        /// the installer: a zip is extracted into InstallationPath (emptied first with ClearAppDirectory) and
        /// ExecutablePath in it is run; any other file is run itself; as administrator with RunUpdateAsAdmin.
        /// Returns true when the installer was started.</summary>
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            if (args?.DownloadURL == null)
                return false;

            var uri = new Uri(args.DownloadURL);
            using HttpClient client = CreateClient();
            using HttpResponseMessage response = client.GetAsync(uri).GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                return false;

            string fileName = response.Content.Headers.ContentDisposition?.FileName?.Trim('"');
            if (string.IsNullOrWhiteSpace(fileName))
                fileName = Path.GetFileName(uri.LocalPath);
            if (string.IsNullOrWhiteSpace(fileName))
                fileName = "update.bin";

            string folder = string.IsNullOrWhiteSpace(DownloadPath) ? Path.GetTempPath() : DownloadPath;
            Directory.CreateDirectory(folder);
            string filePath = Path.Combine(folder, fileName);

            using (Stream source = response.Content.ReadAsStream())
            using (FileStream target = File.Create(filePath))
            {
                source.CopyTo(target);
            }

            var installer = new ProcessStartInfo(filePath) { UseShellExecute = true };
            if (Path.GetExtension(filePath).Equals(".zip", StringComparison.OrdinalIgnoreCase))
            {
                string installFolder = Path.GetFullPath(InstallationPath);
                if (ClearAppDirectory && Directory.Exists(installFolder))
                    Directory.Delete(installFolder, true);
                ZipFile.ExtractToDirectory(filePath, installFolder, true);
                installer = new ProcessStartInfo(Path.Combine(installFolder, ExecutablePath)) { UseShellExecute = true, WorkingDirectory = installFolder };
            }
            if (RunUpdateAsAdmin)
                installer.Verb = "runas";
            Process.Start(installer);
            return true;
        }

        private static void Raise(UpdateInfoEventArgs args)
        {
            CheckForUpdateEvent?.Invoke(args);
        }

        private static HttpClient CreateClient()
        {
            var client = new HttpClient();
            if (!string.IsNullOrWhiteSpace(HttpUserAgent))
                client.DefaultRequestHeaders.UserAgent.ParseAdd(HttpUserAgent);
            return client;
        }

        private static UpdateInfoEventArgs Check(string appCast)
        {
            var args = new UpdateInfoEventArgs
            {
                InstalledVersion = InstalledVersion ?? Assembly.GetEntryAssembly()?.GetName().Version
            };
            try
            {
                var baseUri = new Uri(appCast);
                string xml;
                using (HttpClient client = CreateClient())
                {
                    xml = client.GetStringAsync(baseUri).GetAwaiter().GetResult();
                }

                XElement item = XDocument.Parse(xml).Root;
                if (item != null && item.Name.LocalName != "item")
                    item = item.Descendants("item").FirstOrDefault();
                string versionText = item?.Element("version")?.Value?.Trim();
                if (string.IsNullOrEmpty(versionText))
                    throw new MissingFieldException("The update XML has no <item><version>.");

                var currentVersion = new Version(versionText);
                args.CurrentVersion = versionText;
                args.DownloadURL = Resolve(baseUri, item.Element("url")?.Value);
                args.ChangelogURL = Resolve(baseUri, item.Element("changelog")?.Value);
                args.Mandatory = new Mandatory
                {
                    Value = bool.TryParse(item.Element("mandatory")?.Value?.Trim(), out bool mandatory) && mandatory
                };
                args.IsUpdateAvailable = args.InstalledVersion == null || currentVersion > args.InstalledVersion;
            }
            catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
            {
                // The update server not reached (or answering with an error): a WebException, as the library's
                // WebClient gives and its callers test for.
                args.Error = new WebException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                args.Error = ex;
            }
            return args;
        }

        /// <summary>A URL in the XML may be relative to the XML's own address.</summary>
        private static string Resolve(Uri baseUri, string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;
            return new Uri(baseUri, url.Trim()).ToString();
        }
    }
}
