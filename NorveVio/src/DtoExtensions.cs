/*
 * Converts between the PellaRen request and response DTOs and the view-model types, in both
 * directions, through extension methods. Paged responses are first checked with
 * IsValidGetResponseBaseDTO, which yields null when the check fails, and each nested item is
 * mapped by the matching ToQuarelixBasicType overload. Request conversions reduce toggle filters
 * to their Payload values and build query filter sections from whichever filter view model the
 * caller's flags select. Summary conversions throw when required nested objects are null, and the
 * completion-status pair copies the same twelve fields each way, renaming a few.
 */
using PellaRen;
using DorleZo;
namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Returns null when the response fails validation. Otherwise it maps the ten status lists into
    /// a toggle filter view model carried as AttachedData, and maps each DataList row through
    /// ToQuarelixBasicSuyonggaTotalInfoType into the page items.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this PellaRen.CompanyInstallStatusDetailResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<PellaRen.TargetInfo>(self))
        {
            return null;
        }

        // Each status list is mapped and then sorted ascending by ItemValue. The LINQ query is
        // deferred, so mapping and sorting run only when the view model enumerates it, and again
        // on every enumeration. OrderBy is stable, so items with equal ItemValue keep their source
        // order.
        var projStatus = self.ProjectStatusList.Select(i => i.ToQuarelixBasicType())
                                               .OrderBy(item => item.ItemValue);

        var copanyStatus = self.CompanyStatusList.Select(i => i.ToQuarelixBasicType())
                                                 .OrderBy(item => item.ItemValue);

        var joJungStatus = self.JoJungStatusList.Select(i => i.ToQuarelixBasicType())
                                                .OrderBy(item => item.ItemValue);

        var meterTypeStatus = self.MeterTypeStatusList.Select(i => i.ToQuarelixBasicType())
                                                      .OrderBy(item => item.ItemValue);

        var actStatus = self.ActiveStatusList.Select(i => i.ToQuarelixBasicType())
                                             .OrderBy(item => item.ItemValue);

        var ispCommTypeStatus = self.CommTypeStatusList.Select(i => i.ToQuarelixBasicType())
                                                       .OrderBy(item => item.ItemValue);

        var rmUnitUserStatus = self.RmUnitUserStatusList.Select(i => i.ToQuarelixBasicType())
                                                        .OrderBy(item => item.ItemValue);

        var rmUnitTypeStatus = self.RmUnitTypeStatusList.Select(i => i.ToQuarelixBasicType())
                                                        .OrderBy(item => item.ItemValue);

        var installStatus = self.InstallStatusList.Select(i => i.ToQuarelixBasicType())
                                                  .OrderBy(item => item.ItemValue);

        var installHoldReasonStatus = self.InstallHoldReasonStatusList.Select(i => i.ToQuarelixBasicType())
                                                                      .OrderBy(item => item.ItemValue);


        // Several names change on the way to the view model: JoJung becomes CalibrationCode,
        // MeterType becomes MeterUnitType, CommType becomes IspCommType, RmUnitUser becomes
        // RemoteUnitWorker, RmUnitType becomes RemoteUnitType and InstallHoldReason becomes
        // InstallHoldRemark. ToDtoType below maps them back.
        var toggleFilterVM = new InstallStatusDetailHistoryToggleFilterDtoViewModel()
        {
            ProjectStatusList = projStatus,
            CompanyStatusList = copanyStatus,
            CalibrationCodeStatusList = joJungStatus,
            MeterUnitTypeStatusList = meterTypeStatus,
            ActiveStatusList = actStatus,
            IspCommTypeStatusList = ispCommTypeStatus,
            RemoteUnitWorkerStatusList = rmUnitUserStatus,
            RemoteUnitTypeStatusList = rmUnitTypeStatus,
            InstallStatusList = installStatus,
            InstallHoldRemarkStatusList = installHoldReasonStatus,
        };


        var suyongga = self.DataList.Select(targetInfo => targetInfo.ToQuarelixBasicSuyonggaTotalInfoType());

        // Constructor arguments are, in order, the filtered result count, the total page count,
        // the page index and the lazily mapped rows.
        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, suyongga)
        {
            AttachedData = toggleFilterVM,
        };
    }

    /// <summary>
    /// Builds the request from the toggle filter and query filter view models, reversing the
    /// renames made in the response conversion above. ToggleFilterVM must be set, or a
    /// NullReferenceException naming it is thrown; QueryFilterVM is dereferenced directly.
    /// </summary>
    public static CompanyInstallStatusDetailRequestDTO ToDtoType(this InstallStatusDetailHistoryQueryParameterDtoViewModel self)
    {
        if (self.ToggleFilterVM is null)
        {
            throw new NullReferenceException(nameof(self.ToggleFilterVM));
        }

        // Only each toggle item's Payload goes into the request, and the projection stays deferred
        // until the request is enumerated.
        var projectStatusList = self.ToggleFilterVM.ProjectStatusList.Select(i => i.Payload);
        var companyStatusList = self.ToggleFilterVM.CompanyStatusList.Select(i => i.Payload);
        var joJungStatusList = self.ToggleFilterVM.CalibrationCodeStatusList.Select(i => i.Payload);
        var meterTypeStatusList = self.ToggleFilterVM.MeterUnitTypeStatusList.Select(i => i.Payload);
        var actStatusList = self.ToggleFilterVM.ActiveStatusList.Select(i => i.Payload);
        var ispCommTypeStatusList = self.ToggleFilterVM.IspCommTypeStatusList.Select(i => i.Payload);
        var rmUnitUserStatusList = self.ToggleFilterVM.RemoteUnitWorkerStatusList.Select(i => i.Payload);
        var rmUnitTypeStatusList = self.ToggleFilterVM.RemoteUnitTypeStatusList.Select(i => i.Payload);
        var installStatusList = self.ToggleFilterVM.InstallStatusList.Select(i => i.Payload);
        var installHoldReasonStatusList = self.ToggleFilterVM.InstallHoldRemarkStatusList.Select(i => i.Payload);
        // The as cast yields null when the current filter item is a different filter type. In that
        // case FilterRmInstallInfo is null and IsPriorityWorkFirst falls back to false.
        var queryFilterItem = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByInstallStatusDetailDtoViewModel;
        var filterRmInstallInfo = queryFilterItem is null
                                    ? null
                                    : queryFilterItem.ToDtoType();

        return new()
        {
            ProjectId = self.SelectedProjectId,
            ProjectCompanyMapId = self.SelectedProjectCompanyMapId,
            ProjectStatusList = projectStatusList,
            CompanyStatusList = companyStatusList,
            JoJungStatusList = joJungStatusList,
            MeterTypeStatusList = meterTypeStatusList,
            ActiveStatusList = actStatusList,
            IspCommTypeStatusList = ispCommTypeStatusList,
            RmUnitUserStatusList = rmUnitUserStatusList,
            RmUnitTypeStatusList = rmUnitTypeStatusList,
            InstallStatusList = installStatusList,
            InstallHoldReasonStatusList = installHoldReasonStatusList,
            FilterRmInstallInfo = filterRmInstallInfo,
            IsPriorityWorkFirst = queryFilterItem?.IsPriorityWork ?? false,

        };
    }

    /// <summary>
    /// Copies the completion status response field by field with no transformation. Only
    /// ContractCnt becomes ContractCount and FinalRcvCnt becomes FinalRcvRateCount.
    /// </summary>
    public static CompletionManagementStatusDtoViewModel ToQuarelixBasicType(this PellaRen.CompletionMngPerProjectResponseDTO self)
    {
        return new()
        {
            // 파워통신 완료현황 시리즈
            CommChargeChangeStatusSeries = self.CommChargeChangeStatusSeries,

            ProjectBeforeRmCount = self.ProjectBeforeRmCount,
            ProjectBeforeRmCommCharge = self.ProjectBeforeRmCommCharge,
            ProjectAfterRmCount = self.ProjectAfterRmCount,
            ProjectAfterRmCommCharge = self.ProjectAfterRmCommCharge,

            // 검침 완료현황 시리즈
            CommStatusSeries = self.CommStatusSeries,

            ContractCount = self.ContractCnt,
            TargetRcvCnt = self.TargetRcvCnt,
            TargetRcvRate = self.TargetRcvRate,
            FinalRcvRateCount = self.FinalRcvCnt,
            FinalRcvRate = self.FinalRcvRate,
            UnnecessaryRmCount = self.UnnecessaryRmCount,

        };
    }

    /// <summary>
    /// Mirror of the conversion above: the same twelve fields go back under their DTO names, so
    /// converting one way and then back keeps every mapped value.
    /// </summary>
    public static CompletionMngPerProjectResponseDTO ToDtoType(this CompletionManagementStatusDtoViewModel self)
    {
        return new()
        {
            // 파워통신 완료현황 시리즈
            CommChargeChangeStatusSeries = self.CommChargeChangeStatusSeries,

            ProjectBeforeRmCount = self.ProjectBeforeRmCount,
            ProjectBeforeRmCommCharge = self.ProjectBeforeRmCommCharge,
            ProjectAfterRmCount = self.ProjectAfterRmCount,
            ProjectAfterRmCommCharge = self.ProjectAfterRmCommCharge,

            // 검침 완료현황 시리즈 
            CommStatusSeries = self.CommStatusSeries,

            ContractCnt = self.ContractCount,
            TargetRcvCnt = self.TargetRcvCnt,
            TargetRcvRate = self.TargetRcvRate,
            FinalRcvCnt = self.FinalRcvRateCount,
            FinalRcvRate = self.FinalRcvRate,
            UnnecessaryRmCount = self.UnnecessaryRmCount,

        };
    }

    /// <summary>
    /// Builds the per-project install summary from the nested project, the contract count and the
    /// build status overview. Both HisProject and BuildStatusOverviewInfo must be non-null, or an
    /// ArgumentNullException is thrown before any mapping.
    /// </summary>
    public static InstallStatusSummaryByProjectDtoViewModel ToQuarelixBasicType(this PellaRen.ProjectInstallSummaryResponseDTO self)
    {
        if (self.HisProject is null || self.BuildStatusOverviewInfo is null)
        {
            throw new ArgumentNullException("HisProject or BuildStatusOverviewInfo is NULL");
        }

        var projInfo = self.HisProject?.ToQuarelixBasicType();
        var buldStatInfo = self.BuildStatusOverviewInfo?.ToQuarelixBasicType();

        return new()
        {
            ProjectInfo = projInfo,
            ContractCount = self.ContractCnt,
            BuildStatusInfo = buldStatInfo,
        };
    }

    /// <summary>
    /// Per project-company variant of the summary above. It also carries RmUnitCnt as
    /// RemoteUnitCount and requires HisProjectCompanyMap and BuildStatusOverviewInfo to be present.
    /// </summary>
    public static InstallStatusSummaryByProjectCompanyDtoViewModel ToQuarelixBasicType(this PellaRen.ProjectCompanyInstallSummaryResponseDTO self)
    {
        if (self.HisProjectCompanyMap is null || self.BuildStatusOverviewInfo is null)
        {
            throw new ArgumentNullException("HisProjectCompanyMap or BuildStatusOverviewInfo is NULL");
        }

        var projCompayInfo = self.HisProjectCompanyMap?.ToQuarelixBasicType();
        var buldStatInfo = self.BuildStatusOverviewInfo?.ToQuarelixBasicType();

        return new()
        {
            ProjectCompayInfo = projCompayInfo,
            ContractCount = self.ContractCnt,
            RemoteUnitCount = self.RmUnitCnt,
            BuildStatusInfo = buldStatInfo,
        };
    }

    /// <summary>
    /// Same validation and row mapping as the install status detail conversion, but with no toggle
    /// filter data attached. It returns null when validation fails.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this PellaRen.ProjectSuyonggaMngPerSuyonggaResponseDTO self)
    {
        if (IsValidGetResponseBaseDTO<PellaRen.TargetInfo>(self) == false)
        {
            return null;
        }
        var suyonggaTotalInfoDtos = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));
        return new(
            self.FilteredResultCount,
            self.TotalPageCount,
            self.PageIndex,
            suyonggaTotalInfoDtos
        );
    }

    /// <summary>
    /// Builds the per-row request from the register management query parameters. It throws on a
    /// null argument, and throws when AsCancelRegistered is set, so it only serves the
    /// registered-rows query.
    /// </summary>
    public static ProjectSuyonggaMngPerSuyonggaRequestDTO ToBySuyonggaDtoType(this SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        if (self.AsCancelRegistered)
        {
            throw new ArgumentException($"{nameof(self.AsCancelRegistered)}");
        }

        FilterSectionInfo? filterSectionInfo = null;
        FilterSuyonggaInfo? filterSuyonggaInfo = null;
        FilterMeterUnitInfo? filterMeterUnitInfo = null;
        FilterRmUnitInfo? filterRmUnitInfo = null;

        // BySuyongga picks QueryFilterBySuyonggaVM and leaves the remote unit filter null.
        // Otherwise QueryFilterByProjectVM supplies all four sections, including the remote unit
        // filter.
        if (self.BySuyongga)
        {
            filterSectionInfo = ToFilterDistrictAndBlockDtoType(self.QueryFilterBySuyonggaVM);
            filterSuyonggaInfo = ToFilterSuyonggaDtoType(self.QueryFilterBySuyonggaVM);
            filterMeterUnitInfo = ToFilterMeterUnitDtoType(self.QueryFilterBySuyonggaVM);
        }
        else
        {
            filterSectionInfo = ToFilterDistrictAndBlockDtoType(self.QueryFilterByProjectVM);
            filterSuyonggaInfo = ToFilterSuyonggaDtoType(self.QueryFilterByProjectVM);
            filterMeterUnitInfo = ToFilterMeterUnitDtoType(self.QueryFilterByProjectVM);
            filterRmUnitInfo = ToFilterRemoteUnitDtoType(self.QueryFilterByProjectVM);
        }

        // The selected search range is passed through unchanged as SuyonggaProjectSearchOption.
        // Any filter section that was not built stays null in the request.
        return new()
        {
            FilterSectionInfo = filterSectionInfo,
            FilterSuyonggaInfo = filterSuyonggaInfo,
            FilterMeterUnitInfo = filterMeterUnitInfo,
            FilterRmUnitInfo = filterRmUnitInfo,

            SuyonggaProjectSearchOption = self.SearchTargetSuyonggaRange,
        };
    }
}
