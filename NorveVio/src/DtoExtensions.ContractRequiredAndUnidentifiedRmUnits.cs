/*
 * Converts between screen view models and the request and response DTOs for three remote-unit
 * asset queries: contract-required units, unidentified received data and excessive retransmission.
 * The ToCancelDtoType overloads build outgoing requests by taking the first query filter item of
 * each filter group, passing it to the class's ToFilter...DtoType helpers, and copying the Payload
 * of every toggle filter entry. The ToQuarelixBasicType overloads turn responses into view models,
 * usually wrapped in PaginationQueryResultItemViewModel with the server's paging counts. The
 * contract-required response converter also rebuilds the toggle filters as selectable items whose
 * payloads feed the next request.
 */
using System;
using System.Linq;
using LanvoRix;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Each of the five filter groups must have at least one item, or First throws
        /// InvalidOperationException; when a group has several items, only the first one is used.
        /// </summary>
        public static ContractRequiredRmUnitAssetManagementRequestDTO ToCancelDtoType(this ReContractRmUnitManagementQueryParameterDtoViewModel self)
        {
            if (self == null) { throw new ArgumentNullException(nameof(self)); }

            // Groups are matched by comparing display-name strings, not enum values, so any group
            // values sharing one display name would both match. The target name is recomputed for
            // every item.
            var queryFilterBaseDtoViewModelsForFilterSuyonggaInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.수용가.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFilterSectionInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.구간정보.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFilterMeterUnitInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.계량기.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFilterRmUnitInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.원격단말기.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFromDateTime = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.DATETIME_BEGIN_END.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));

            // The Select projections are deferred, so Payload values are read when the request's
            // lists are enumerated, not here. EndOfDay is applied only to the end date; the start
            // date is passed as given. The date-range group's First is evaluated twice, once for
            // each bound.
            var result = new ContractRequiredRmUnitAssetManagementRequestDTO()
            {
                FilterSuyonggaInfo = ToFilterSuyonggaDtoType(queryFilterBaseDtoViewModelsForFilterSuyonggaInfo.First()),
                FilterSectionInfo = ToFilterDistrictAndBlockDtoType(queryFilterBaseDtoViewModelsForFilterSectionInfo.First()),
                FilterMeterUnitInfo = ToFilterMeterUnitDtoType(queryFilterBaseDtoViewModelsForFilterMeterUnitInfo.First()),
                FilterRmUnitInfo = ToFilterRemoteUnitDtoType(queryFilterBaseDtoViewModelsForFilterRmUnitInfo.First()),
                FromDateTime = queryFilterBaseDtoViewModelsForFromDateTime.First().StartDate,
                ToDateTime = queryFilterBaseDtoViewModelsForFromDateTime.First().EndDate.EndOfDay(),
                IspCommTypeList = self.ToggleFilterVM.IspCommTypeList.Select(i => i.Payload),
                CommChargeList = self.ToggleFilterVM.CommChargeList.Select(i => i.Payload),
                RemainingPeriodList = self.ToggleFilterVM.RemainingPeriodList.Select(i => i.Payload),
                ProjectList = self.ToggleFilterVM.ProjectList.Select(i => i.Payload),
                CompanyList = self.ToggleFilterVM.CompanyList.Select(i => i.Payload),
            };
            return result;

        }

        /// <summary>
        /// Builds the paged result and attaches the toggle filter state that the screen shows next
        /// to the rows.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this ContractRequiredRmUnitAssetManagementResponseDTO self)
        {
            // IspCommType and RemainingPeriod labels come from casting ItemId to the enum and
            // reading its display name, while the other lists use the server's ItemName. Each
            // server item is kept as the payload, so a later ToCancelDtoType call sends these
            // FilterStatusInfo objects back through Select(i => i.Payload).
            var ispCommTypeList = self.IspCommTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((IspCommType)i.ItemId).GetDisplayAttributeInfo<IspCommType>(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1, null, null, false, null, null));
            var commChargeList = self.CommChargeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1, null, null, false, null, null));
            var remainingPeriodList = self.RemainingPeriodList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((PeriodCategory)i.ItemId).GetDisplayAttributeInfo<PeriodCategory>(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1, null, null, false, null, null));
            var projectList = self.ProjectList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1, null, null, false, null, null));
            var companyList = self.CompanyList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1, null, null, false, null, null));


            // These sequences are deferred, so every enumeration creates new
            // SelectableItemViewModel instances. Checked state set on one enumeration's items is
            // not seen by the next unless the consumer stores them.
            var toggleFilterVM = new ReContractRmUnitManagementDtoViewModel()
            {
                IspCommTypeList = ispCommTypeList,
                CommChargeList = commChargeList,
                RemainingPeriodList = remainingPeriodList,
                ProjectList = projectList,
                CompanyList = companyList
            };
            // Rows whose converted RemoteUnitInfo is null are dropped. The paging counts are
            // passed through from the response and are not adjusted for those rows. For example, a
            // page of 20 rows with 3 lacking remote-unit info shows 17 rows while
            // FilteredResultCount stays as the server reported it.
            var target = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()).Where(i => i.RemoteUnitInfo != null);
            var result = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, target)
            {
                AttachedData = toggleFilterVM
            };
            return result;
        }

        /// <summary>
        /// Only checks for null. None of the parameter's properties are read, so the request keeps
        /// its default property values.
        /// </summary>
        public static UnidentifiedRmUnitAssetDataRequestDTO ToCancelDtoType(this UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel self)
        {
            if (self == null) { throw new ArgumentNullException(nameof(self)); }

            var result = new UnidentifiedRmUnitAssetDataRequestDTO()
            {
            };
            return result;
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this UnidentifiedRmUnitAssetDataResponseDTO self)
        {
            // There is no null check on self here, so a null response throws
            // NullReferenceException when DataList is read. Each row becomes a
            // SuyonggaTotalInfoDtoViewModel with only RemoteUnitUnidentifiedReceiveDataDtoVM set.
            // No rows are filtered out, so the row count matches the paging counts.
            var target = self.DataList.Select(i => new SuyonggaTotalInfoDtoViewModel() { RemoteUnitUnidentifiedReceiveDataDtoVM = i.ToQuarelixBasicType() });
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, target);
        }

        public static UnverifiableServerReceivedDataDtoViewModel ToQuarelixBasicType(this UnidentifiedRmUnitDetailListResponseDTO self)
        {
            // DataList is a deferred projection, so each enumeration converts the response items
            // again.
            var result = new UnverifiableServerReceivedDataDtoViewModel()
            {
                DataList = self.DataList.Select(i => i.ToQuarelixBasicType()),
            };
            return result;
        }

        public static UnidentifiedRmUnitRcvTotalDataDtoViewModel ToQuarelixBasicType(this UnidentifiedRmUnitRcvTotalDataResponseDTO self)
        {
            // Only IspCommType and ParseResult are copied; every other property keeps its default.
            var result = new UnidentifiedRmUnitRcvTotalDataDtoViewModel()
            {
                IspCommType = self.IspCommType,
                ParseResult = self.ParseResult
            };
            return result;
        }

        /// <summary>
        /// Follows the contract-required builder, but with no date-range group. Only the four
        /// location and device groups must be present, or First throws. CommOverRateList and
        /// CommStatusOverTimeList take the place of CommChargeList and RemainingPeriodList.
        /// </summary>
        public static OverCommRateRmUnitManagementRequestDTO ToCancelDtoType(this ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel self)
        {
            if (self == null) { throw new ArgumentNullException(nameof(self)); }
            var queryFilterBaseDtoViewModelsForFilterSuyonggaInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.수용가.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFilterSectionInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.구간정보.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFilterMeterUnitInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.계량기.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));
            var queryFilterBaseDtoViewModelsForFilterRmUnitInfo = self.QueryFilterVM.QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME)
                        == QueryFilterGroupType.원격단말기.GetDisplayAttributeInfo<QueryFilterGroupType>(DisplayAttrType.NAME));

            var result = new OverCommRateRmUnitManagementRequestDTO()
            {
                FilterSuyonggaInfo = ToFilterSuyonggaDtoType(queryFilterBaseDtoViewModelsForFilterSuyonggaInfo.First()),
                FilterSectionInfo = ToFilterDistrictAndBlockDtoType(queryFilterBaseDtoViewModelsForFilterSectionInfo.First()),
                FilterMeterUnitInfo = ToFilterMeterUnitDtoType(queryFilterBaseDtoViewModelsForFilterMeterUnitInfo.First()),
                FilterRmUnitInfo = ToFilterRemoteUnitDtoType(queryFilterBaseDtoViewModelsForFilterRmUnitInfo.First()),

                IspCommTypeList = self.ToggleFilterVM.IspCommTypeList.Select(i => i.Payload),
                CommOverRateList = self.ToggleFilterVM.CommOverRateList.Select(i => i.Payload),
                CommStatusOverTimeList = self.ToggleFilterVM.CommStatusOverTimeList.Select(i => i.Payload),
                ProjectList = self.ToggleFilterVM.ProjectList.Select(i => i.Payload),
                CompanyList = self.ToggleFilterVM.CompanyList.Select(i => i.Payload)
            };
            return result;
        }
    }
}
