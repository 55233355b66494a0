/*
 * Carries id, pw, a count kept as a string, and a VideoData list that starts empty rather than
 * null.
 */
using PellaRen.BackEndService.Model;

namespace PellaRen.Model.Rest;

public class VideoGumchimData
{
    public string? id { get; set; }
    public string? pw { get; set; }
    public string? dataCnt { get; set; }
    public List<VideoData>? data { get; set; } = new();
}
