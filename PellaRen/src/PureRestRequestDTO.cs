/*
 * Describes a raw REST call and its reply, which holds a status code and body text.
 */
using System.Collections.Generic;

namespace PellaRen;
public class PureRestRequestDTO
{
    public string? ReqUrl { get; set; }
    public string? ReqData { get; set; }
    public byte[]? ReqDataBytes { get; set; }
    public string? ContentType { get; set; } = null;
    public int ContentLength { get; set; }
    /// <summary>
    /// Timeout defaults to 3 and Method defaults to lowercase get, and each instance gets its own
    /// new HeaderList.
    /// </summary>
    public int Timeout { get; set; } = 3;
    public string Method { get; set; } = "get";
    public List<KeyValueInfo> HeaderList { get; set; } = new();
}

public class PureRestResponseDTO
{
    public int ResponseCode { get; set; }
    public string? ResponseData { get; set; }
}
