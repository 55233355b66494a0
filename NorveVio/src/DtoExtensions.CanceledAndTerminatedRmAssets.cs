/*
 * Converts between server DTOs and screen view models for two remote-unit asset lists: canceled
 * units and terminated units. For each response, every filter-group list becomes a lazy sequence
 * of selectable items. Each item keeps its source FilterStatusInfo as payload and takes its label
 * from either an enum display attribute or the item name. The groups are collected into a
 * management view model, which is attached to a paging result along with the converted data rows.
 * The request builder works in the other direction, gathering the date filter, the remote-unit
 * filter and the toggle payloads into a request DTO.
 */
using System;
using System.Linq;
using LanvoRix;
using PellaRen;
using DorleZo;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Maps the canceled-unit response. All sequences here are deferred LINQ projections, so the
    /// lambdas run each time a consumer enumerates them.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
        ToQuarelixBasicType(this CanceledRmAssetManagementResponseDTO self)
    {
        var recallStatusItemsList = self.RecallStatusList
            .Select(static i =>
            {
                // ItemId is cast to RecallStatus, and its DESCRIPTION display attribute becomes
                // the label shown for this filter option.
                var title = ((RecallStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
                // Only the 회수_미확인 status gets the RmUnitCancel color, and every other recall
                // status uses Default.
                return new SelectableItemViewModel<FilterStatusInfo>(title, i.IsChecked, i, true,
                    i.IsMarking, false, 0,
                    i.Cnt1)
                {
                    DataColorType = ((RecallStatus)i.ItemId) == RecallStatus.회수_미확인
                        ? DataColorType.RmUnitCancel
                        : DataColorType.Default
                };
            });
        
        // Cancel reasons have no enum mapping, so the server-provided ItemName is the label.
        var cancelReasonItemsList = self.CancelReasonList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                i.ItemName, i.IsChecked, i,
                true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // ItemId is read as a RecallPeriodStatus value for its label.
        var recallDelayItemsList = self.RecallDelayList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((RecallPeriodStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
                i.IsChecked,
                i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        var companyItemsList = self.CompanyList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i,
                true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // ItemId is read as an IspCommType value for its label.
        var ispCommTypeItemsList = self.IspCommTypeList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((IspCommType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION), i.IsChecked,
                i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // ItemId is read as an RmExpireStatus value for its label.
        var rmExpireItemsList = self.RmExpireList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((RmExpireStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
                i.IsChecked, i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // Constructed with a null argument, and only the six filter lists are set. It reaches the
        // UI through AttachedData rather than as a row.
        var managementDtoViewModel = new InstallCancelAndRecallRmUnitManagementDtoViewModel(null)
        {
            RecallStatusList = recallStatusItemsList,
            CancelReasonList = cancelReasonItemsList,
            RecallDelayList = recallDelayItemsList,
            CompanyList = companyItemsList,
            IspCommTypeList = ispCommTypeItemsList,
            RmExpireList = rmExpireItemsList,
        };

        // Rows whose converted RemoteUnitInfo is null are dropped. A page can therefore hold fewer
        // items than its server-reported counts suggest. For example, a page of 20 rows with 2
        // missing unit info yields 18, while FilteredResultCount stays unchanged.
        var filteredViewModelItemsList =
            self.DataList.Select(static i => i.ToQuarelixBasicSuyonggaTotalInfoType())
                .Where(static i => i.RemoteUnitInfo != null);
        
        // The paging numbers are passed through from the server as received and are not recomputed
        // from the filtered rows.
        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(
            self.FilteredResultCount, self.TotalPageCount, self.PageIndex, filteredViewModelItemsList)
        {
            AttachedData = managementDtoViewModel
        };
    }
    
    /// <summary>
    /// Builds the terminated-unit request from the dispose/comm-close query parameters, combining
    /// the current date filter, the remote-unit filter group and the toggle groups.
    /// </summary>
    public static TerminatedRmUnitAssetManagementRequestDTO
        ToCancelDtoType(this DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        // The current filter item must be a
        // QueryFilterByDisposeAndCommCloseRmUnitManagementDtoViewModel. If it is any other type,
        // the `as` yields null and the property reads below throw.
        var currentDateFilterDtoViewModel = self.QueryFilterVM.CurrentQueryFilterItem as
            QueryFilterByDisposeAndCommCloseRmUnitManagementDtoViewModel;
        // Groups are matched by comparing DESCRIPTION display strings rather than enum values. Any
        // group whose description text equals that of 원격단말기 qualifies.
        var queryFilterByRemoteUnitDtoViewModelsList =
            self.QueryFilterVM.QueryFilterItems.Where(static i =>
                i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) ==
                QueryFilterGroupType.원격단말기.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
        
        // First() throws InvalidOperationException when no group matches, and only the first
        // matching group is converted.
        var remoteUnitQueryDto = queryFilterByRemoteUnitDtoViewModelsList.First().ToFilterRemoteUnitDtoType();

        // EndDate goes through EndOfDay while StartDate is used as is. Every toggle item's Payload
        // is sent with no filtering on checked state here, so selection travels inside the payload
        // objects.
        var dto = new TerminatedRmUnitAssetManagementRequestDTO()
        {
            FilterRmUnitInfo = remoteUnitQueryDto,
            TerminatedDateStatus = currentDateFilterDtoViewModel.SelectedTerminatedDateStatus,
            FromDateTime = currentDateFilterDtoViewModel.StartDate,
            ToDateTime = currentDateFilterDtoViewModel.EndDate.EndOfDay(),
            TerminatedSearchStatus = currentDateFilterDtoViewModel.SelectedTerminatedSearchStatus,
            Worker = currentDateFilterDtoViewModel.Worker,
            Reason = currentDateFilterDtoViewModel.Reason,

            CompleteOutputList = self.ToggleFilterVM.CompleteOutputList.Select(static i => i.Payload),
            TerminatedTypeList = self.ToggleFilterVM.TerminationTypeList.Select(static i => i.Payload),
            OperatingPeriodList = self.ToggleFilterVM.OperatingPeriodList.Select(static i => i.Payload),
            CompanyList = self.ToggleFilterVM.CompanyList.Select(static i => i.Payload),
            IspCommTypeList = self.ToggleFilterVM.IspCommTypeList.Select(static i => i.Payload),
            CommChargeList = self.ToggleFilterVM.CommChargeList.Select(static i => i.Payload),
            
        };
        
        return dto;
    }

    /// <summary>
    /// Maps the terminated-unit response using the same pattern as the canceled-unit overload, but
    /// with a different set of filter groups and the DisposeAndCommClose management view model.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
        ToQuarelixBasicType(this TerminatedRmUnitAssetManagementResponseDTO self)
    {
        // Export status labels use the NAME display attribute, whereas the other enum-based groups
        // use DESCRIPTION.
        var completeOutputItemsList = self.CompleteOutputList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((ExportStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME),
                i.IsChecked, i, true, i.IsMarking, false, 0,
                i.Cnt1)
                {
                    // 미완료 and 완료 get distinct export colors, and any other ExportStatus value
                    // falls back to Default.
                    DataColorType = ((ExportStatus)i.ItemId) switch
                    {
                        ExportStatus.미완료 => DataColorType.DisposeDataExportNotComplete,
                        ExportStatus.완료 => DataColorType.DisposeDataExportComplete,
                        _ => DataColorType.Default
                    }
                });
        
        // ItemId is read as a DisposalStatus value for the termination-type label.
        var terminationTypeItemsList = self.TerminatedTypeList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((DisposalStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
                i.IsChecked,
                i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // ItemId is read as an OperatePeriodStatus value for the operating-period label.
        var operatingPeriodItemsList = self.OperatingPeriodList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((OperatePeriodStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
                i.IsChecked,
                i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        var companyItemsList = self.CompanyList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i,
                true, i.IsMarking, false, 0,
                i.Cnt1));
        
        var ispCommTypeItemsList = self.IspCommTypeList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                ((IspCommType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION), i.IsChecked,
                i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // Communication charges have no enum mapping, so ItemName is the label.
        var commChargeItemsList = self.CommChargeList
            .Select(static i => new SelectableItemViewModel<FilterStatusInfo>(
                i.ItemName,
                i.IsChecked, i, true, i.IsMarking, false, 0,
                i.Cnt1));
        
        // Holds the six terminated-screen filter groups, which are delivered through AttachedData.
        var managementDtoViewModel = new DisposeAndCommCloseRmUnitManagementDtoViewModel(null)
        {
            CompleteOutputList = completeOutputItemsList,
            TerminationTypeList = terminationTypeItemsList,
            OperatingPeriodList = operatingPeriodItemsList,
            CompanyList = companyItemsList,
            IspCommTypeList = ispCommTypeItemsList,
            CommChargeList = commChargeItemsList,
        };
        
        // The same null-RemoteUnitInfo filter as the canceled overload applies, so page size can
        // again fall below the server counts.
        var filteredViewModelItemsList =
            self.DataList.Select(static i => i.ToQuarelixBasicSuyonggaTotalInfoType())
                .Where(static i => i.RemoteUnitInfo != null);
        
        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(
            self.FilteredResultCount, self.TotalPageCount, self.PageIndex, filteredViewModelItemsList)
        {
            AttachedData = managementDtoViewModel
        };
    }
}
