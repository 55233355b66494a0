/*
 * Holds one meter reading record: an account number, a time, a value and several state flags.
 * Every field is a nullable string, so no number or date format is checked here, and
 * VideoGumchimData carries a list of these records.
 */
using System.Runtime.Serialization;

namespace PellaRen.BackEndService.Model;

public class VideoData
{
    [DataMember]
    public string? accountNo { get; set; }
    [DataMember]
    public string? meterDtm { get; set; }
    [DataMember]
    public string? value { get; set; }
    [DataMember]
    public string? amount { get; set; }
    [DataMember]
    public string? digits { get; set; }
    [DataMember]
    public string? leakState { get; set; }
    [DataMember]
    public string? termBatt { get; set; }
    [DataMember]
    public string? mLowBatt { get; set; }
    [DataMember]
    public string? mLeak { get; set; }
    [DataMember]
    public string? mOverload { get; set; }
    [DataMember]
    public string? mReverse { get; set; }
    [DataMember]
    public string? mNotUse { get; set; }
}
