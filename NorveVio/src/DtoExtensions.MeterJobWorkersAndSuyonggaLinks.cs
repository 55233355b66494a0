/*
 * Converts between screen view models and service DTOs for meter jobs, worker targets, replacement
 * uploads and customer-link history. The request builders read the selected project, company and
 * query-filter state from a view model and assemble a request DTO. The response converters project
 * each DataList item through a per-item conversion overload and wrap the result with the
 * response's paging counts. Most projections use deferred LINQ `Select`, so item conversion runs
 * when the caller enumerates the result, not when the method returns. Several response converters
 * return null when `IsValidGetResponseBaseDTO` rejects the response, so callers must check for
 * null.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;


namespace NorveVio
{   
    #region ============== 역변환 ============
    public static partial class DtoExtensions
    {
           
        /// <summary>
        /// Unlike the history and upload converters below, this does not call
        /// `IsValidGetResponseBaseDTO`, so it never returns null. It maps every DataList item, with
        /// none filtered out.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobListForDeRegistResponseDTO self)
        {            
            var personalItemInfos = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, personalItemInfos);
        }

        /// <summary>
        /// VM -> DTO 변환 메서드
        /// </summary>
        /// <param name="self">변환할 VM 객체</param>
        /// <returns>변환된 DTO 객체</returns>        
        public static MeterJobListForDeRegistRequestDTO ToByMeterUnitDtoType(this MeterUnitWorkRegisterManagementQueryParameterDtoViewModel self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));            

            // `filterRmUnitInfo` is never assigned below, so the request always carries null for
            // that filter.
            FilterSectionInfo? filterSectionInfo = null;
            FilterSuyonggaInfo? filterSuyonggaInfo = null;
            FilterMeterUnitInfo? filterMeterUnitInfo = null;
            FilterRmUnitInfo? filterRmUnitInfo = null;

            // All three filter sections are built from the same cancel-query filter view model, so
            // a change to that view model affects each section.
            filterSectionInfo = ToFilterDistrictAndBlockDtoType(self.QueryFilterByCancelVM);
            filterSuyonggaInfo = ToFilterSuyonggaDtoType(self.QueryFilterByCancelVM);            
            filterMeterUnitInfo = ToFilterMeterUnitDtoType(self.QueryFilterByCancelVM);            

            // This is a deferred projection, so worker ids are read from the selected list when
            // the DTO's `WorkerIdList` is enumerated, not at this point.
            var workerIds = self.QueryFilterByCancelVM.SelectedMeterUnitWorkerList.Select(c => c.UserSeqId);
            // One entry is added for each of the three job types, whether or not it is selected;
            // unselected types are still sent, with `IsChecked` false.
            var filterList = new List<FilterStatusInfo>();
            filterList.Add(new FilterStatusInfo()
            {
                ItemType = ItemType.Enum,
                ItemId = (int)MeterJobType.신설,
                IsChecked = self.QueryFilterByCancelVM.IsWorkTypeMeterUnitNewInstallSelected
            });

            filterList.Add(new FilterStatusInfo()
            {
                ItemType = ItemType.Enum,
                ItemId = (int)MeterJobType.유효교체,
                IsChecked = self.QueryFilterByCancelVM.IsWorkTypeMeterUnitChangeSelected
            });
            filterList.Add(new FilterStatusInfo()
            {
                ItemType = ItemType.Enum,
                ItemId = (int)MeterJobType.폐전,
                IsChecked = self.QueryFilterByCancelVM.IsWorkTypeMeterUnitCloseSelected
            });
            // The search option is fixed to 사업대상 for this request, while status and the date range
            // come straight from the filter view model.
            return new MeterJobListForDeRegistRequestDTO()
            {
                FilterSectionInfo = filterSectionInfo,
                FilterSuyonggaInfo = filterSuyonggaInfo,
                FilterMeterUnitInfo = filterMeterUnitInfo,
                FilterRmUnitInfo = filterRmUnitInfo,    
                ProjectId = self.SelectedProjcetID,
                ProjectCompanyMapId = self.SelectedProjectCompanyMapId,                                
                SuyonggaProjectSearchOption = SuyonggaProjectSearchOption.사업대상,
                MeterStatus = self.QueryFilterByCancelVM.SelectedMeterStatus,
                FromDateTime = self.QueryFilterByCancelVM.WorkStartDate,
                ToDateTime = self.QueryFilterByCancelVM.WorkEndDate,
                JobTypeFilterList = filterList,
                WorkerIdList = workerIds
            };
        }

        /// <summary>
        /// VM -> DTO 변환 메서드
        /// </summary>
        /// <param name="self">변환할 VM 객체</param>
        /// <returns>변환된 DTO 객체</returns>        
        public static MeterJobWorkerCopySetRequestDTO ToByMeterUnitWorkerDtoType(this MeterUnitWorkManTargetManagementOverallViewModel self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            // Only the 작업자간대상관리 menu builds a target-management request; every other menu type
            // falls through to the reset request below.
            if (self.SelectedMenuType == MenuType.계량기작업자간대상관리_작업자간대상관리)
            {
                return new MeterJobWorkerCopySetRequestDTO()
                {
                    MeterWorkerMngType = MeterWorkerMngType.작업자간_대상관리,
                    ProjectId = self.SelectedProjectId,
                    ProjectCompanyMapId = self.SelectedProjectCompanyMapId,
                    TargetMngTypeBetweenWorkers = self.MeterUnitWorkManTargetManagementVM.MeterUnitWorkManTargetManagementDtoVM.TargetManagementType,
                    OriMeterWorkerType = self.MeterUnitWorkManTargetManagementVM.MeterUnitWorkManTargetManagementDtoVM.SelectedBaseMeterWorkerType,
                    OriMeterWorkerId = self.MeterUnitWorkManTargetManagementVM.MeterUnitWorkManTargetManagementDtoVM.SelectedDisplayMeterJobWorkerStatusInfos.WorkerInfo?.UserSeqId ?? 0,
                    TgtMeterWorkerType = self.MeterUnitWorkManTargetManagementVM.MeterUnitWorkManTargetManagementDtoVM.SelectedTargetMeterWorkerType,
                    DataList = self.MeterUnitWorkManTargetManagementVM.MeterUnitWorkManTargetManagementDtoVM.DisplayTargetMeterJobWorkerStatusInfos.Where(c => c.IsChecked).Select(c => c.UserSeqId ?? 0)
                };
            }
            else
            {
                // The reset request sets no target-management type and no original worker fields,
                // so those members keep their DTO defaults.
                return new MeterJobWorkerCopySetRequestDTO()
                {
                    MeterWorkerMngType = MeterWorkerMngType.작업자간_대상초기화,
                    ProjectId = self.SelectedProjectId,
                    ProjectCompanyMapId = self.SelectedProjectCompanyMapId,
                    TgtMeterWorkerType = self.MeterUnitWorkManTargetRefreshVM.MeterUnitWorkManTargetRefreshDtoVM.SelectedTargetMeterWorkerType,
                    DataList = self.MeterUnitWorkManTargetRefreshVM.MeterUnitWorkManTargetRefreshDtoVM.DisplayTargetMeterJobWorkerStatusInfos.Where(c => c.IsChecked).Select(c => c.UserSeqId ?? 0)
                };
            }
        }

        /// <summary>
        /// VM -> DTO 변환 메서드
        /// </summary>
        /// <param name="self">변환할 VM 객체</param>
        /// <returns>변환된 DTO 객체</returns>        
        public static MeterJobStatusPerWorkersListRequestDTO ToCancelDtoType(this MeterUnitWorkersStatusQueryParameterDtoViewModel self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));            


            // The current filter item must be a `QueryFilterByMeterUnitWorkersStatusDtoViewModel`.
            // If it is not, the `as` cast yields null and the property reads below throw.
            var queryFitler = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitWorkersStatusDtoViewModel;
            // Groups are matched by their display NAME attribute rather than by enum value.
            // `First()` further down throws `InvalidOperationException` if no item belongs to the
            // 수용가 group.
            var jobManagerQueryFilter = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

            // This keeps the selected worker's nullable id as is. Its value decides both
            // `WorkerId` and `MeterWorkerType` in the request.
            int? workerId = queryFitler.SelectedDisplayTargetMeterJobWorkerStatusInfos.UserSeqId is not null ? queryFitler.SelectedDisplayTargetMeterJobWorkerStatusInfos.UserSeqId : null;
            
            return new MeterJobStatusPerWorkersListRequestDTO()
            {
                FilterSuyonggaInfo = ToFilterSuyonggaDtoType(jobManagerQueryFilter.First()),
                ProjectId = queryFitler.SelectedTargetProject.Payload.ProjectId,
                ProjectCompanyMapId = queryFitler.SelectedCompany.Payload.ProjectCompanyMapId,
                WorkerId = workerId ?? 0,
                MeterWorkerType = workerId is -1 ? MeterWorkerType.미지정작업자 : workerId is 0 ? MeterWorkerType.공동작업자 : MeterWorkerType.현장작업자,
                ReqDateType = queryFitler.SelectedReqDateType,
                FromDateTime = queryFitler.StartDate,
                ToDateTime = queryFitler.EndDate.EndOfDay(),
                MeterStatus = queryFitler.SelectedMeterStatus,
                AuthorityInfo = queryFitler.SelectedMeterJobWorkerAuthority?.AuthorityId == 0 ? null : queryFitler.SelectedMeterJobWorkerAuthority
            };
        }
        
        /// <summary>
        /// This has the same shape as the de-registration list converter and likewise skips the
        /// validity check.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobStatusPerWorkersListResponseDTO self)
        {            
            var personalItemInfos = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, personalItemInfos);
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobGetHisCompletionImgListResponseDTO self)
        {
            // An invalid response gives null rather than an empty page.
            if (IsValidGetResponseBaseDTO(self) == false)
                return null;

            var personalItemInfos = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, personalItemInfos);
        }

        public static PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel> ToQuarelixBasicType(this ChangeJobReqListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
                return null;

            // The result starts as an empty sequence, so the returned page never holds a null item
            // list, even when every row is filtered out.
            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> meterUnitHistory = Enumerable.Empty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>();

            // Rows that are null or have a blank `MeterMaintenanceKey` are dropped before
            // conversion. This query is deferred and re-runs on each enumeration: once for `Any()`
            // and again for whoever reads the page.
            var filteredItems = self.DataList.Where(i => i != null && string.IsNullOrWhiteSpace(i.MeterMaintenanceKey) == false);
            if (filteredItems.Any())
            {
                var temp = filteredItems.Select(i => ToQuarelixBasicType(i));
                if (temp.IsNullOrEmpty() == false)
                {
                    meterUnitHistory = temp;
                }
            }
            return new PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, meterUnitHistory);
        }

        /// <summary>
        /// The upload result combines the per-row upload outcomes, the old and new verification
        /// results, and the change history filtered the same way as the change-request list above.
        /// </summary>
        public static MeterInstallChangeManagementByBatchUploadResultDtoViewModel ToQuarelixBasicType(this MeterRepaceListUploadListSetResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
                return null;

            // If `MeterUnitChangeUploadRowInfo` is null, the row result list stays null. In
            // contrast, the history list below falls back to an empty sequence.
            var uploadRowResultList = self.MeterUnitChangeUploadRowInfo?.Select(i => ToQuarelixBasicType(i));

            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> meterUnitHistory = Enumerable.Empty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>();

            var filteredItems = self.DataList.Where(i => i != null && string.IsNullOrWhiteSpace(i.MeterMaintenanceKey) == false);
            if (filteredItems.Any())
            {
                var temp = filteredItems.Select(i => ToQuarelixBasicType(i));
                if (temp.IsNullOrEmpty() == false)
                {
                    meterUnitHistory = temp;
                }
            }
            return new MeterInstallChangeManagementByBatchUploadResultDtoViewModel()
            {
                ChangeUploadKey = self.ChangeUploadKey,
                MeterUnitChangeUploadRowResultList = uploadRowResultList,
                OldVerificationResult = self.OldVerificationResult?.ToQuarelixBasicType(),
                NewVerificationResult = self.NewVerificationResult?.ToQuarelixBasicType(),
                MeterUnitChangeHistoryList = meterUnitHistory
            };
        }
        
        /// <summary>
        /// This maps each upload-history item one to one, with no filtering, after the validity
        /// check.
        /// </summary>
        public static PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel> ToQuarelixBasicType(this MeterRepaceListUploadHisListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
                return null;

            var infos = self.DataList.Select(i => ToQuarelixBasicType(i));
            return new PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, infos);
        }

        /// <summary>
        /// No validity check is made here. Each of the three link lists is converted independently
        /// and assigned to the matching view-model property: temp, real and today.
        /// </summary>
        public static SuyonggaLinkListDtoViewModel ToQuarelixBasicType(this SuyonggaLinkListResponseDTO self)
        {
            var lastList = self.TempSuyonggaLinkList.Select(i => ToQuarelixBasicType(i));
            var responseList = self.RealSuyonggaLinkList.Select(i => ToQuarelixBasicType(i));

            var todayList = self.TodaySuyonggaLinkList.Select(i => ToQuarelixBasicType(i));
            return new SuyonggaLinkListDtoViewModel()
            {               
                TempSuyonggaLinkList = lastList,
                RealSuyonggaLinkList = responseList,
                TodaySuyonggaLinkList = todayList
            };
        }

        /// <summary>
        /// After the validity check, each history item is converted one to one and wrapped with the
        /// response's paging counts.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel> ToQuarelixBasicType(this HisSuyonggaLinkListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
                return null;

            var personalItemInfos = self.DataList.Select(i => ToQuarelixBasicType(i));
            return new PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, personalItemInfos);
        }        

        public static SuyonggaReRegistHisListRequestDTO ToDtoType(this SiteInfoReRegistHistoryQueryParameterDtoViewModel self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));           
           

            // The current filter item must be a
            // `QueryFilterBySiteInfoReRegistHistoryDtoViewModel`, or the property reads in the
            // initializer below throw on null.
            var siteInfoReRegistHistoryFilter = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterBySiteInfoReRegistHistoryDtoViewModel;
            // The customer and meter filter groups are each located by display name. `First()`
            // throws if either group has no item in `QueryFilterItems`.
            var siteInfoFilter = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            var meterInfoFilter = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
           
            return new SuyonggaReRegistHisListRequestDTO()
            {
                FromDateTime = siteInfoReRegistHistoryFilter.StartDate,
                ToDateTime = siteInfoReRegistHistoryFilter.EndDate.EndOfDay(),
                RegisterName = siteInfoReRegistHistoryFilter.RegistUserName,
                DataOutStatus = siteInfoReRegistHistoryFilter.ExportStatusSelected,
                ApprovalStatus = siteInfoReRegistHistoryFilter.GrantSelected,
                FilterSuyonggaInfo = ToFilterSuyonggaDtoType(siteInfoFilter.First()),
                FilterMeterUnitInfo = ToFilterMeterUnitDtoType(meterInfoFilter.First())
            };
        }
    }
    #endregion
}
