/*
 * One uploaded row pairing a meter's old and new identifiers (area code, management number, thing
 * number, SuJungNo), all kept as raw strings.
 */
namespace PellaRen;

public class MeterUnitChangeUploadRow
{
    public string OldSiGunGuCode { get; set; }

    public string OldSuyMngNo { get; set; }

    public string OldThingNo { get; set; }

    public string OldSuJungNo { get; set; }

    public string NewSiGunGuCode { get; set; }

    public string NewSuyMngNo { get; set; }

    public string NewThingNo { get; set; }

    public string NewSuJungNo { get; set; }
}
