/*
 * List filter for AbnormalThresSettingExcept records by setting type, Suyongga search type and
 * value, city code, MeterGu number, UpJong code and reason text.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingExceptListRequestDTO : GetRequestBaseDTO
{

    public SettingType SettingType { get; set; }
    public SuyonggaSearchType SuyonggaSearchType { get; set; }
    public string? SuyonggaSearchValue { get; set; }
    public string? CityCode { get; set; }
    public int MeterGuNo { get; set; }
    public string? UpJongCode { get; set; }
    public string? Reason { get; set; }
}
