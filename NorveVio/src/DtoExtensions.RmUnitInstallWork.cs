/*
 * Converts service responses about project targets, install progress, remote-unit communication
 * tests and remote-unit replacement uploads into view models, and builds two request DTOs from one
 * query-parameter view model. Most list responses follow one path: IsValidGetResponseBaseDTO
 * decides whether to map at all (null is returned when it fails), then DataList is projected with
 * the matching ToQuarelixBasic conversion and wrapped with the filtered count, page count and page
 * index. The two request builders share an input type and split on AsCancelRegistered, so a caller
 * picks ToByProjectDtoType or ToCancelDtoType by that flag.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;

#endregion

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Maps a paged per-project target response; each TargetInfo item becomes a
    /// SuyonggaTotalInfoDtoViewModel.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(
        this ProjectSuyonggaMngPerProjectResponseDTO self)
    {
        // A response that fails the shared check yields null rather than an empty page, so callers
        // must handle null.
        if (!IsValidGetResponseBaseDTO<TargetInfo>(self))
        {
            return null;
        }

        // Select is deferred: items are converted when the sequence is enumerated, not at this
        // line.
        var result = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount,
            self.TotalPageCount, self.PageIndex, result);
    }

    /// <summary>
    /// Builds the per-project request; it rejects input flagged AsCancelRegistered, which belongs
    /// to ToCancelDtoType instead.
    /// </summary>
    public static ProjectSuyonggaMngPerProjectRequestDTO
        ToByProjectDtoType(this SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel self)
    {
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // The exception message is the property name only.
        if (self.AsCancelRegistered)
        {
            throw new ArgumentException(nameof(self.AsCancelRegistered));
        }

        FilterSectionInfo filterSectionInfo = null;
        FilterSuyonggaInfo filterSuyonggaInfo = null;
        FilterMeterUnitInfo filterMeterUnitInfo = null;
        FilterRmUnitInfo filterRmUnitInfo = null;

        // BySuyongga chooses which filter view model supplies the section, target and meter
        // filters; the remote-unit filter is filled only from the project filter in the else
        // branch and stays null here.
        if (self.BySuyongga)
        {
            filterSectionInfo = self.QueryFilterBySuyonggaVM.ToFilterDistrictAndBlockDtoType();
            filterSuyonggaInfo = self.QueryFilterBySuyonggaVM.ToFilterSuyonggaDtoType();
            filterMeterUnitInfo = self.QueryFilterBySuyonggaVM.ToFilterMeterUnitDtoType();
        }
        else
        {
            filterSectionInfo = self.QueryFilterByProjectVM.ToFilterDistrictAndBlockDtoType();
            filterSuyonggaInfo = self.QueryFilterByProjectVM.ToFilterSuyonggaDtoType();
            filterMeterUnitInfo = self.QueryFilterByProjectVM.ToFilterMeterUnitDtoType();
            filterRmUnitInfo = self.QueryFilterByProjectVM.ToFilterRemoteUnitDtoType();
        }

        // Unlike ToCancelDtoType, this request carries no project or project-company-map id and
        // always uses the same fixed search option.
        return new ProjectSuyonggaMngPerProjectRequestDTO
        {
            FilterSectionInfo = filterSectionInfo,
            FilterSuyonggaInfo = filterSuyonggaInfo,
            FilterMeterUnitInfo = filterMeterUnitInfo,
            FilterRmUnitInfo = filterRmUnitInfo,
            SuyonggaProjectSearchOption = SuyonggaProjectSearchOption.사업대상
        };
    }

    /// <summary>
    /// Same paging conversion as the per-project response, applied to the cancel-management
    /// response.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(
        this ProjectSuyonggaMngCancelMngResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<TargetInfo>(self))
        {
            return null;
        }

        var result = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount,
            self.TotalPageCount, self.PageIndex, result);
    }

    /// <summary>
    /// Builds the cancel-management request and accepts only input flagged AsCancelRegistered.
    /// </summary>
    public static ProjectSuyonggaMngCancelMngRequestDTO
        ToCancelDtoType(this SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel self)
    {
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        if (!self.AsCancelRegistered)
        {
            throw new ArgumentException(nameof(self.AsCancelRegistered));
        }

        FilterSectionInfo filterSectionInfo = null;
        FilterSuyonggaInfo filterSuyonggaInfo = null;
        FilterMeterUnitInfo filterMeterUnitInfo = null;
        FilterRmUnitInfo filterRmUnitInfo = null;

        // Filters always come from QueryFilterByCancelVM, and filterRmUnitInfo is never assigned,
        // so the request always sends a null remote-unit filter.
        filterSectionInfo = self.QueryFilterByCancelVM.ToFilterDistrictAndBlockDtoType();
        filterSuyonggaInfo = self.QueryFilterByCancelVM.ToFilterSuyonggaDtoType();
        filterMeterUnitInfo = self.QueryFilterByCancelVM.ToFilterMeterUnitDtoType();

        // The selected project and project-company-map ids are passed through unchanged.
        return new ProjectSuyonggaMngCancelMngRequestDTO
        {
            ProjectId = self.SelectedProjectId,
            ProjectCompanyMapId = self.SelectedProjectCompanyMapId,
            FilterSectionInfo = filterSectionInfo,
            FilterSuyonggaInfo = filterSuyonggaInfo,
            FilterMeterUnitInfo = filterMeterUnitInfo,
            FilterRmUnitInfo = filterRmUnitInfo
        };
    }

    /// <summary>
    /// Converts an Excel upload result into counts plus converted success, fail, checked,
    /// failed-check and duplicate lists.
    /// </summary>
    public static SuyonggaUploadResultInfoDtoViewModel ToQuarelixBasicType(
        this ProjectSuyonggaMngExcelUploadSetResponseDTO self)
    {
        // The return value of this check is not used; the mapping below runs either way.
        IsValidSetResponseBaseDTO<TargetInfo>(self);

        // SuccessList and FailList fall back to an empty collection when null, so those two
        // projections yield empty sequences; the three check lists are projected as given.
        return new SuyonggaUploadResultInfoDtoViewModel
        {
            SuccessCount = self.SuccessCount,
            FailCount = self.FailCount,
            SuccessList = (self.SuccessList ?? []).Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()),
            FailList = (self.FailList ?? []).Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()),
            CheckSuccessCount = self.CheckOkSuyCount,
            CheckFailCount = self.CheckFailSuyCount,
            CheckDuplicateCount = self.DupSuyCount,
            CheckSuccessSuyonggaInfoList = self.CheckOkSuyList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()),
            CheckFailSuyonggaUploadInfoList = self.CheckFailSuyList.Select(i => i.ToQuarelixBasicType()),
            CheckDuplicateSuyonggaUploadInfoList = self.DupSuyList.Select(i => i.ToQuarelixBasicType())
        };
    }

    /// <summary>
    /// Maps the GIS dashboard response, validated against InstallProgressTraceInfo.
    /// </summary>
    public static WorkProgressGisBoardDtoViewModel ToQuarelixBasicType(
        this CompanyInstallProgressGisDashboardResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<InstallProgressTraceInfo>(self))
        {
            return null;
        }

        // The three lists are assigned as references, without conversion or copying.
        return new WorkProgressGisBoardDtoViewModel
        {
            IspCommTypeList = self.IspCommTypeList,
            InstallProgressTrend = self.InstallProgressTrendList,
            InstallProgressTraceInfo = self.DataList
        };
    }

    /// <summary>
    /// Maps the install-progress trend response into project, company, contact and statistic
    /// fields.
    /// </summary>
    public static WorkProgressTrendDtoViewModel ToQuarelixBasicType(
        this CompanyInstallProgressTrendResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<InstallProgressTrend>(self))
        {
            return null;
        }

        // When HisProject is null, the name becomes an empty string and both dates become
        // DateTime.UnixEpoch; otherwise StartDt and CompleteDueDt are parsed with the yyyyMMdd
        // pattern (four-digit year, then two-digit month and day) and .Value is read from the
        // result. A null HisProjectCompanyMap gives an empty CommunicationPlan and null manager
        // names and contacts, while a null ConsCompanyInfo gives an empty CompanyName.
        return new WorkProgressTrendDtoViewModel
        {
            ProjectName = self.HisProject == null ? "" : self.HisProject?.ProjectName,
            ContractDate = self.HisProject == null
                ? DateTime.UnixEpoch
                : self.HisProject.StartDt.TryParseExtractWithFormat("yyyyMMdd").Value,
            DueDate = self.HisProject == null
                ? DateTime.UnixEpoch
                : self.HisProject.CompleteDueDt.TryParseExtractWithFormat("yyyyMMdd").Value,
            CompanyName = self.ConsCompanyInfo == null ? "" : self.ConsCompanyInfo?.CompanyName,
            CommunicationPlan = self.HisProjectCompanyMap == null ? "" : self.HisProjectCompanyMap.ContractInfo,
            SalesManager = new PersonInChargeViewModel
            {
                Name = self.HisProjectCompanyMap?.SalesMngName,
                Contact = self.HisProjectCompanyMap?.SalesMngTelNo
            },
            OnSiteManager = new PersonInChargeViewModel
            {
                Name = self.HisProjectCompanyMap?.FieldMngName,
                Contact = self.HisProjectCompanyMap?.FieldMngTelNo
            },
            ContractCount = self.ContractCnt,
            InstallCount = self.InstalledCnt,
            OperationCount = self.OperationCnt,
            StackedInstallCount = self.StackedInstallCnt,
            StackedHeadCount = self.StackedHeadCnt,
            StackedHeadInputCount = self.StackedHeadInputCnt,
            AvgInstallCount = self.AvgInstallCnt,
            MaxInstallDate = self.MaxInstallDt,
            MaxInstallCount = self.MaxInstallCnt,
            MinInstallDate = self.MinInstallDt,
            MinInstallCount = self.MinInstallCnt,
            AvgHeadCount = self.AvgHeadCnt,
            MaxHeadDate = self.MaxHeadDt,
            MaxHeadCount = self.MaxHeadCnt,
            MinHeadDate = self.MinHeadDt,
            MinHeadCount = self.MinHeadCnt,
            IspCommTypeList = self.IspCommTypeList,
            InstallProgressTrend = self.DataList
        };
    }

    /// <summary>
    /// Maps a communication test response; unlike the other conversions, a null response throws
    /// instead of returning null.
    /// </summary>
    public static RemoteUnitCommTestResultByParseResultInfoDtoViewModel ToQuarelixBasicType(
        this RmUnitCommTestResponseDTO self)
    {
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // ToList runs the conversions immediately; a null source list stays null instead of
        // becoming empty.
        List<RemoteUnitInstallCommTestResultInfoDtoViewModel> remoteUnitInstallCommTestResultInfoList =
            self.RmUnitInstallCommTestResultList?.Select(i => i.ToQuarelixBasicType()).ToList();

        // The detail object is converted only when present, otherwise it stays null.
        return new RemoteUnitCommTestResultByParseResultInfoDtoViewModel
        {
            ParseResult = self.ParseResult,
            TestDate = self.TestDt,
            CommTestResultMeter = self.CommTestResultMeter,
            CommTestResultVerify = self.CommTestResultVerify,
            CommTestResultRcv = self.CommTestResultRcv,
            RmUnitTestResultDetail = self.RmUnitTestResultDetail?.ToQuarelixBasicType(),
            RmUnitInstallCommTestResultList = remoteUnitInstallCommTestResultInfoList
        };
    }

    /// <summary>
    /// Maps the completion-image list, validated against HisSuyonggaImgOutExtension, into target
    /// view models.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(
        this CompletionMngGetHisCompletionImgListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<HisSuyonggaImgOutExtension>(self))
        {
            return null;
        }

        var result = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount,
            self.TotalPageCount, self.PageIndex, result);
    }

    /// <summary>
    /// Maps the change-install request history and skips entries that cannot be identified.
    /// </summary>
    public static PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel> ToQuarelixBasicType(
        this ChangeInstallReqListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<HisRmMaintenanceExtension>(self))
        {
            return null;
        }

        // Starts as an empty sequence so the page never carries a null list when nothing
        // qualifies.
        IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> result = Enumerable.Empty<HistoryByRmUnitMaintenanceDtoViewModel>();

        // Drops null items and items with a blank RmMaintenanceKey; for example, three items where
        // one is null and one has key "  " leave one item to convert.
        IEnumerable<HisRmMaintenanceExtension> validItems = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.RmMaintenanceKey));

        // Any() enumerates the filter once, and the filter runs again whenever the returned result
        // is enumerated.
        if (validItems.Any())
        {
            IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> preResult = validItems.Select(i => i.ToQuarelixBasicType());
            if (!preResult.IsNullOrEmpty())
            {
                result = preResult;
            }
        }

        return new PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>(self.FilteredResultCount,
            self.TotalPageCount, self.PageIndex, result);
    }

    /// <summary>
    /// Maps a replacement-list upload result, validated against HisRmMaintenance, into upload rows,
    /// old and new verification results and the change history.
    /// </summary>
    public static InstallChangeManagementByBatchUploadResultDtoViewModel ToQuarelixBasicType(
        this RepaceListUploadListSetResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<HisRmMaintenance>(self))
        {
            return null;
        }

        // A null RmUnitChangeUploadRowInfo leaves the upload rows null rather than empty.
        var upload = self.RmUnitChangeUploadRowInfo?.Select(i => i.ToQuarelixBasicType());

        IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> result = Enumerable.Empty<HistoryByRmUnitMaintenanceDtoViewModel>();

        // Uses the same null and blank-key filter as the change-install history conversion, with
        // an empty sequence when nothing qualifies.
        IEnumerable<HisRmMaintenance> validItems = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.RmMaintenanceKey));

        if (validItems.Any())
        {
            IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> preResult = validItems.Select(i => i.ToQuarelixBasicType());
            if (!preResult.IsNullOrEmpty())
            {
                result = preResult;
            }
        }

        // Each verification result is converted only when present and is otherwise left null.
        return new InstallChangeManagementByBatchUploadResultDtoViewModel
        {
            ChangeUploadKey = self.ChangeUploadKey,
            RemoteUnitChangeUploadRowResultList = upload,
            OldVerificationResult = self.OldVerificationResult?.ToQuarelixBasicType(),
            NewVerificationResult = self.NewVerificationResult?.ToQuarelixBasicType(),
            RemoteUnitChangeHistoryList = result
        };
    }

    /// <summary>
    /// Maps the upload history list; each RmUnitChangeUploadInfoExtension becomes a
    /// RemoteUnitChangeUploadInfoDtoViewModel.
    /// </summary>
    public static PaginationQueryResultItemViewModel<RemoteUnitChangeUploadInfoDtoViewModel> ToQuarelixBasicType(
        this RepaceListUploadHisListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<RmUnitChangeUploadInfoExtension>(self))
        {
            return null;
        }

        var result = self.DataList.Select(i => i.ToQuarelixBasicType());

        return new PaginationQueryResultItemViewModel<RemoteUnitChangeUploadInfoDtoViewModel>(
            self.FilteredResultCount,
            self.TotalPageCount, self.PageIndex, result);
    }

    /// <summary>
    /// Maps the prohibit list with the same TargetInfo paging conversion as the per-project and
    /// cancel responses.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(
        this SuyonggaRmProhibitListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO<TargetInfo>(self))
        {
            return null;
        }

        var result = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount,
            self.TotalPageCount, self.PageIndex, result);
    }
}
