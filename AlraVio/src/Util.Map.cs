/*
 * Turns a latitude/longitude into an address through the vWorld reverse-geocoding API and checks
 * whether the result falls in a target administrative area. The response JSON is checked step by
 * step (root object, response, status, error details, result array), and each failure becomes a
 * false result whose address slot holds the error text. On success it returns the first result's
 * text, its level1 and level2 names, and whether either level contains the target text or, failing
 * that, any override entry.
 */
using LanvoRix;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace AlraVio
{
    public static class UtilMap
    {
        /// <summary>
        /// A single shared client for all calls. When the 10-second timeout passes, the request
        /// surfaces as OperationCanceledException, which is caught below.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(10)
        };

        public static async Task<(bool ok, string address, string level1, string level2, bool sim, bool ismatchoverride)> GetAddressFromLatLonAsync(
            double latitude,
            double longitude,
            string targetAdminText,
            IEnumerable<string>? targetAdminMatchOverrideList = null)
        {
            // This is computed before the try, so every return, including the catch paths, echoes
            // it.
            bool isMatchOverride = targetAdminMatchOverrideList.IsNullOrEmpty() == false;

            try
            {
                LogUtil.AddLog($"{latitude} / {longitude} / {targetAdminText} / {targetAdminMatchOverrideList?.Count()}");
                // The point is sent as longitude,latitude, that is x then y in EPSG:4326.
                string url = $"https://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={longitude},{latitude}&crs=epsg:4326&type=both&zipcode=true&simple=True";

                // HTTP 요청
                using var response = await _httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                response.EnsureSuccessStatusCode();

                await using var stream = await response.Content.ReadAsStreamAsync();
                using var document = await JsonDocument.ParseAsync(stream);

                var root = document.RootElement;
                if (root.ValueKind != JsonValueKind.Object)
                    return (false, "root 노드 json object 아님", "", "", false, isMatchOverride);

                if (!root.TryGetProperty("response", out var responseInfo))
                    return (false, "response invalid", "", "", false, isMatchOverride);

                string status = "";
                if (!responseInfo.TryGetProperty("status", out var statusElement))
                    return (false, "status invalid: status 없음", "", "", false, isMatchOverride);

                status = statusElement.GetString() ?? "";
                // OK continues and NOT_FOUND returns at once. Any other status falls through to
                // read the error details and then returns at the status check below.
                if (status == "OK")
                {
                }
                else if (status == "NOT_FOUND")
                    return (false, "조회결과 없음!", "", "", false, isMatchOverride);

                string errorLevel = "", errorCode = "", errorText = "";
                if (responseInfo.TryGetProperty("error", out var errorInfo))
                {
                    if (errorInfo.TryGetProperty("level", out var levelElement))
                        errorLevel = levelElement.GetString() ?? "";
                    if (errorInfo.TryGetProperty("code", out var codeElement))
                        errorCode = codeElement.GetString() ?? "";
                    if (errorInfo.TryGetProperty("text", out var textElement))
                        errorText = textElement.GetString() ?? "";
                }

                if (status != "OK")
                {
                    string errorMessage = $"status:{status}\r\nerrorCode:{errorCode}(errorLevel:{errorLevel}) \r\nerrorText:{errorText}";
                    return (false, errorMessage, "", "", false, isMatchOverride);
                }

                // If "result" is not an array, GetArrayLength throws InvalidOperationException,
                // which is handled by the general catch.
                if (!responseInfo.TryGetProperty("result", out var result) || result.GetArrayLength() == 0)
                    return (false, "result invalid", "", "", false, isMatchOverride);

                var firstResult = result[0];

                string textResult = firstResult.TryGetProperty("text", out var textProp) ? textProp.GetString() ?? "" : "";

                string level1 = "";
                string level2 = "";

                if (firstResult.TryGetProperty("structure", out var structure))
                {
                    if (structure.TryGetProperty("level1", out var level1Prop))
                        level1 = level1Prop.GetString() ?? "";

                    if (structure.TryGetProperty("level2", out var level2Prop))
                        level2 = level2Prop.GetString() ?? "";
                }

                // Spaces are removed before matching, so a target of "Abc City" matches a level of
                // "AbcCity", case-insensitively. An empty target matches any level, because
                // Contains("") is true.
                var normalizedAdminText = targetAdminText.Replace(" ", "", StringComparison.Ordinal).Trim();
                var normalizedlevel1 = level1.Replace(" ", "", StringComparison.Ordinal).Trim();
                var normalizedlevel2 = level2.Replace(" ", "", StringComparison.Ordinal).Trim();

                bool issim = normalizedlevel1.Contains(normalizedAdminText, StringComparison.OrdinalIgnoreCase) || normalizedlevel2.Contains(normalizedAdminText, StringComparison.OrdinalIgnoreCase);
                // The override list is consulted only when the main target did not match. Null
                // entries are skipped, and the first match ends the search.
                if (isMatchOverride && issim == false)
                {
                    var normlevels = targetAdminMatchOverrideList!.
                        Where(i => i != null).Select(i => i.Replace(" ", "", StringComparison.Ordinal).Trim());
                    foreach (string normlevel in normlevels)
                    {
                        issim = normalizedlevel1.Contains(normlevel, StringComparison.OrdinalIgnoreCase) || normalizedlevel2.Contains(normlevel, StringComparison.OrdinalIgnoreCase);
                        if (issim == true)
                            break;
                    }
                }

                // ok is true even when issim is false; the caller decides what a non-matching area
                // means.
                return (true, textResult, level1, level2, issim, isMatchOverride);
            }
            catch (JsonException jsonEx)
            {
                LogUtil.AddLog($"{jsonEx.GetType()}\r\n{jsonEx.Message}\r\n{jsonEx.StackTrace}", LogType.ERROR);
                return (false, $"JsonException: {jsonEx.Message}", "", "", false, isMatchOverride);
            }
            catch (HttpRequestException httpEx)
            {
                LogUtil.AddLog($"{httpEx.GetType()}\r\n{httpEx.Message}\r\n{httpEx.StackTrace}", LogType.ERROR);
                return (false, $"HttpRequestException: {httpEx.Message}", "", "", false, isMatchOverride);
            }
            catch (OperationCanceledException cancelEx)
            {
                LogUtil.AddLog($"{cancelEx.GetType()}\r\n{cancelEx.Message}\r\n{cancelEx.StackTrace}", LogType.ERROR);
                return (false, $"OperationCanceledException: {cancelEx.Message}", "", "", false, isMatchOverride);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return (false, $"ERROR: {ex.Message}", "", "", false, isMatchOverride);
            }
        }
    }
}
