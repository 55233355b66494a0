using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 現地メータ値取得一括入力状況をキーで指定して一覧情報を取得する要求
    /// </summary>
    public class DirectMeterGumchimUploadRowListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// アップロードキー
        /// </summary>
        public string UploadKey { get; set; }

        /// <summary>
        /// 入力状態
        /// </summary>
        public UploadStep UploadStep { get; set; }

        /// <summary>
        /// 値画像の有無 true:イメージあり false:イメージなし
        /// </summary>
        public bool ContainsImage { get; set; }
    }
}
