/*
 * Converts the communication-status-analysis screen's view models to and from request and response
 * DTOs. The two ToCancelDtoType methods read the active query filter, the search box and the
 * toggle filters of a by-day or by-hour parameter view model and build a daily or hourly request
 * DTO. The ToQuarelixBasicType overloads go the other way. List responses become a paginated
 * result whose AttachedData carries the rebuilt toggle-filter lists and statistics, and graph and
 * trend responses become grid or period view models. The daily and hourly paths are line-for-line
 * parallel, so an edit to one has a twin in the other.
 */
using System;
using System.Linq;
using PellaRen;
using System.Data;
using System.Data.Common;

using EldaVio;
using DorleZo;

using FenteTro;

using LanvoRix;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds the daily request from the by-day parameter view model. A null self throws
        /// ArgumentNullException; every other reference below is dereferenced without a check.
        /// </summary>
        public static CommunicationStatusAnalysisDailyRequestDTO ToCancelDtoType(this CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));
            // The as-cast yields null when the current filter item is a different type, and the
            // next line would then throw NullReferenceException, so the active filter must be a
            // QueryFilterByCommunicationStatusAnalyzeDtoViewModel.
            var queryFilterVm = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByCommunicationStatusAnalyzeDtoViewModel;
            var miniViewSuyonggaSearchVm = queryFilterVm.MiniViewSuyonggaSearchVM;

            var searchValue = miniViewSuyonggaSearchVm.SearchKeyword;
            // SelectedSuyonggaSearchTypeItem is read without a null check, so a search type must
            // be selected before this is called.
            if (miniViewSuyonggaSearchVm.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType == SuyonggaSearchType.METER_SERIAL_NO)
            {
                // Meter serial number searches drop hyphens, e.g. "12-345-6" becomes "123456"; the
                // null-conditional leaves a null keyword null instead of throwing.
                searchValue = searchValue?.Replace("-", "");
            }

            // CityCd stays null when no SiGunGu is selected, while the search type is copied as
            // is.
            var filterSuyonggaSearch = new FilterSuyonggaSearch
            {
                SuyonggaSearchType = miniViewSuyonggaSearchVm.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType,
                SearchValue = searchValue,
                CityCd = miniViewSuyonggaSearchVm.SelectedSiGunGu?.MstCode
            };


            // Each toggle list is mapped back to the Payload objects it wraps. Select is deferred,
            // so these lists are evaluated only when the DTO's lists are enumerated, against the
            // toggle filter's state at that time.
            return new CommunicationStatusAnalysisDailyRequestDTO
            {
                TargetFilterType = self.TargetFilter,
                TargetIdList = self.TargetIdList,
                CommunicationAbnormalType = queryFilterVm.SelectedCommunicationAbnormalType,
                FilterSuyonggaSearch = filterSuyonggaSearch,
                FilterRmUnitSearch = new FilterRmUnitSearch
                {
                    RemoteUnitUniqueIdType = queryFilterVm.SelectedRemoteUnitUniqueIdType,
                    RmText = queryFilterVm.RmText
                },
                IsRecovery = queryFilterVm.IsRecovery,
                JoJungCodeList = self.ToggleFilterVM.JoJungCodeList.Select(i => i.Payload),
                MeterTypeList = self.ToggleFilterVM.MeterTypeList.Select(i => i.Payload),
                CompanyList = self.ToggleFilterVM.CompanyList.Select(i => i.Payload),
                CommTypeList = self.ToggleFilterVM.CommTypeList.Select(i => i.Payload),
                AbnormalContinuousList = self.ToggleFilterVM.AbnormalContinuousList.Select(i => i.Payload)
            };
        }

        /// <summary>
        /// CommunicationStatusAnalysisDailyResponseDTO을 DorleZo.PaginationQueryResultItemViewModel으로 변환.
        /// SuyonggaTotalInfoDtoViewModel는 VM으로도 사용됨.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this CommunicationStatusAnalysisDailyResponseDTO self)
        {
            // Each filter entry is wrapped with itself as payload, which is what ToCancelDtoType
            // later recovers through Payload. Name, checked state, marking and Cnt1 come from the
            // entry; the other arguments are fixed constants.
            var jojungCodeList = self.JoJungCodeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var meterTypeList = self.MeterTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var companyList = self.CompanyList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            // Communication types take their label from the display-name attribute of the CommType
            // value cast from ItemId, not from ItemName.
            var commTypeList = self.CommTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((CommType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            // Abnormal-continuous entries are always created unchecked, whatever IsChecked the
            // response carries.
            var abnormalContinuousList = self.AbnormalContinuousList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((AbnormalContinuousStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i, true, i.IsMarking, false, 0, i.Cnt1));
            // This view model holds the filter lists and statistics and travels with the page as
            // AttachedData rather than as a separate return value.
            var result = new CommunicationStatusAnalysisOverallDtoViewModel(null)
            {
                JoJungCodeList = jojungCodeList,
                MeterTypeList = meterTypeList,
                CompanyList = companyList,
                CommTypeList = commTypeList,
                AbnormalContinuousList = abnormalContinuousList,
                CommunicationStatistics = self.CommunicationStatistics
            };

            // Each row goes through its own ToQuarelixBasicType overload; the projection is
            // deferred until the page's items are enumerated.
            var returnSuyonggaTotalInfoDtoViewModelEnumerable =
                self.DataList.Select(i => i.ToQuarelixBasicType());
            // Arguments in order: filtered result count, total page count, current page index and
            // the converted rows.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(
                self.FilteredResultCount,
                self.TotalPageCount,
                self.PageIndex,
                returnSuyonggaTotalInfoDtoViewModelEnumerable
            )
            {
                AttachedData = result
            };
        }


        /// <summary>
        /// Wraps the daily graph rows in the by-day grid view model; rows are converted lazily
        /// through their own overload.
        /// </summary>
        public static CommunicationStatusAnalysisGridViewByDayDtoViewModel ToQuarelixBasicType(this CommunicationStatusAnalysisDailyGraphResponseDTO self)
        {
            return new CommunicationStatusAnalysisGridViewByDayDtoViewModel(null)
            {
                CommunicationHistoryTotalDtoVM = self.DataList.Select(i => i.ToQuarelixBasicType())
            };
        }

        /// <summary>
        /// Hourly counterpart of the daily request builder, with the same null check, cast
        /// requirement, hyphen stripping and payload mapping, producing an hourly request DTO.
        /// </summary>
        public static CommunicationStatusAnalysisHourlyRequestDTO ToCancelDtoType(this CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));
            // As in the daily path, a current filter item of another type makes this null and the
            // next line throws.
            var queryFilterVm = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByCommunicationStatusAnalyzeDtoViewModel;
            var miniViewSuyonggaSearchVm = queryFilterVm.MiniViewSuyonggaSearchVM;

            var searchValue = miniViewSuyonggaSearchVm.SearchKeyword;
            // A search type must be selected here too, since it is dereferenced without a check.
            if (miniViewSuyonggaSearchVm.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType == SuyonggaSearchType.METER_SERIAL_NO)
            {
                // Same hyphen stripping for meter serial numbers; null keywords pass through
                // unchanged.
                searchValue = searchValue?.Replace("-", "");
            }

            var filterSuyonggaSearch = new FilterSuyonggaSearch
            {
                SuyonggaSearchType = miniViewSuyonggaSearchVm.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType,
                SearchValue = searchValue,
                CityCd = miniViewSuyonggaSearchVm.SelectedSiGunGu?.MstCode
            };

            // Same properties as the daily request, only assigned in a different order; the toggle
            // lists are again deferred projections of Payload.
            return new CommunicationStatusAnalysisHourlyRequestDTO
            {
                TargetFilterType = self.TargetFilter,
                TargetIdList = self.TargetIdList,
                CommunicationAbnormalType = queryFilterVm.SelectedCommunicationAbnormalType,
                FilterSuyonggaSearch = filterSuyonggaSearch,
                IsRecovery = queryFilterVm.IsRecovery,
                FilterRmUnitSearch = new FilterRmUnitSearch
                {
                    RemoteUnitUniqueIdType = queryFilterVm.SelectedRemoteUnitUniqueIdType,
                    RmText = queryFilterVm.RmText
                },
                JoJungCodeList = self.ToggleFilterVM.JoJungCodeList.Select(i => i.Payload),
                MeterTypeList = self.ToggleFilterVM.MeterTypeList.Select(i => i.Payload),
                CompanyList = self.ToggleFilterVM.CompanyList.Select(i => i.Payload),
                CommTypeList = self.ToggleFilterVM.CommTypeList.Select(i => i.Payload),
                AbnormalContinuousList = self.ToggleFilterVM.AbnormalContinuousList.Select(i => i.Payload)
            };
        }
        /// <summary>
        /// CommunicationStatusAnalysisHourlyResponseDTO을 DorleZo.PaginationQueryResultItemViewModel으로 변환.
        /// SuyonggaTotalInfoDtoViewModel는 VM으로도 사용됨.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this CommunicationStatusAnalysisHourlyResponseDTO self)
        {
            // Same wrapping as the daily response, so payloads stay the original FilterStatusInfo
            // entries for the next request.
            var jojungCodeList = self.JoJungCodeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var meterTypeList = self.MeterTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var companyList = self.CompanyList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            // Labels come from the CommType display name of ItemId, as in the daily path.
            var commTypeList = self.CommTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((CommType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            // These entries also start unchecked regardless of the response.
            var abnormalContinuousList = self.AbnormalContinuousList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((AbnormalContinuousStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i, true, i.IsMarking, false, 0, i.Cnt1));
            var result = new CommunicationStatusAnalysisOverallDtoViewModel(null)
            {
                JoJungCodeList = jojungCodeList,
                MeterTypeList = meterTypeList,
                CompanyList = companyList,
                CommTypeList = commTypeList,
                AbnormalContinuousList = abnormalContinuousList,
                CommunicationStatistics = self.CommunicationStatistics
            };

            // Rows are converted lazily through their own overload, exactly as in the daily
            // version.
            var returnSuyonggaTotalInfoDtoViewModelEnumerable =
                self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(
                self.FilteredResultCount,
                self.TotalPageCount,
                self.PageIndex,
                returnSuyonggaTotalInfoDtoViewModelEnumerable
            )
            {
                AttachedData = result
            };
        }


        /// <summary>
        /// Hourly counterpart of the graph conversion, wrapping the rows in the by-hour grid view
        /// model.
        /// </summary>
        public static CommunicationStatusAnalysisGridViewByHourDtoViewModel ToQuarelixBasicType(this CommunicationStatusAnalysisHourlyGraphResponseDTO self)
        {
            return new CommunicationStatusAnalysisGridViewByHourDtoViewModel(null)
            {
                CommunicationHistoryTotalDtoVM = self.DataList.Select(i => i.ToQuarelixBasicType())
            };
        }

        /// <summary>
        /// Each row conversion receives the response's TrendType, which is also copied onto the
        /// view model. ToList runs all the row conversions immediately, unlike the deferred grid
        /// conversions above.
        /// </summary>
        public static AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel ToQuarelixBasicType(this CommunicationStatusAnalysisTrendByIspCommTypeResponseDTO self)
        {
            return new AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel(null)
            {
                CommunicationStatusPeriodRowData = self.DataList.Select(c => c.ToQuarelixBasicType(self.TrendType)).ToList(),
                TrendType = self.TrendType
            };
        }

        /// <summary>
        /// Company counterpart of the ISP and comm-type trend conversion, passing the same
        /// TrendType to every row and materializing the rows with ToList.
        /// </summary>
        public static AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel ToQuarelixBasicType(this CommunicationStatusAnalysisTrendByCompanyResponseDTO self)
        {
            return new AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel(null)
            {
                CommunicationStatusPeriodRowData = self.DataList.Select(c => c.ToQuarelixBasicType(self.TrendType)).ToList(),
                TrendType = self.TrendType
            };
        }
    }
}
