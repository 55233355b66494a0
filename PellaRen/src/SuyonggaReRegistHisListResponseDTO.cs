using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 수용가 재조사 업데이트 조회 리스트 Response
    /// </summary>
    public class SuyonggaReRegistHisListResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
    }
}
