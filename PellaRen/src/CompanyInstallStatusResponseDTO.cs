/*
 * Install-status overview for one project and company mapping: an overview object, installed and
 * checking IspCommType breakdowns, per-day install and comm figures each with a series, and
 * request, complaint and device alarm lists. The class has no base type.
 */
using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompanyInstallStatusResponseDTO
    {
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }
        /// <summary>
        /// Starts as a new instance, so its members can be read without a null check unless a
        /// setter replaces it with null.
        /// </summary>
        public BuildStatusOverviewInfo BuildStatusOverviewInfo { get; set; } = new BuildStatusOverviewInfo();
        /// <summary>
        /// Every list in this class defaults to an empty sequence rather than null.
        /// </summary>
        public IEnumerable<ItemStatusInfo> InstalledIspCommTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> CheckingIspCommTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> PerDayInstallStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();

        /// <summary>
        /// Pairs with PerDayInstallStatusList above, as CommStatusSeries pairs with
        /// PerDayCommStatusList; each series has its own element type instead of ItemStatusInfo.
        /// </summary>
        public IEnumerable<InstallStatusSeries> InstallStatusSeries { get; set; } = Enumerable.Empty<InstallStatusSeries>();


        public IEnumerable<ItemStatusInfo> PerDayCommStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();

        public IEnumerable<CommStatusSeries> CommStatusSeries { get; set; } = Enumerable.Empty<CommStatusSeries>();



        public IEnumerable<ItemStatusInfo> InstallMngReqStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> ComplaintSubStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> DeviceAlarmStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    }
}
