/*
 * List query that adds no criteria beyond its base request type.
 */
using EldaVio;

namespace PellaRen;

public class RecordAbnormalThresSettingListRequestDTO : GetRequestBaseDTO
{
}
