/*
 * Extension methods that convert between view models and request/response DTOs for meter-job
 * freezing history, reports, register management and worker status. Query-parameter view models
 * become request DTOs, taking filter groups from their filter view models and toggle lists as raw
 * payloads. Paged responses become PaginationQueryResultItemViewModel instances whose rows go
 * through ToQuarelixBasicSuyonggaTotalInfoType. The freezing-history list response also carries
 * its filter lists back to the UI as attached data. The methods keep no shared state, so they can
 * be called in any order.
 */
using LanvoRix;
using DorleZo;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using NorveVio;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Maps a paged freezing-history response to a pagination view model. The six filter-status
        /// lists are wrapped as selectable items and attached through AttachedData, so the UI gets
        /// both the page rows and the current filter state from one response. The rows and the
        /// filter lists are built with deferred Select, so each item is created when the sequence
        /// is enumerated.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
           ToQuarelixBasicType(this MeterJobFreezingHisListResponseDTO self)
        {
            var me = new MeterUnitWorkFrozenHistoryDtoViewModel();
            // Every list uses the same constructor arguments: name, checked flag and the original
            // item as payload, the constants true, false and 0, and Cnt1 as the count. Only the
            // source list differs from line to line.
            me.UpJongStatusList = self.UpJongStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            me.BoforeMeterTypeStatusList = self.BoforeMeterTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            me.AfterMeterTypeStatusList = self.AfterMeterTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            me.BuildTypeList = self.BuildTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            me.FrozenBurstReasonList = self.FrozenBurstReasonList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            me.LaggingTypeList = self.LaggingTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));

            // Page counts and index are passed through unchanged. Each row goes through the same
            // SuyonggaTotalInfo conversion that the other paged responses below use.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)))
            {
                AttachedData = me
            };
        }

        /// <summary>
        /// Builds the freezing-history request from the query view model. Date range, request type,
        /// registering user and worker come from the current filter item. Customer, meter and
        /// charging filters are found by matching filter groups by display name.
        /// </summary>
        public static MeterJobFreezingHisListRequestDTO ToDtoType(this MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel self)
        {
            _ = self ?? throw new ArgumentNullException(nameof(self));

            // The as-cast gives null if the current filter item is some other type, and reading
            // its members in the initializer would then throw.
            var oFilterVM = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitWorkResultHistoryDtoViewModel;

            // Groups are compared by their NAME display attribute rather than by enum value. A
            // group whose display name is the same as the target's is treated as a match.
            var requestorTypeFilterItem = self.QueryFilterVM.QueryFilterItems.Where((i) => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_WORKTYPE_DATE_AND_WORKER.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            var meterUnitFilterItem = self.QueryFilterVM.QueryFilterItems.Where((i) => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            var customerFilterItem = self.QueryFilterVM.QueryFilterItems.Where((i) => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

            // Each First() call throws if no filter item carried the matching prompt text, so the
            // meter and customer groups must both be present in QueryFilterItems.
            return new MeterJobFreezingHisListRequestDTO()
            {
                TargetFilterType = self.TargetFilter,

                FilterSuyonggaInfo = customerFilterItem.First().ToFilterSuyonggaDtoType(),
                FilterMeterUnitInfo = meterUnitFilterItem.First().ToFilterMeterUnitDtoType(),
                FilterChargingInfo = customerFilterItem.First().ToFilterChargingInfoDtoType(),


                TargetIdList = self.TargetIdList,

                ReqDateType = oFilterVM.SelectedReqDateType,
                FromDateTime = oFilterVM.StartDate,
                ToDateTime = oFilterVM.EndDate.EndOfDay(),

                ReqUser = oFilterVM.RegistUser,
                Worker = oFilterVM.Worker,

                UpJongStatusList = self.ToggleFilterVM.UpJongStatusList.Select(i => i.Payload),
                BoforeMeterTypeStatusList = self.ToggleFilterVM.BoforeMeterTypeStatusList.Select(i => i.Payload),
                AfterMeterTypeStatusList = self.ToggleFilterVM.AfterMeterTypeStatusList.Select(i => i.Payload),
                BuildTypeList = self.ToggleFilterVM.BuildTypeList.Select(i => i.Payload),
                FrozenBurstReasonList = self.ToggleFilterVM.FrozenBurstReasonList.Select(i => i.Payload),
                LaggingTypeList = self.ToggleFilterVM.LaggingTypeList.Select(i => i.Payload),
            };
        }

        /// <summary>
        /// Converts each of the four report lists with the ToQuarelixBasicType overload for its
        /// element type. The lists stay deferred sequences.
        /// </summary>
        public static MeterUnitFrozenHisReportDtoViewModel ToQuarelixBasicType(this MeterJobFreezingHisReportResponseDTO self)
        {
            return new MeterUnitFrozenHisReportDtoViewModel()
            {
                DataList = self.DataList.Select(c => ToQuarelixBasicType(c)),
                DivisionDataList = self.DivisionDataList.Select(c => ToQuarelixBasicType(c)),

                BeforeYearList = self.BeforeYearList.Select(c => ToQuarelixBasicType(c)),
                CurrentYearList = self.CurrentYearList.Select(c => ToQuarelixBasicType(c)),
            };
        }

        /// <summary>
        /// Builds the per-customer register query. It is rejected outright while AsCancelRegistered
        /// is true, and a null value there passes because the check compares with true.
        /// </summary>
        public static MeterJobListBySuyonggaRequestDTO ToBySuyonggaDtoType(this MeterUnitWorkRegisterManagementQueryParameterDtoViewModel self)
        {
            _ = self ?? throw new ArgumentNullException(nameof(self));
            if (self.AsCancelRegistered == true) throw new ArgumentException(nameof(self.AsCancelRegistered));

            FilterSectionInfo? filterSectionInfo = null;
            FilterSuyonggaInfo? filterSuyonggaInfo = null;
            FilterMeterUnitInfo? filterMeterInfo = null;
            // Nothing in this method assigns this variable, so the request always goes out with
            // FilterRmUnitInfo set to null.
            FilterRmUnitInfo? filterTransmissionDeviceInfo = null;

                filterSectionInfo = self.QueryFilterBySuyonggaVM.ToFilterDistrictAndBlockDtoType();


            filterSuyonggaInfo = self.QueryFilterBySuyonggaVM.ToFilterSuyonggaDtoType();
            filterMeterInfo = self.QueryFilterBySuyonggaVM.ToFilterMeterUnitDtoType();

            // Unlike the per-project request, this one also carries the project id and the flag
            // for searching customers outside the target project.
            return new MeterJobListBySuyonggaRequestDTO()
            {
                FilterSectionInfo = filterSectionInfo,
                FilterSuyonggaInfo = filterSuyonggaInfo,
                FilterMeterUnitInfo = filterMeterInfo,
                FilterRmUnitInfo = filterTransmissionDeviceInfo,
                IsSlectedProjectCompanyOther = self.SearchTargetProjectNoTargetSuyongga,
                ProjectId = self.SelectedProjcetID,
            };
        }

        /// <summary>
        /// Builds the per-project register query with the same cancel guard as the per-customer
        /// version. Here the section, customer, meter and remote-unit filters are all taken from
        /// QueryFilterByProjectVM.
        /// </summary>
        public static ProjectSuyonggaMngPerProjectRequestDTO ToByProjectDtoType(this MeterUnitWorkRegisterManagementQueryParameterDtoViewModel self)
        {
            _ = self ?? throw new ArgumentNullException(nameof(self));
            if (self.AsCancelRegistered == true) throw new ArgumentException(nameof(self.AsCancelRegistered));

            FilterSectionInfo? filterSectionInfo = null;
            FilterSuyonggaInfo? filterSuyonggaInfo = null;
            FilterMeterUnitInfo? filterMeterInfo = null;
            FilterRmUnitInfo? filterTransmissionDeviceInfo = null;

            filterSectionInfo = self.QueryFilterByProjectVM.ToFilterDistrictAndBlockDtoType();
            filterSuyonggaInfo = self.QueryFilterByProjectVM.ToFilterSuyonggaDtoType();
            filterMeterInfo = self.QueryFilterByProjectVM.ToFilterMeterUnitDtoType();

            filterTransmissionDeviceInfo = self.QueryFilterByProjectVM.ToFilterRemoteUnitDtoType();
            // These two fields are set after the conversion, so they always end up holding the
            // view model's meter-failure toggle and duration. Whatever the conversion left in them
            // is replaced. A null result from ToFilterRemoteUnitDtoType would throw here.
            filterTransmissionDeviceInfo.IsMeterFail = self.QueryFilterByProjectVM.IsUseMeterUnitGumchimFail;
            filterTransmissionDeviceInfo.MeterFailWeek = self.QueryFilterByProjectVM.SelectedMeterUnitGumchimFailDuration;

            return new ProjectSuyonggaMngPerProjectRequestDTO()
            {
                FilterSectionInfo = filterSectionInfo,
                FilterSuyonggaInfo = filterSuyonggaInfo,
                FilterMeterUnitInfo = filterMeterInfo,
                FilterRmUnitInfo = filterTransmissionDeviceInfo,
            };
        }

        /// <summary>
        /// Same paging mapping as the freezing-history list, but with no attached filter data.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
           ToQuarelixBasicType(this MeterJobListBySuyonggaResponseDTO self)
        {
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)));
        }
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
        ToQuarelixBasicType(this MeterJobListByProjectResponseDTO self)
        {
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)));
        }

        /// <summary>
        /// Maps an Excel upload result. The validation call runs before any field is read.
        /// </summary>
        public static SuyonggaUploadResultInfoDtoViewModel ToQuarelixBasicType(this MeterJobListExcelUploadSetResponseDTO self)
        {
            IsValidSetResponseBaseDTO(self);

            return new SuyonggaUploadResultInfoDtoViewModel()
            {
                SuccessCount = self.SuccessCount,
                FailCount = self.FailCount,

                SuccessList = (self.SuccessList ?? []).Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)),
                FailList = (self.FailList ?? []).Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)),

                CheckSuccessCount = self.CheckOkSuyCount,
                CheckFailCount = self.CheckFailSuyCount,
                CheckDuplicateCount = self.DupSuyCount,

                CheckSuccessSuyonggaInfoList = self.CheckOkSuyList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)),
                CheckFailSuyonggaUploadInfoList = self.CheckFailSuyList.Select(i => ToQuarelixBasicType(i)),
                CheckDuplicateSuyonggaUploadInfoList = self.DupSuyList.Select(i => ToQuarelixBasicType(i)),
            };
        }

        /// <summary>
        /// Copies the per-company status rows into a new ObservableCollection, so later changes to
        /// that collection do not touch the DTO's list. The per-project info is assigned as is.
        /// </summary>
        public static MeterUnitWorkerRegistMngStatusDtoViewModel
              ToQuarelixBasicType(this MeterJobRegistMngStatusResponseDTO self)
        {
            return new MeterUnitWorkerRegistMngStatusDtoViewModel()
            {
                MeterJobStatusInfoPerCompanies = new ObservableCollection<MeterJobStatusInfoPerCompany>(self.DataList),
                MeterJobStatusInfoPerProjectInfo = self.MeterJobStatusInfoPerProject,
            };
        }

        /// <summary>
        /// Assigns the authority, worker and public/private status lists directly, without copying
        /// or converting their elements.
        /// </summary>
        public static MeterUnitWorkerManRegistStatusDtoViewModel
          ToQuarelixBasicType(this MeterJobWorkersRegistStatusResponseDTO self)
        {
            return new MeterUnitWorkerManRegistStatusDtoViewModel()
            {
                AuthorityInfos = self.AuthorityInfoList,

                MeterJobWorkerStatusInfos = self.DataList,
                PublicMeterJobStatusList = self.PublicMeterJobStatusList,
                PrivateMeterJobStatusList = self.PrivateMeterJobStatusList,
            };
        }
    }
}
