/*
 * One overview row per IspCommType: vendor company names, asset and state counts with percentages,
 * an expected price, a manager name and breakdown lists.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

public class ProjectStatusIspCommTypeOverviewInfo
{
    public int RowNumber { get; set; }
    public IspCommType IspCommType { get; set; }
    public List<string> RmUnitCompanyList { get; set; } = [];

    /// <summary>
    /// An empty list gives an empty string, and one or two names are joined with commas. With more
    /// than two, the first two are shown, followed by a suffix carrying the remaining count, so
    /// five names show two names plus 3.
    /// </summary>
    public string RmUnitCompanyInfo => RmUnitCompanyList.IsNullOrEmpty() ? "" :
        RmUnitCompanyList.Count > 2 ? string.Join(",", RmUnitCompanyList.Take(2)) + $" 외{RmUnitCompanyList.Count - 2}개" :
        string.Join(",", RmUnitCompanyList);

    public int RmUnitAssetCnt { get; set; }

    public int ReserveCnt { get; set; }
    public double ReservePer { get; set; }
    public int OperationCnt { get; set; }
    public double OperationPer { get; set; }
    public int DisposeCnt { get; set; }
    public double DisposePer { get; set; }
    public int UnsubscribeCnt { get; set; }
    public double UnsubscribePer { get; set; }
    public double ExpectedPrice { get; set; }

    public string MngName { get; set; }

    public IEnumerable<ItemStatusInfo> RmUnitVendorStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> ProjectStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> ProtocolTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
}
