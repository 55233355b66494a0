/*
 * Detail query for one abnormal-threshold setting, selected by its record key.
 */
using EldaVio;

namespace PellaRen;

public class RecordAbnormalThresSettingDetailRequestDTO : GetRequestBaseDTO
{
    public string RecordKey { get; set; }
}
