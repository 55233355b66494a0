namespace FenteTro.Util
{
    /// <summary>
    /// Returns null instead of throwing when the file cannot be read, so callers must treat null as
    /// any read failure (missing file, no access, bad path).
    /// </summary>
    public static class FileUtil
    {
        // Read Local File
        public static string? ReadAllText(string path)
        {
            try
            {
                return System.IO.File.ReadAllText(path);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
