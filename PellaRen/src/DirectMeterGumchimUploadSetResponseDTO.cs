using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力ファイル設定応答DTO
    /// </summary>
    public class DirectMeterGumchimUploadSetResponseDTO : SetResponseBaseDTO<OnsiteGumchimUploadRowInfo>
    {
        /// <summary>
        /// アップロードキー
        /// </summary>
        public string UploadKey { get; set; }
        
        /// <summary>
        /// 入力行数
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// 確認成功件数
        /// </summary>
        public int ConfirmSuccessCount { get; set; }

        /// <summary>
        /// 確認失敗件数
        /// </summary>
        public int ConfirmFailCount { get; set; }

        /// <summary>
        /// 値画像ファイル数
        /// </summary>
        public int ImgCount { get; set; }

        /// <summary>
        /// 値画像にて除外数
        /// </summary>
        public int ImgExcludeCount { get; set; }

        /// <summary>
        /// 確定処理結果内容
        /// usageを除いた値が返却される
        /// </summary>
        public List<OnsiteGumchimUploadRowInfo> ValidResultList { get; set; } = new List<OnsiteGumchimUploadRowInfo>();
    }
}
