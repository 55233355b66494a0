using LanvoRix;
using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 時間毎取得値一覧画面リクエスト
    /// </summary>
    public class HourlyGumchimRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// TargetFilterType:絞り込み方対象区分
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; }

        /// <summary>
        /// FilterSuyonggaInfo:TargetFilterType = 256（利用者情報絞込み）の時の詳細情報
        /// </summary>
        public FilterSuyonggaInfo? FilterSuyonggaInfo { get; set; }

        /// <summary>
        /// FilterMeterUnitInfo:TargetFilterType = 512（子メータ情報絞込）の時の詳細情報
        /// </summary>
        public FilterMeterUnitInfo? FilterMeterUnitInfo { get; set; }

        /// <summary>
        /// TargetIdList:スリンク画面からのリクエスト情報の利用者idのリスト
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// AbnormalUsedType:使用量チェック項目を指定
        /// </summary>
        public AbnormalUsedType AbnormalUsedType { get; set; }

        ///<summary>
        ///AbnormalUsedTypeText:AbnormalUsedType=4999とするときのメータ通信状態="03"を設定
        ///</summary>
        public string? AbnormalUsedTypeText { get; set; }

        /// <summary>
        /// 対象期間開始日
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 対象期間終了日
        /// </summary>
        public DateTime ToDateTime { get; set; }
    }
}
