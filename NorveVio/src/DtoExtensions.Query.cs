/*
 * Turns paged query responses into paged view-model results and turns a query-parameter view model
 * back into a request DTO. The abnormal-response conversion builds six selectable filter-status
 * lists from the DTO's status lists and sorts each one descending by item value. It attaches them
 * to the page next to the converted data items. The request conversion does the reverse: it
 * collects each selectable item's payload and reads the date range and the two filter groups from
 * the query filters. The daily and hourly conversions skip null data items with a warning and copy
 * the response's pattern range onto every item. A response that fails IsValidGetResponseBaseDTO
 * gives null instead of a page, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using PellaRen;
using DorleZo;

namespace NorveVio {
    public static partial class DtoExtensions {
        /// <summary>
        /// Builds a result page whose AttachedData holds the toggle-filter lists, so the screen can
        /// show and re-check each status with its count (Cnt1) beside the customer rows.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this AbnormalGumchimResponseDTO self) {
            // An invalid response gives null rather than an empty page.
            if(!IsValidGetResponseBaseDTO(self)) {
                return null;
            }

            // Each status item's ItemId is cast to DeviceAlarmStatus both for its display name and
            // for ItemValueByEnum. The same FilterStatusInfo item goes into the constructor, so
            // its checked, marking and new flags travel with it. These Select queries are deferred
            // and run again each time the lists are enumerated.
            IEnumerable<SelectableItemViewModel<FilterStatusInfo>> meterUnitAlertList = self
                .MeterTypeStatusList
                .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((DeviceAlarmStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, i.IsNew, 0, i.Cnt1) {
                    ItemValueByEnum = (DeviceAlarmStatus)(i.ItemId)
                });

            IEnumerable<SelectableItemViewModel<FilterStatusInfo>> meterUnitInfoErrorList = self
                .MeterInformationErrorStatusList
                .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((DeviceAlarmStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, i.IsNew, 0, i.Cnt1) {
                    ItemValueByEnum = (DeviceAlarmStatus)(i.ItemId)
                });

            IEnumerable<SelectableItemViewModel<FilterStatusInfo>> remoteUnitAlertList = self
                .RmUnitAbnormalStatusList
                .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((DeviceAlarmStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, i.IsNew, 0, i.Cnt1) {
                    ItemValueByEnum = (DeviceAlarmStatus)(i.ItemId)
                });

            IEnumerable<SelectableItemViewModel<FilterStatusInfo>> remoteUnitInfoErrorList = self
                .RmUnitInformationErrorStatusList
                .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((DeviceAlarmStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, i.IsNew, 0, i.Cnt1) {
                    ItemValueByEnum = (DeviceAlarmStatus)(i.ItemId)
                });

            // The leakage and usage lists cast ItemId to AbnormalUsedType instead of
            // DeviceAlarmStatus, so their names come from that enum.
            IEnumerable<SelectableItemViewModel<FilterStatusInfo>> abnormalByLeakageList = self
                .AbnormalStatusListByWaterLeak
                .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((AbnormalUsedType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, i.IsNew, 0, i.Cnt1) {
                    ItemValueByEnum = (AbnormalUsedType)(i.ItemId)
                });

            IEnumerable<SelectableItemViewModel<FilterStatusInfo>> abnormalByUsageList = self
                .AbnormalStatusListByAmountUsed
                .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((AbnormalUsedType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, i.IsNew, 0, i.Cnt1) {
                    ItemValueByEnum = (AbnormalUsedType)(i.ItemId)
                });

            // Each list is ordered descending by ItemValue, so higher values appear first. For
            // example, items with values 3, 1 and 2 are shown as 3, 2, 1. The ordering is deferred
            // as well.
            MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel attachedData = new(null) {
                MeterUnitAlertList = meterUnitAlertList.OrderByDescending(c => c.ItemValue),
                MeterUnitInfoErrorList = meterUnitInfoErrorList.OrderByDescending(c => c.ItemValue),
                RemoteUnitAlertList = remoteUnitAlertList.OrderByDescending(c => c.ItemValue),
                RemoteUnitInfoErrorList = remoteUnitInfoErrorList.OrderByDescending(c => c.ItemValue),
                AbnormalByLeakageList = abnormalByLeakageList.OrderByDescending(c => c.ItemValue), 
                AbnormalByUsageList = abnormalByUsageList.OrderByDescending(c => c.ItemValue)
            };

            // 기본 수용가 items
            IEnumerable<SuyonggaTotalInfoDtoViewModel> alertItems = self.DataList.Select(i => i.ToQuarelixBasicType());
            // The paging numbers are copied unchanged from the response, and the data items are
            // converted lazily when the page is enumerated.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, alertItems) {
                AttachedData = attachedData
            };
        }


        /// <summary>
        /// Rebuilds the server request from the screen's query parameters, so it needs the toggle
        /// filter and the customer, meter and date-range filter groups to be present.
        /// </summary>
        public static AbnormalGumchimRequestDTO ToDtoType(this MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel self) {
            // A missing toggle filter is reported as a NullReferenceException that carries the
            // property name, before any filter group is read.
            if(self.ToggleFilterVM == null) {
                throw new NullReferenceException(nameof(MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel.ToggleFilterVM));
            }

            // The customer and meter groups are matched by comparing display names, not enum
            // values. Any group whose display name equals that of 수용가 or 계량기 is therefore picked
            // up.
            IEnumerable<QueryFilterBaseDtoViewModel> filterSuyonggaItem = self
                .QueryFilterVM
                .QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

            IEnumerable<QueryFilterBaseDtoViewModel> filterMeterUnitItem = self
                .QueryFilterVM
                .QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));

            // The date-range group is matched by its enum value directly.
            IEnumerable<QueryFilterBaseDtoViewModel> filterCurrentOccurItem = self
                .QueryFilterVM
                .QueryFilterItems
                .Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ON_GOING_SYMPTOMS);

            // All three groups must each contain at least one item, otherwise an
            // ArgumentNullException is thrown, so the First calls below cannot fail.
            if(filterSuyonggaItem.IsNullOrEmpty()
                || filterMeterUnitItem.IsNullOrEmpty()
                || filterCurrentOccurItem.IsNullOrEmpty()) {
                throw new ArgumentNullException("수용가," +
                    "계량기, 현재발생중 필터  NULL");
            }

            // Only each toggle item's Payload is sent back, so the request carries
            // FilterStatusInfo objects rather than the view models.
            IEnumerable<PellaRen.FilterStatusInfo> meterUnitAlertList = self.ToggleFilterVM.MeterUnitAlertList
                .Select(i => i.Payload);
            IEnumerable<PellaRen.FilterStatusInfo> meterUnitInfoErrorList = self.ToggleFilterVM.MeterUnitInfoErrorList
                .Select(i => i.Payload);
            IEnumerable<PellaRen.FilterStatusInfo> remoteUnitAlertList = self.ToggleFilterVM.RemoteUnitAlertList
                .Select(i => i.Payload);
            IEnumerable<PellaRen.FilterStatusInfo> remoteUnitInfoErrorList = self.ToggleFilterVM.RemoteUnitInfoErrorList
                .Select(i => i.Payload);
            IEnumerable<PellaRen.FilterStatusInfo> abnormalByWaterLeakList = self.ToggleFilterVM.AbnormalByLeakageList
                .Select(i => i.Payload);
            IEnumerable<PellaRen.FilterStatusInfo> abnormalByAmountUsedList = self.ToggleFilterVM.AbnormalByUsageList
                .Select(i => i.Payload);
            // Only the first item of each filter group is used, and any extra items are ignored.
            // ToDateTime is pushed to EndOfDay, so a range ending on a given date includes that
            // whole day, while FromDateTime keeps StartDate as given.
            return new AbnormalGumchimRequestDTO {
                TargetFilterType = self.TargetFilter,
                TargetIdList = self.TargetIdList,
                FilterSuyonggaInfo = ToFilterSuyonggaDtoType(filterSuyonggaItem.First()),
                FilterMeterUnitInfo = ToFilterMeterUnitDtoType(filterMeterUnitItem.First()),
                FromDateTime = filterCurrentOccurItem.First().StartDate,
                ToDateTime = filterCurrentOccurItem.First().EndDate.EndOfDay(),
                IsCurrentlyOccur = filterCurrentOccurItem.First().IsCheckBoxSelected,
                MeterTypeStatusList = meterUnitAlertList,
                MeterInformationErrorStatusList = meterUnitInfoErrorList,
                RmUnitAbnormalStatusList = remoteUnitAlertList,
                RmUnitInformationErrorStatusList = remoteUnitInfoErrorList,
                AbnormalStatusListByWaterLeak = abnormalByWaterLeakList,
                AbnormalStatusListByAmountUsed = abnormalByAmountUsedList
            };
        }

        /// <summary>
        /// Converts a daily per-customer response into a page of metering items, each carrying the
        /// response-wide pattern range.
        /// </summary>
        public static PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel> ToQuarelixBasicType(this DailyGumchimPerSuyonggaResponseDTO self) {
            if(!IsValidGetResponseBaseDTO(self)) {
                return null;
            }

            List<MeteringResultItemDtoViewModel> dataItemList = new();
            // A null entry is logged as a warning and skipped, so the page can hold fewer items
            // than DataList while FilteredResultCount stays unchanged. For example, a DataList of
            // three entries with one null gives two items.
            foreach(var i in self.DataList) {
                if(i == null) {
                    LogUtil.AddLog($"{nameof(DailyGumchimPerSuyonggaResponseDTO)}.{nameof(self.DataList)} " +
                        $"has NULL Item", LogType.WARN, LogSrcType.PC, true);
                    continue;
                }

                var vm = i.ToQuarelixBasicType();
                // The response's PatternEffectiveRange is copied onto each item after conversion,
                // so every row shares the same range.
                vm.PatternValidRange = self.PatternEffectiveRange;
                dataItemList.Add(vm);
            }

            // Unlike the abnormal conversion, the items are collected into a list right away, so
            // they are converted only once.
            return new PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataItemList);
        }

        /// <summary>
        /// Follows the same steps as the daily conversion, but for the hourly response type.
        /// </summary>
        public static PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel> ToQuarelixBasicType(this HourlyGumchimPerSuyonggaResponseDTO self) {
            if(!IsValidGetResponseBaseDTO(self)) {
                return null;
            }

            List<MeteringResultItemDtoViewModel> dataItemList = new();
            foreach(var i in self.DataList) {
                if(i == null) {
                    LogUtil.AddLog($"{nameof(HourlyGumchimPerSuyonggaResponseDTO)}.{nameof(self.DataList)} " +
                        $"has NULL Item", LogType.WARN, LogSrcType.PC, true);
                    continue;
                }

                var vm = i.ToQuarelixBasicType();
                vm.PatternValidRange = self.PatternEffectiveRange;
                dataItemList.Add(vm);
            }

            return new PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataItemList);
        }
    }
}
