/*
 * Builds a "method, URI, HTTP/version" line for the request behind an HTTP response and logs it at
 * INFO.
 */
using System.Net.Http.Json;

namespace LanvoRix;

public static partial class UtilExtensions
{
    public static string GetRequestInfo(this HttpResponseMessage response)
    {
        // A null response or a missing RequestMessage gives an empty string, and nothing is
        // logged.
        if (response == null)
            return "";

        var request = response.RequestMessage;

        if (request == null)
            return "";

        string result = $"{request.Method}, {request.RequestUri}, HTTP/{request.Version}";

        LogUtil.AddLog(result, LogType.INFO);

        return result;
    }
}
