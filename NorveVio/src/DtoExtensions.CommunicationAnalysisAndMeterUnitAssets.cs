/*
 * Converts between service request and response DTOs and the view models of the communication
 * status analysis and meter unit asset screens, as C# extension members grouped by receiver type.
 * Query-parameter view models become request DTOs by reading the current query filter item and
 * picking filter items by group. Response DTOs become view models or
 * PaginationQueryResultItemViewModel instances carrying the filtered count, page count and page
 * index. The meter job, remaining durability and GIS dashboard conversions return null when
 * IsValidGetResponseBaseDTO reports the response invalid. The three request builders on
 * MeterUnitResistAndExportViewModel share its model, meter type and caliber selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;
using PellaRen;
using PellaRen.Model.NoneDB;
using DorleZo;

namespace NorveVio;

public static partial class DtoExtensions
{
    extension(CommunicationStatusAnalysisTrendByProjectCompanyResponseDTO self)
    {
        // Keeps the raw DataList and also a per-item converted list, so the view model holds both
        // shapes of the same rows.
        public AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel ToQuarelixBasicType()
        {
            return new AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel()
            {
                CommunicationTrendByProjectCompany = self.DataList,
                CommTrendByProjectCompanyVMList = self.DataList.Select(c => c.ToQuarelixBasicType()).ToList()
            };
        }
    }

    extension(CommunicationStatusAnalysisTrendByProjectCompanyGraphResponseDTO self)
    {
        // Each history row is converted with the response's CompleteDateTime, so every row is
        // built against the same completion time. Both trend sequences are copied into lists with
        // ToList.
        public AnalysisByCommunicationStatusPeriodGridDtoViewModel ToQuarelixBasicType()
        {
            return new AnalysisByCommunicationStatusPeriodGridDtoViewModel()
            {
                ProjectId = self.ProjectId,
                ProjectName = self.ProjectName,
                CompanyName = self.CompanyName,
                CompleteDateTime = self.CompleteDateTime,
                CompleteCount = self.CompleteCount,
                CommunicationStatisticsByComplete = self.CommunicationStatisticsByComplete,
                CommunicationStatisticsByOperation = self.CommunicationStatisticsByOperation,
                CommunicationHistoryTotalDtoVM = self.DataList.Select(c => c.ToQuarelixBasicType(self.CompleteDateTime)).ToList(),
                TrendData = self.CommunicationTrendData.ToList(),
                CompleteTrendData = self.CommunicationTrendDataByComplete.ToList()
            };
        }
    }

    extension(AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel self)
    {
        // Builds the request from the current filter item plus one filter item from each of four
        // groups. Only self is null-checked; QueryFilterVM and its members are dereferenced
        // directly.
        public CommunicationStatusAnalysisSuyonggaRequestDTO ToCancelDtoType()
        {
            ArgumentNullException.ThrowIfNull(self);

            // The current filter item must be a
            // QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel. For any other type
            // the as-cast yields null, and reading StartDate below throws NullReferenceException.
            var CommuFilter = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel;

            // Groups are matched by comparing the NAME display attribute strings of the enum
            // values, not the enum values themselves. Any two groups with the same display name
            // would therefore select each other's items.
            var CommuFilterVM = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));

            var SectionFilterVM = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME) == QueryFilterGroupType.구간정보.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));

            var MeterUnitFilterVM = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));

            var RmUnitFilterVM = self.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME) == QueryFilterGroupType.원격단말기.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));

            // Each of the four Where sequences must contain at least one item, or First throws
            // InvalidOperationException. When a group has several items, only the first is sent.
            CommunicationStatusAnalysisSuyonggaRequestDTO self1 = new()
            {
                FilterSuyonggaInfo = CommuFilterVM.First().ToFilterSuyonggaDtoType(),
                FilterSectionInfo = SectionFilterVM.First().ToFilterDistrictAndBlockDtoType(),
                FilterMeterUnitInfo = MeterUnitFilterVM.First().ToFilterMeterUnitDtoType(),
                FilterRmUnitInfo = RmUnitFilterVM.First().ToFilterRemoteUnitDtoType(),
                TargetFilterType = self.TargetFilter,
                TargetIdList = self.TargetIdList,
                FromDateTime = CommuFilter.StartDate,
                ToDateTime = CommuFilter.EndDate.EndOfDay(),
                IsUseFilterRcvRate = CommuFilter.IsUseReceiveRateFilter,
                FilterRcvRate = CommuFilter.ReceiveRateFilterValue,
                FilterRcvOverUnderType = CommuFilter.SelectedReceiveRateCompareMode,
                IsUseFilterGumchimRate = CommuFilter.IsUseGumchimRateFilter,
                FilterGumchimRate = CommuFilter.GumchimRateFilterValue,
                FilterGumchimOverUnderType = CommuFilter.SelectedGumchimRateCompareMode,
                IsUseFilterCommRate = CommuFilter.IsUseCommRateFilter,
                FilterCommRate = CommuFilter.CommRateFilterValue,
                FilterCommOverUnderType = CommuFilter.SelectedCommRateCompareMode
            };
            return self1;
        }
    }

    extension(CommunicationStatusAnalysisSuyonggaResponseDTO self)
    {
        public PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType()
        {
            // The explicit lambda parameter type fixes the element type, and with it the
            // ToQuarelixBasicType extension used. The Select is lazy, so items are converted only
            // when the pagination model enumerates them.
            var itemList = self.DataList.Select((CommunicationStatusAnalysisBySuyongga i) => i.ToQuarelixBasicType());

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount,
                                                                                         self.TotalPageCount,
                                                                                         self.PageIndex,
                                                                                         itemList);
        }
    }

    extension(CommunicationConnectionTestReceiveLogResponseDTO self)
    {
        // Passes the receive log rows through unchanged, together with the send and receive counts
        // from the same response.
        public RemoteUnitReceiveLogQueryDtoViewModel ToQuarelixBasicType()
        {
            return new RemoteUnitReceiveLogQueryDtoViewModel()
            {
                CommTestReceiveLogData = self.DataList,
                SendCount = self.SendCount,
                ReceiveCount = self.ReceiveCount
            };
        }
    }
    

    extension(CommunicationDataAnalysisResponseDTO self)
    {
        // Orders the rows by BaseDateTime ascending. OrderBy is stable, so rows with equal times
        // keep their response order. The sort runs lazily on enumeration.
        public OriginalCommunicationAnalysisDtoViewModel ToQuarelixBasicType()
        {
            return new OriginalCommunicationAnalysisDtoViewModel()
            {
                CommTestReceiveData = self.DataList.OrderBy(c => c.BaseDateTime)
            };
        }
    }

    extension(CommunicationDataVerificationUtilityResponseDTO self)
    {
        // GetValueOrDefault turns a null meter or verify result into its type's default.
        // CommTestResultRcv is assigned without conversion.
        public OriginalCommunicationVerificationUtilDtoViewModel ToQuarelixBasicType()
        {
            return new OriginalCommunicationVerificationUtilDtoViewModel()
            {
                ParseResult = self.ParseResult,
                CommTestResultMeter = self.CommTestResultMeter.GetValueOrDefault(),
                CommTestResultRcv = self.CommTestResultRcv,
                CommTestResultVerify = self.CommTestResultVerify.GetValueOrDefault()
            };
        }
    }

    extension(MeterUnitResistInOutManagementQueryParameterDtoViewModel self)
    {
        // The current filter item must be a
        // QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel; otherwise the cast gives
        // null and the first property read throws.
        public MeterUnitAssetStatusListRequestDTO ToDtoType()
        {
            ArgumentNullException.ThrowIfNull(self);

            var statusInfo = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel;

            MeterUnitAssetStatusListRequestDTO self1 = new()
            {
                MeterUnitAssetType = statusInfo.SelectedMeterUnitAssetType,
                FromDateTime = statusInfo.StartDate,
                ToDateTime = statusInfo.EndDate.EndOfDay(),
                Note = statusInfo.Memo,
                RegistUser = statusInfo.RegistUser
            };
            return self1;
        }
    }

    extension(MeterUnitAssetStatusListResponseDTO self)
    {
        // Wraps each response filter list in SelectableItemViewModel entries that keep the source
        // FilterStatusInfo. The highlight comes from IsMarking and the shown value from Cnt1.
        // These lists travel in AttachedData beside the paged rows.
        public PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType()
        {
            var FilterTypeList = self.MeterTypeList.Select(i =>
                                                           new SelectableItemViewModel<FilterStatusInfo>(i.ItemName
                                                                                                       , i.IsChecked
                                                                                                       , i
                                                                                                       , isHighlighted: i.IsMarking
                                                                                                       , itemValue: i.Cnt1));

            var FilterModelList = self.ModelList.Select(i =>
                                                        new SelectableItemViewModel<FilterStatusInfo>(i.ItemName
                                                                                                    , i.IsChecked
                                                                                                    , i
                                                                                                    , isHighlighted: i.IsMarking
                                                                                                    , itemValue: i.Cnt1));

            var FilterCaliberList = self.MeterGuList.Select(i =>
                                                            new SelectableItemViewModel<FilterStatusInfo>(i.ItemName
                                                                                                        , i.IsChecked
                                                                                                        , i
                                                                                                        , isHighlighted: i.IsMarking
                                                                                                        , itemValue: i.Cnt1));

            // Unlike the other three lists, half-year entries always start unchecked whatever the
            // response says.
            var FilterHalfYearList = self.HalfYearList.Select(i =>
                                                              new SelectableItemViewModel<FilterStatusInfo>(i.ItemName
                                                                                                          , false
                                                                                                          , i
                                                                                                          , isHighlighted: i.IsMarking
                                                                                                          , itemValue: i.Cnt1));
            
            // Lazy, like the filter lists above; the projections run only when the view enumerates
            // them.
            var itemList = self.DataList.Select(i => i.ToQuarelixBasicType());

            // The attached model carries the filter lists and the overall meter unit count,
            // separately from the page's row items.
            var attachData = new MeterUnitResistInOutManagementDtoViewModel()
            {
                MeterTypeList = FilterTypeList,
                ModelList = FilterModelList,
                MeterGuList = FilterCaliberList,
                HalfYearList = FilterHalfYearList,
                TotalMeterUnitCount = self.TotalMeterUnitCnt
            };

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount
                                                                                       , self.TotalPageCount
                                                                                       , self.PageIndex
                                                                                       , itemList)
            {
                AttachedData = attachData
            };
        }
    }

    extension(MeterJobOverviewResponseDTO self)
    {
        // Returns null, not an empty page, when the response is invalid, so callers must check for
        // null.
        public PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel> ToQuarelixBasicType()
        {
            PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel> pagination = null;

            if (self.IsValidGetResponseBaseDTO() is false)
            {
                return pagination;
            }

            List<ProjectInfoByMeterUnitDtoViewModel> items = [];

            foreach (var dataItem in self.DataList)
            {
                var item = dataItem.ToQuarelixBasicType();

                // Rows whose conversion returns null are dropped, but FilteredResultCount still
                // comes from the response. For example, 10 data rows with 2 null conversions give
                // 8 items while the reported count is unchanged.
                if (item is not null)
                {
                    // The response-wide totals are copied onto every kept row, so each row carries
                    // the same three counts.
                    item.TotalMeterCnt = self.TotalMeterCnt;
                    item.TargetMeterCnt = self.TargetMeterCnt;
                    item.NoneTargetMeterCnt = self.NoneTargetMeterCnt;
                    items.Add(item);
                }
            }

            pagination = new PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel>(self.FilteredResultCount
                                                                                                    , self.TotalPageCount
                                                                                                    , self.PageIndex
                                                                                                    , items);
            return pagination;
        }
    }

    extension(MeterRemainingDurabilityResponseDTO self)
    {
        // Returns null on an invalid response. Unlike the meter job conversion, rows are not
        // filtered for null and are converted lazily.
        public PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel> ToQuarelixBasicType()
        {
            PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel> pagination = null;

            if (self.IsValidGetResponseBaseDTO() is false)
            {
                return pagination;
            }

            var itemList = self.DataList.Select(i => i.ToQuarelixBasicType());

            pagination = new PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel>(self.FilteredResultCount
                                                                                                            , self.TotalPageCount
                                                                                                            , self.PageIndex
                                                                                                            , itemList);
            return pagination;
        }
    }

    extension(MeterUnitResistAndExportViewModel self)
    {
        // Produces a set request holding exactly one new asset entry built from the current
        // selections. The model, meter type and caliber selections must be non-null.
        public MeterUnitRegistAndExportManagementSetRequestDTO ToDtoType()
        {
            ArgumentNullException.ThrowIfNull(self);

            var setRequestInfo = new MeterUnitRegistAndExportManagementSetRequestDTO();

            List<MeterUnitAssetInfo> MeterAssetInfoList = [];

            // Id 0 and a freshly generated UUID-based key mark the entry as new. RegistDt is the
            // registration date formatted as yyyyMMdd.
            var newItemInfo = new MeterUnitAssetInfo()
            {
                MeterUnitAssetId = 0,
                MeterUnitAssetKey = Util.CreateUniqueKeyOnUUID(),
                MeterUnitAssetType = self.MeterUnitAssetType,
                ModelId = self.SelectedMeterUnitModelInfo.ModelId,
                MeterType = self.SelectedCommonCodeByMeterUnitType.MstCode,
                MeterGuNo = self.SelectedMeterCaliberInfo.MeterCaliberNumber,
                RegistDt = self.RegistDate.ToString("yyyyMMdd"),
                HalfYear = self.MeterUnitAssetType == MeterUnitAssetType.반입 ? self.CovertHarfYear : self.SelectedMeterUnitExportHalfYearType.HalfYear,
                Cnt = self.Cnt,
                Note = self.ContentsVM.Contents
            };

            // The chained assignments give the register and last-update fields identical values.
            // The timestamp uses the local clock in yyyyMMddHHmmss form.
            newItemInfo.RegisterDt = newItemInfo.LastUpdateDt = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The user id is read from the application's communication service, while the sequence
            // id comes from the main view model's config. Both must be available at call time.
            newItemInfo.RegisterUser = newItemInfo.LastUpdateUser = App.Current.CommunicationService.UserID;
            newItemInfo.RegisterUserSeqId = newItemInfo.LastUpdateUserSeqId = self.MainVM.AppConfig.UserInfo.UserSeqId;

            MeterAssetInfoList.Add(newItemInfo);

            setRequestInfo.DataList = MeterAssetInfoList;
            setRequestInfo.SetType = SetType.UPDATE;

            return setRequestInfo;
        }

        // Requests the export half-year types for the selected model, meter type and caliber,
        // which are the same three keys as the set request.
        public MeterUnitExportHalfYearTypeRequestDTO ToDtoType1()
        {
            MeterUnitExportHalfYearTypeRequestDTO self1 = new()
            {
                ModelId = self.SelectedMeterUnitModelInfo.ModelId,
                MeterType = self.SelectedCommonCodeByMeterUnitType.MstCode,
                MeterGuNo = self.SelectedMeterCaliberInfo.MeterCaliberNumber
            };
            return self1;
        }
    }

    extension(MeterUnitExportHalfYearTypeResponseDTO self)
    {
        // Returns a fresh view model in which only MeterUnitExportHalfYearTypeList is filled, so
        // callers take that list rather than the whole object. Each entry copies only HalfYear,
        // and the projection is lazy.
        public MeterUnitResistAndExportViewModel ToQuarelixBasicType1()
        {
            MeterUnitResistAndExportViewModel self1 = new()
            {
                MeterUnitExportHalfYearTypeList = self.DataList.Select(i => new MeterUnitExportHalfYearType
                {
                    HalfYear = i.HalfYear
                })
            };
            return self1;
        }
    }

    extension(MeterUnitResistAndExportViewModel self)
    {
        // Adds the chosen export half year to the three selection keys.
        // SelectedMeterUnitExportHalfYearType must be non-null here.
        public MeterUnitExportPossibleRequestDTO ToDtoType2()
        {
            MeterUnitExportPossibleRequestDTO self1 = new()
            {
                ModelId = self.SelectedMeterUnitModelInfo.ModelId,
                MeterType = self.SelectedCommonCodeByMeterUnitType.MstCode,
                MeterGuNo = self.SelectedMeterCaliberInfo.MeterCaliberNumber,
                HalfYear = self.SelectedMeterUnitExportHalfYearType.HalfYear
            };
            return self1;
        }
    }

    extension(MeterUnitExportPossibleResponseDTO self)
    {
        // Only the three counts are set on the new view model; every other member keeps its
        // default.
        public MeterUnitResistAndExportViewModel ToQuarelixBasicType2()
        {
            MeterUnitResistAndExportViewModel self1 = new()
            {
                TotalRegistCnt = self.TotalRegistCnt,
                TotalExportCnt = self.TotalExportCnt,
                ExportPossibleCnt = self.ExportPossibleCnt
            };
            return self1;
        }
    }

    extension(MeterJobCompanyInstallProgressGisDashboardResponseDTO self)
    {
        // Returns null when the response is invalid. Otherwise both lists are passed through
        // without conversion.
        public MeterUnitWorkProgressGisBoardDtoViewModel ToQuarelixBasicType()
        {
            if (!self.IsValidGetResponseBaseDTO())
            {
                return null;
            }

            return new MeterUnitWorkProgressGisBoardDtoViewModel()
            {
                InstallProgressTrend = self.InstallProgressTrendList,
                InstallProgressTraceInfo = self.DataList,
            };
        }
    }
}
