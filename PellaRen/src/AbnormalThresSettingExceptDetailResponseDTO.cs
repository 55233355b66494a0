/*
 * Detail reply that pairs one nullable AbnormalThresSettingExcept record with four related lists:
 * except types, MeterGu entries, UpJong entries and Suyongga entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

public class AbnormalThresSettingExceptDetailResponseDTO
{

    public AbnormalThresSettingExcept? AbnormalThresSettingExcept { get; set; }
    /// <summary>
    /// Each list starts as an empty sequence, so a reply with no related rows enumerates as empty
    /// rather than null.
    /// </summary>
    public IEnumerable<AbnormalThresSettingExceptType> AbnormalThresSettingExceptTypeList { get; set; } = Enumerable.Empty<AbnormalThresSettingExceptType>();
    public IEnumerable<AbnormalThresSettingMeterGu> AbnormalThresSettingMeterGuList { get; set; } = Enumerable.Empty<AbnormalThresSettingMeterGu>();
    public IEnumerable<AbnormalThresSettingUpJong> AbnormalThresSettingUpJongList { get; set; } = Enumerable.Empty<AbnormalThresSettingUpJong>();
    public IEnumerable<AbnormalThresSettingSuyongga> AbnormalThresSettingSuyonggaList { get; set; } = Enumerable.Empty<AbnormalThresSettingSuyongga>();
}
