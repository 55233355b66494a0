using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力状況一覧情報を取得する要求
    /// </summary>
    public class DirectMeterGumchimUploadListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 対象日付 FROM
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 対象日付 TO
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// 入力担当者（メールアドレス）
        /// </summary>
        public string? RegisterUserName { get; set; }
    }
}
