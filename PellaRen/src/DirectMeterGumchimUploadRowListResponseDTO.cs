using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力が入力状況情報を取得要求
    /// </summary>
    public class DirectMeterGumchimUploadRowListResponseDTO : GetResponseBaseDTO<OnsiteGumchimUploadRowInfo>
    {
    }
}
