using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 時間毎取得値一覧(利用者別)画面
    /// </summary>
    public class HourlyGumchimPerSuyonggaListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 取得値開始日時
        /// </summary>
        public DateTime TargetDateTime { get; set; }

        /// <summary>
        /// 水道メーター番号+ドット+利用者PK（負荷分散対応でギャップありあり値のみ）のリスト
        /// </summary>
        /// <value>ギャップありあり値のみが帰っている前提</value>
        public IEnumerable<string> SuyPkRmList { get; set; } = Enumerable.Empty<string>();
    }
}
