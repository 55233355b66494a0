using LanvoRix;
using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 当月料金発送データ単位の画面リクエスト
    /// </summary>
    public class MonthChargeGumchimUsageRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// DueDateTime:納期
        /// </summary>
        public DateTime DueDateTime { get; set; }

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
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }

        /// <summary>
        /// FilterChargingInfo:TargetFilterType = 1000（課金情報）の時の詳細情報
        /// </summary>
        public FilterChargingInfo FilterChargingInfo { get; set; }

        /// <summary> 
        /// TargetIdList:TargetFilterType = 2048（利用者ｔインデックスリスト検索）の時の詳細情報
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// TaxSendStatusList:取得値結果送信用リスト
        /// 取得値結果送信ステータスのリスト
        /// </summary>
        public IEnumerable<FilterStatusInfo> TaxSendStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// UnableTaxSendStatusList:発送不可データ判定リスト
        /// </summary>
        public IEnumerable<FilterStatusInfo> UnableTaxSendStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 発送不可データ判定リスト
        /// 発送不可データチェックのためのフィルター
        /// keyにコード値(文字列)がValueに値が入る
        /// </summary>
        public IEnumerable<FilterStatusInfo> SuyonggaStatusByGumchimIl { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
