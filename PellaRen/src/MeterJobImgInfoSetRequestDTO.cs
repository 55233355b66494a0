using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 작업내역 이미지 설치, 교체 정보 전송.
    /// </summary>
    public class MeterJobImgInfoSetRequestDTO : SetRequestBaseDTO<HisSuyonggaMaintenanceImg>
    {
    }
}
