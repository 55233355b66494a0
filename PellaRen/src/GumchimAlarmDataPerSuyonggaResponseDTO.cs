/*
 * Alarm-status response per Suyongga that carries AbnormalGumchimData records plus six
 * FilterStatusInfo lists. The lists have the same names as those in
 * GumchimAlarmDataPerSuyonggaRequestDTO. They split meter, child-meter, reading and communication
 * status by type and by code. Each list starts as an empty sequence, so it can be enumerated
 * without a null check unless something assigns null to it.
 */
using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// Enumerable.Empty gives a read-only sequence, so filling any of these lists means assigning a
    /// new collection rather than adding items to the default.
    /// </summary>
    public class GumchimAlarmDataPerSuyonggaResponseDTO : GetResponseBaseDTO<AbnormalGumchimData>
    {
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
