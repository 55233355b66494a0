/*
 * A GetResponseBaseDTO typed on ProjectProgressStatusDetailInfo, adding no members.
 */
using EldaVio;

namespace PellaRen;

public class ProjectProgressStatusDetailResponseDTO : GetResponseBaseDTO<ProjectProgressStatusDetailInfo>
{

}
