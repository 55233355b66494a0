/*
 * Converts between the meter job result screens' view models and their request and response DTOs.
 * The history list query view model becomes a list request, and the list response becomes a
 * paginated result with a filter view model attached. A registered work result becomes a save
 * request. The detail response and the detail view model convert into each other. Collections are
 * mapped with LINQ Select, so each is projected only when enumerated, and null inputs for the
 * nested parts usually stay null.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System;
using System.Linq;

namespace NorveVio;

public static partial class DtoExtensions
{
    public static MeterJobResultHisListNewRequestDTO ToDtoType(this NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel self)
    {
        if (self is null) { throw new ArgumentNullException(nameof(self)); }

        // Expects the current filter item to be a
        // QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel. With any other type the as-cast
        // gives null, and reading StartDate below throws.
        QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel queryFilterByNewMeterUnitWorkResultHistoryDtoViewModel = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel;

        // The date range comes from the filter item, with the end date passed through EndOfDay.
        // The status lists are deferred projections of each toggle item's Payload, so they reflect
        // the toggle lists' contents when the request is enumerated, not when it is built.
        return new MeterJobResultHisListNewRequestDTO()
        {
            TargetFilterType          = self.TargetFilter,
            TargetIdList              = self.TargetIdList,
            FromDateTime              = queryFilterByNewMeterUnitWorkResultHistoryDtoViewModel.StartDate,
            ToDateTime                = queryFilterByNewMeterUnitWorkResultHistoryDtoViewModel.EndDate.EndOfDay(),
            SuyName                   = queryFilterByNewMeterUnitWorkResultHistoryDtoViewModel.SuyonggaName,

            MeterJobResultApplyRequestStatusList = self.ToggleFilterVM.MeterJobResultApplyRequestStatusList.Select(i => i.Payload),
            MeterJobApprovalStatusList           = self.ToggleFilterVM.MeterJobApprovalStatusList.Select(i => i.Payload),
            MeterJobConsCompanyStatusList        = self.ToggleFilterVM.MeterJobConsCompanyStatusList.Select(i => i.Payload),
            MeterJobProductionCompanyStatusList  = self.ToggleFilterVM.MeterJobProductionCompanyStatusList.Select(i => i.Payload),
            MeterJobMeterGuStatusList            = self.ToggleFilterVM.MeterJobMeterGuStatusList.Select(i => i.Payload),
        };
    }

    /// <summary>
    /// The rows go into the paginated result. The server's filter statuses are rebuilt as
    /// selectable items in a separate view model, carried in AttachedData.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobResultHisListNewResponseDTO self)
    {
        NewMeterUnitWorkResultHistoryDtoViewModel evm = new NewMeterUnitWorkResultHistoryDtoViewModel(null)
        {
            MeterJobResultApplyRequestStatusList = self.MeterJobResultApplyRequestStatusList.Select(i =>
            {
                // Unlike the other four lists, this label is read from the enum's display
                // attribute via ItemId rather than taken from ItemName.
                String DisplayAttrName                   = ((MeterJobResultApplyRequest)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);

                // The original FilterStatusInfo is kept as the payload. IsChecked sets the
                // selection, IsMarking the highlight, and Cnt1 the shown value.
                SelectableItemViewModel<FilterStatusInfo> result = new SelectableItemViewModel<FilterStatusInfo>(DisplayAttrName, i.IsChecked, i, isEnabled: true, isHighlighted: i.IsMarking, itemValue: i.Cnt1)
                {
                    DataColorType = (MeterJobResultApplyRequest)i.ItemId switch
                    {
                        MeterJobResultApplyRequest.반영요청_자료출력_미완료       => DataColorType.InActive   ,
                        MeterJobResultApplyRequest.반영요청_자료출력_완료    => DataColorType.MngRst_완료 ,
                        _                                            => DataColorType.Default
                    }
                };

                return result;
            }),

            MeterJobApprovalStatusList = self.MeterJobApprovalStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, isEnabled: true, isHighlighted: i.IsMarking, itemValue: i.Cnt1)),
            MeterJobConsCompanyStatusList = self.MeterJobConsCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, isEnabled: true, isHighlighted: i.IsMarking, itemValue: i.Cnt1)),
            MeterJobProductionCompanyStatusList = self.MeterJobProductionCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, isEnabled: true, isHighlighted: i.IsMarking, itemValue: i.Cnt1)),
            MeterJobMeterGuStatusList = self.MeterJobMeterGuStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, isEnabled: true, isHighlighted: i.IsMarking, itemValue: i.Cnt1)),
        };
        // Page counts and index are copied from the response. Each DataList entry is converted
        // lazily to a SuyonggaTotalInfoDtoViewModel.
        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()))
        {
            AttachedData = evm
        };
    }
    /// <summary>
    /// Nested parts that are null stay null in the request. Null entries in CommTestResult and
    /// ImgList are filtered out before conversion, so an empty or all-null list yields an empty
    /// sequence.
    /// </summary>
    public static MeterJobInfoSetRequestDTO ToDtoType(this RegisterMeterUnitWorkResultItemDtoViewModel self)
    {
        if (self is null) { throw new ArgumentNullException(nameof(self)); }

        MeterJobInfoSetRequestDTO result = new MeterJobInfoSetRequestDTO()
        {
            InstallMngSaveType = self.InstallMngSaveType,
            MeterSuyonggaMapKey = self.MeterSuyonggaMapKey,
            MeterUnitInstallInfo = self.MeterUnitInstallInfo?.ToDtoType(),
            CommTestResult = self.CommTestResult?.Where(i => i != null)?.Select(i => i.ToDtoType()),

            ImgList = self.ImgList?.Where(i => i != null)?.Select(i => i.ToDtoHisSuyonggaMaintenanceImgExtensionType()),
            AsReplyReasonCode = self.AsReplyReasonCode,
            AsReplyProcessCode = self.AsReplyProcessCode,
            TempSuyonggaInfo = self.TempSuyonggaInfo?.ToDtoType(),
            IsTempSuyongga = self.IsTempSuyongga
        };

        return result;
    }

    /// <summary>
    /// Counterpart of the ToDtoType below. Missing TargetInfo or ImgList leaves the matching view
    /// model property null, while the previous-month readings and install flags are copied
    /// unchanged.
    /// </summary>
    public static MeterUnitWorkResultHistoryDetailDtoViewModel ToQuarelixBasicType(this MeterJobInfoDetailResponseDTO self)
    {
        if (self is null) { throw new ArgumentNullException(nameof(self)); }

        MeterUnitWorkResultHistoryDetailDtoViewModel result = new MeterUnitWorkResultHistoryDetailDtoViewModel(null)
        {
            SuyonggaTotalInfo = self.TargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType(),
            AttatchedPhotoFileInfoList = self.ImgList?.Select(i => i.ToQuarelixBasicType()),

            BeforeMonthGumchimDt = self.BeforeMonthGumchimDt,
            BeforeMonthMeterValue = self.BeforeMonthMeterValue,
            BeforeMonthUsagedValue = self.BeforeMonthUsagedValue,
            IsCanInstallWithDisplayTypeMismatch = self.IsCanInstallWithDisplayTypeMismatch,
            IsCanInstallWithCommTestSkip = self.IsCanInstallWithCommTestSkip,
            IsCanInstallWithSerialNoMismatch = self.IsCanInstallWithSerialNoMismatch
        };

        return result;
    }

    /// <summary>
    /// TargetInfo is not rebuilt from the view model but taken from its OriginalTargetInfo. Images
    /// are converted with ToDtoHisSuyonggaMaintenanceImgType, a different converter from the one
    /// used for the save request.
    /// </summary>
    public static MeterJobInfoDetailResponseDTO ToDtoType(this MeterUnitWorkResultHistoryDetailDtoViewModel self)
    {
        if (self is null) { throw new ArgumentNullException(nameof(self)); }

        MeterJobInfoDetailResponseDTO result = new MeterJobInfoDetailResponseDTO()
        {
            TargetInfo                  = self.SuyonggaTotalInfo?.OriginalTargetInfo,
            ImgList                     = self.AttatchedPhotoFileInfoList?.Select(i => i.ToDtoHisSuyonggaMaintenanceImgType()),

            BeforeMonthGumchimDt               = self.BeforeMonthGumchimDt,
            BeforeMonthMeterValue              = self.BeforeMonthMeterValue,
            BeforeMonthUsagedValue             = self.BeforeMonthUsagedValue,
            IsCanInstallWithDisplayTypeMismatch = self.IsCanInstallWithDisplayTypeMismatch,
            IsCanInstallWithCommTestSkip        = self.IsCanInstallWithCommTestSkip,
            IsCanInstallWithSerialNoMismatch    = self.IsCanInstallWithSerialNoMismatch
        };

        return result;
    }
}
