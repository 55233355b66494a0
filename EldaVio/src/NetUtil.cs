using LanvoRix;

namespace EldaVio;

/// <summary>
/// Values for the sender part of a DataMessage header, and the reachability probe run before a
/// channel to a server is opened.
/// </summary>
public static class NetUtil
{
    /// <summary>A new unique key (SndCommKey, node keys).</summary>
    public static string CreateKey() => Util.CreateUniqueKeyOnUUID();

    /// <summary>Version of the running program, as "major.minor.build.revision".</summary>
    public static string GetApplicationVersionInfo()
        => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(NetUtil).Assembly).GetName().Version?.ToString() ?? "";

    /// <summary>Name of this machine.</summary>
    public static string GetNodeInfo() => Environment.MachineName;

    /// <summary>Message time with milliseconds, for example "20240305140709123".</summary>
    public static string GetMessageTime() => DateTime.Now.ToString("yyyyMMddHHmmssfff");

    /// <summary>
    /// True when a TCP connection to the url's host and port opens within the timeout; a url that
    /// does not parse is not available.
    /// </summary>
    public static bool CheckNetAvailable(string url, int timeoutMilliseconds)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            return false;
        }
        return Util.IsNetworkReacheableByTcpConnect(uri.Host, uri.Port, timeoutMilliseconds).GetAwaiter().GetResult();
    }
}
