/*
 * Save request for an AbnormalThresSettingExcept record that also sends the same four related
 * lists the detail reply returns.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingExceptSetRequestDTO : SetRequestBaseDTO<AbnormalThresSettingExcept>
{
    /// <summary>
    /// Lists default to empty sequences, so a caller that omits one sends no rows for it.
    /// </summary>
    public IEnumerable<AbnormalThresSettingExceptType> AbnormalThresSettingExceptTypeList { get; set; } = Enumerable.Empty<AbnormalThresSettingExceptType>();
    public IEnumerable<AbnormalThresSettingMeterGu> AbnormalThresSettingMeterGuList { get; set; } = Enumerable.Empty<AbnormalThresSettingMeterGu>();
    public IEnumerable<AbnormalThresSettingUpJong> AbnormalThresSettingUpJongList { get; set; } = Enumerable.Empty<AbnormalThresSettingUpJong>();
    public IEnumerable<AbnormalThresSettingSuyongga> AbnormalThresSettingSuyonggaList { get; set; } = Enumerable.Empty<AbnormalThresSettingSuyongga>();
}
