using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 警報状況（利用者別）画面：情報リクエストDTO
    /// </summary>
    public class GumchimAlarmDataPerSuyonggaRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 水道メーター番号+ドット+利用者PK（負荷分散対応でギャップありあり値のみ）
        /// </summary>
        public string? SuyPkMain { get; set; }

        /// <summary>
        /// 検索開始日時
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 検索終了日時
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// 現在発生中のみ
        /// </summary>
        public bool IsCurrentlyOccur { get; set; }

        /// <summary>
        /// メータ状態relationMeterType;CommStatusType
        /// </summary>
        public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// メータ情報異常relationMeterType;CommStatusCode
        /// </summary>
        public IEnumerable<FilterStatusInfo> MeterInformationErrorStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 子メータ状態relationMeterUnit;CommStatusType
        /// </summary>
        public IEnumerable<FilterStatusInfo> RmUnitAbnormalStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 子メータ情報異常relationMeterUnit;CommStatusCode
        /// </summary>
        public IEnumerable<FilterStatusInfo> RmUnitInformationErrorStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 検針状態rendaiReadingDaily;AbnormalStatusCode
        /// </summary>
        public IEnumerable<FilterStatusInfo> AbnormalStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 通信状態rendaiReadingDaily;CommStatusCode
        /// </summary>
        public IEnumerable<FilterStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
