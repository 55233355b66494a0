using LanvoRix;
using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary> 検針データ取得リクエスト(外部向け) </summary>
    public class RefTaxDataForOutRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 基準日
        /// </summary>
        public DateTime BaseDt { get; set; }

        /// <summary>
        /// 取得条件（取得期間） [0:今回取得月分, 1:翌月取得月分]
        /// </summary>
        public GumChimPeriodCondition GumChimPeriodCondition { get; set; }

        /// <summary>
        /// 取得状態[ 0:未出力, 1:出力済み, 255:すべて ]
        /// </summary>
        public TaxStatusCondition TaxStatusCondition { get; set; }

        /// <summary>
        /// 定例日
        /// </summary>
        public string RegularDay { get; set; } = "01";

        /// <summary>
        /// 絞り込み方対象区分
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.미지정;

        /// <summary>
        /// 利用者ID
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// 超過指数
        /// </summary>
        public double OverExponents { get; set; }

        /// <summary>
        /// 以下指数
        /// </summary>
        public double BelowExponents { get; set; }
    }
}
