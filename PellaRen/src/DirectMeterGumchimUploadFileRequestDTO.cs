namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力取込ファイル取得要求DTO
    /// </summary>
    public class DirectMeterGumchimUploadFileRequestDTO
    {
        /// <summary>
        /// アップロードキー
        /// </summary>
        public string UploadKey { get; set; }
    }
}
