using LanvoRix;
using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// リアルタイム取得値一覧画面リクエスト
    /// </summary>
    public class RealTimeGumchimRequestDTO : GetRequestBaseDTO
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
        /// GumChimFaultConditionType:取得値不良対象期間絞込(リアルタイム取得値一覧用)
        /// </summary>
        public GumChimFaultConditionType GumChimFaultConditionType { get; set; }

        /// <summary>
        /// WithinDay:日以内
        /// </summary>
        public int WithinDay { get; set; }

        /// <summary>
        /// TargetIdList:スリンク画面からのリクエスト情報の利用者idのリスト
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// DeviceStatus:メータ状態
        /// </summary>
        public string? DeviceStatus { get; set; }

        /// <summary>
        /// AbnormalStatus:異常状態
        /// </summary>
        public string? AbnormalStatus { get; set; }

        /// <summary>
        /// CommStatusType:通信状態
        /// </summary>
        public string? CommStatusType { get; set; }
    }
}
