using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力状況一覧情報を取得する応答
    /// </summary>
    public class DirectMeterGumchimUploadListResponseDTO : GetResponseBaseDTO<OnsiteGumchimUploadInfo>
    {
    }
}
