/*
 * Turns server status and record lists into ObservableCollection view models for binding, one
 * extension method per source type. Every status builder wraps each FilterStatusInfo in a
 * SelectableItemViewModel that carries the DTO itself plus its checked flag, marking flag and
 * Cnt1, with the same fixed literals (true, false, 0). The builders differ only in the label
 * source, the checked state and, for build statuses, a colour category. The record-list overloads
 * hand each element to its per-item ToQuarelixBasicType and sometimes sort or filter first. The
 * ObservableCollection constructor enumerates the query once and copies the results, so later
 * changes to the source do not show up.
 */
using LanvoRix;
using FensaTia;
using MelvaNex;
using PellaRen;
using Grpc.Core;
using System.Collections.ObjectModel;


namespace NorveVio;

public static partial class DtoExtensions
{
    #region Convert Server DTO to QuarelixBasic Type

    public static ObservableCollection<DorleZo.SelectableItemViewModel<FilterStatusInfo>> ToQuarelixBasicStatuses(this IEnumerable<FilterStatusInfo> source)
        => new(source.Select(i => new DorleZo.SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)));

    /// <summary>
    /// Builds items exactly as ToQuarelixBasicStatuses does; only the name tells the two apart.
    /// </summary>
    public static ObservableCollection<DorleZo.SelectableItemViewModel<FilterStatusInfo>> ToQuarelixBasicMaltStatuses(this IEnumerable<FilterStatusInfo> source)
        => new(source.Select(i => new DorleZo.SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)));

    /// <summary>
    /// The label comes from the display name of ItemId cast to IspCommType, not from ItemName.
    /// </summary>
    public static ObservableCollection<DorleZo.SelectableItemViewModel<FilterStatusInfo>> ToQuarelixBasicCommTypeStatuses(this IEnumerable<FilterStatusInfo> source)
        => new(source.Select(i => new DorleZo.SelectableItemViewModel<FilterStatusInfo>(((IspCommType)i.ItemId).GetDisplayAttributeInfo (DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)));
    
    /// <summary>
    /// Like the comm-type builder, but the label comes from ItemId read as a DisplayType.
    /// </summary>
    public static ObservableCollection<DorleZo.SelectableItemViewModel<FilterStatusInfo>> ToQuarelixBasicAssetStatuses(this IEnumerable<FilterStatusInfo> source)
        => new(source.Select(i => new DorleZo.SelectableItemViewModel<FilterStatusInfo>(((DisplayType)i.ItemId).GetDisplayAttributeInfo (DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)));
    
    public static ObservableCollection<DorleZo.SelectableItemViewModel<FilterStatusInfo>> ToQuarelixBasicValveTypeStatuses(this IEnumerable<FilterStatusInfo> source)
        => new(source.Select(i =>
        {
            // The label is the display name of ItemId cast to BuildStatus, and that same cast also
            // picks the colour.
            var r = new DorleZo.SelectableItemViewModel<FilterStatusInfo>(((BuildStatus)i.ItemId).GetDisplayAttributeInfo (DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1);

            // Each listed BuildStatus gets a fixed colour category, and any value not listed falls
            // through to Default, the same as NONE.
            r.DataColorType = (BuildStatus) i.ItemId switch
                              {
                                  BuildStatus.NONE      => DorleZo.DataColorType.Default,
                                  BuildStatus.설치완료         => DorleZo.DataColorType.RmUnitOperation,
                                  BuildStatus.사업제외       => DorleZo.DataColorType.RmUnitDispose,
                                  BuildStatus.AS점검 => DorleZo.DataColorType.InstallDone,
                                  BuildStatus.교체대기    => DorleZo.DataColorType.LargeMeter,
                                  BuildStatus.설치가능    => DorleZo.DataColorType.SmallMeter,
                                  _                         => DorleZo.DataColorType.Default
                              };

            return r;
        }));
    
    /// <summary>
    /// The checked state is always false here, whatever IsChecked holds in the DTO, so a total list
    /// starts with nothing selected.
    /// </summary>
    public static ObservableCollection<DorleZo.SelectableItemViewModel<FilterStatusInfo>> ToQuarelixBasicTotalStatuses(this IEnumerable<FilterStatusInfo> source)
        => new(source.Select(i => new DorleZo.SelectableItemViewModel<FilterStatusInfo>(i.ItemName, false, i, true, i.IsMarking, false, 0, i.Cnt1)));
    
    /// <summary>
    /// Each TargetInfo goes to the single-item ToQuarelixBasicSuyonggaTotalInfoType, and order is
    /// kept as given.
    /// </summary>
    public static ObservableCollection<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicSuyonggaTotalInfoTypes(this IEnumerable<TargetInfo> source)
        => new(source.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()));
    
    #endregion



    #region Convert Server DTO to QuarelixBasic/Rm Type

    public static ObservableCollection<TaxMonthUsageHistoryByVelsanixDtoViewModel> ToQuarelixBasicTaxMonthUsageHistoryByVelsanixDtoTypes(this IEnumerable<TaxRefDataForOut> source)
        => new(source.Select(c => c.ToQuarelixBasicType()));

    /// <summary>
    /// These overloads share one name, and C# picks the right one from the element type of the
    /// source sequence.
    /// </summary>
    public static ObservableCollection<LinkedAnalysisRevenueWaterRateDtoViewModel> ToQuarelixBasicType (this IEnumerable<RefBlockUsageResult> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()));
    
    public static ObservableCollection<LinkedAnalysisRevenueWaterRateDetailDtoViewModel> ToQuarelixBasicType (this IEnumerable<RefBlockUsageDetail> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()));
    
    public static ObservableCollection<ManualMeterExcelUploadHistoryDtoViewModel> ToQuarelixBasicType (this IEnumerable<OnsiteGumchimUploadInfo> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()));
    
    /// <summary>
    /// The sort runs on the converted view models, so LastDateTime is the view model's value, and
    /// the newest comes first.
    /// </summary>
    public static ObservableCollection<CommunicationAbnormalDtoViewModel> ToQuarelixBasicType (this IEnumerable<CommunicationAbnormal> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()).OrderByDescending (c => c.LastDateTime));

    /// <summary>
    /// This overload shares its result type with the one above but sorts by ChangeDateTime instead.
    /// </summary>
    public static ObservableCollection<CommunicationAbnormalDtoViewModel> ToQuarelixBasicType (this IEnumerable<CommunicationAbnormalState> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()).OrderByDescending (c => c.ChangeDateTime));
    
    /// <summary>
    /// Descending string order puts company names in reverse order, so "B" comes before "A".
    /// </summary>
    public static ObservableCollection<CommunicationHistoryTotalDtoViewModel> ToQuarelixBasicType (this IEnumerable<CommunicationSuddenDropCompany> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()).OrderByDescending (c => c.CompanyName));

    /// <summary>
    /// The sort uses the view model's IspCommType descending, so higher values come first.
    /// </summary>
    public static ObservableCollection<CommunicationHistoryTotalDtoViewModel> ToQuarelixBasicType (this IEnumerable<CommunicationSuddenDropIspCommType> source)
        => new (source.Select (c => c.ToQuarelixBasicType ()).OrderByDescending (c => c.IspCommType));

    #endregion

    /// <summary>
    /// Null items and items whose AsBoardKey is null, empty or whitespace are dropped before
    /// conversion, so the converter never gets them.
    /// </summary>
    public static ObservableCollection<AfterServiceItemDtoViewModel> ToQuarelixBasicType(this IEnumerable<AsBoard> source)
        => new (source.Where (i => i != null && !string.IsNullOrWhiteSpace(i.AsBoardKey)).Select (i => i.ToQuarelixBasicType ()));
}
