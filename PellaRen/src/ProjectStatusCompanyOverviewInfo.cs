/*
 * One row of a per-company project overview: company ids and name, contract details, asset count,
 * counts with percentages for reserve, operation, disposal and unsubscription, contact names and
 * phone numbers, and breakdown lists of ItemStatusInfo. Nothing is computed here; every value is
 * stored as the caller sets it.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class ProjectStatusCompanyOverviewInfo
    {
        public int RowNumber { get; set; }
        public int ManuCompanyId { get; set; }
        public int ConsCompanyId { get; set; }
        public string CompanyName { get; set; }
        public string ContractInfo { get; set; }
        public double ContractPrice { get; set; }
        public int ContractCnt { get; set; }
        public int RmUnitAssetCnt { get; set; }

        /// <summary>
        /// Each Cnt sits beside its Per value, and the caller sets both.
        /// </summary>
        public int ReserveCnt { get; set; }
        public double ReservePer { get; set; }
        public int OperationCnt { get; set; }
        public double OperationPer { get; set; }
        public int DisposeCnt { get; set; }
        public double DisposePer { get; set; }
        public int UnsubscribeCnt { get; set; }
        public double UnsubscribePer { get; set; }

        public string SalesMagName { get; set; }
        public string SalesMagTelNo { get; set; }
        public string FieldMngName { get; set; }
        public string FieldMngTelNo { get; set; }

        /// <summary>
        /// Every breakdown list starts as an empty sequence, so a row with no data still enumerates
        /// to zero items instead of failing on null.
        /// </summary>
        public IEnumerable<ItemStatusInfo> ProjectStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> IspCommTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> ProtocolTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// These lists break the asset count down by state (asset, reserve, operation, repair,
        /// dispose, unsubscribe); repair is the only one with no count field above.
        /// </summary>
        public IEnumerable<ItemStatusInfo> IspCommTypeAssetStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> IspCommTypeReserveStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> IspCommTypeOperationStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> IspCommTypeRepairStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> IspCommTypeDisposeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        public IEnumerable<ItemStatusInfo> IspCommTypeUnsubscribeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();

    }
}
