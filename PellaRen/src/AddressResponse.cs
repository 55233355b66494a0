/*
 * Wraps the parsed address-search JSON under its top-level "response" key.
 */
using Newtonsoft.Json;

namespace PellaRen;

public class AddressResponse
{
    [JsonProperty("response")]
    public RootResponse? Response { get; set; }
}
