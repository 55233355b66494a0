using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括登録設定要求DTO
    /// </summary>
    public class DirectMeterGumchimUploadRegistRequestDTO : SetRequestBaseDTO<object>
    {
        /// <summary>
        /// アップロードキー
        /// </summary>
        public string UploadKey { get; set; }
    }
}
