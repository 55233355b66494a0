/*
 * Header fields of one preamble block; ByteArrayLength is a plain int that defaults to 0, while
 * the others stay null until assigned.
 */
namespace PellaRen;

public class PreambleData
{
    public int ByteArrayLength { get; set; }
    public short? MagicCode { get; set; }
    public long? DeviceId { get; set; }
    public short? UploadCount { get; set; }
    public short? DownloadCount { get; set; }
    public int? PacketLength { get; set; }
    public byte? EndPoint { get; set; }
    public short? TransactionId { get; set; }
}
