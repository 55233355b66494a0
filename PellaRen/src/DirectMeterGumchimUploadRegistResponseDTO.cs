using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括登録設定応答DTO
    /// </summary>
    public class DirectMeterGumchimUploadRegistResponseDTO : SetResponseBaseDTO<OnsiteGumchim>
    {
        /// <summary>
        /// 入力セットキー
        /// </summary>
        public string UploadKey { get; set; }

        /// <summary>
        /// 取込対象となる値の挿入対象数
        /// </summary>
        public int RequestCount { get; set; }

        /// <summary>
        /// 登録が成功したかのフラグ
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// エラー時のメッセージ
        /// (成功時は空文字)
        /// </summary>
        public string Message { get; set; }
    }
}
