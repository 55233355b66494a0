/*
 * Header fields of one payload, linked to its preamble by PreambleIdx.
 */
namespace PellaRen;

public class PayloadData
{
    public int PreambleIdx { get; set; }
    public int MessageLength { get; set; }
    public byte? Cmd { get; set; }
    public byte? NicStatus { get; set; }
    public int? Timestamp { get; set; }
}
