using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力ファイル設定要求DTO
    /// </summary>
    public class DirectMeterGumchimUploadSetRequestDTO : SetRequestBaseDTO<OnsiteGumchimUploadRow>
    {
        /// <summary>
        /// ファイル byte配列
        /// </summary>
        public byte[]? FileData { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string? FileName { get; set; }
        
        /// <summary>
        /// ファイル区分
        /// </summary>
        public AttatchedFileType FileType { get; set; }
    }
}
