/*
 * Upload-file response holding one OnsiteGumchimUploadFile, which has no default value.
 */
namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力取込ファイル取得DTO
    /// </summary>
    public class DirectMeterGumchimUploadFileResponseDTO
    {
        public OnsiteGumchimUploadFile UploadFile { get; set; }
    }
}
