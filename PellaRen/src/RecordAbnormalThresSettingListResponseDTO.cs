/*
 * List response of RecordAbnormalThresSettingDefault items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class RecordAbnormalThresSettingListResponseDTO : GetResponseBaseDTO<RecordAbnormalThresSettingDefault>
{
}
