/*
 * Converts server response DTOs into paginated view-model results, and turns a meter-unit query
 * view model back into a request DTO. Each response conversion first runs
 * IsValidGetResponseBaseDTO and returns the default value when that check fails. Otherwise it
 * copies FilteredResultCount, TotalPageCount and PageIndex and maps each DataList row through a
 * per-item converter. The meter AS-company conversion also builds eight selectable filter lists,
 * and ToDtoType reads the Payload of each selectable item back into the request lists. All row and
 * filter sequences are deferred LINQ queries, evaluated only when enumerated.
 */
using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Returns the default value when the response fails IsValidGetResponseBaseDTO. Otherwise
        /// it returns the page of rows with the toggle-filter view model attached as AttachedData,
        /// so callers read both from one result.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterAsCompanyMngDetailResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return default(PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>);
            }

            // Each status item is wrapped with its ItemName, IsChecked, IsMarking and Cnt1, the
            // item itself, and the fixed arguments true, false and 0, then sorted by DisplayName.
            // Because these are deferred queries, each enumeration creates new wrapper instances,
            // so wrappers from one enumeration are not the same objects as those from the next.
            var modelCalibrationCodeStatusList = self.JoJungStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            var modelMeterUnitTypeStatusList = self.MeterTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            // Unlike the other lists, caliber items are ordered by ItemId before wrapping, not by
            // display name. For example, items with ItemId 3, 1 and 2 appear as 1, 2, 3 whatever
            // their names.
            var modelMeterUnitCaliberStatusList = self.MeterGuStatusList.OrderBy(i => i.ItemId).Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var modelMeterUnitASCompanyStatusList = self.MeterAsCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            var modelDistrictAsLegalStatusList = self.BLocGovStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking , false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            var modelDistrictAsAdminStatusList = self.LocGovStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            var modelAsCompanyStatusList = self.AsCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            var modelDivisionStatusList = self.DivisionStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);
            // The eight lists go into the toggle-filter view model, and the response's BLocGov and
            // LocGov lists become the legal and administrative district lists.
            var toggleFilterViewModel = new ASCompanyStatusByMeterUnitToggleFilterDtoViewModel(null)
            {
                // 속성을 설정합니다.
                CalibrationCodeStatusList = modelCalibrationCodeStatusList,
                MeterUnitTypeStatusList = modelMeterUnitTypeStatusList,
                MeterUnitCaliberStatusList = modelMeterUnitCaliberStatusList,
                ASCompanyByMeterUnitStatusList = modelMeterUnitASCompanyStatusList,
                DistrictAsLegalStatusList = modelDistrictAsLegalStatusList,
                DistrictAsAdminStatusList = modelDistrictAsAdminStatusList,
                DivisionStatusList = modelDivisionStatusList,
                ASCompanyStatusList = modelAsCompanyStatusList

            };

            // Rows are mapped by ToQuarelixBasicSuyonggaTotalInfoType and, like the filter lists,
            // only when the result is enumerated.
            var itemList = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));

            // Counts and page index pass straight through from the response and are not recomputed
            // from itemList.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount,
                                                                                        self.TotalPageCount,
                                                                                        self.PageIndex,
                                                                                        itemList)
            {
                // 속성을 설정합니다.
                AttachedData = toggleFilterViewModel
            };
        }



        /// <summary>
        /// Builds the request for the meter AS-company query from the current toggle filter and
        /// query filter, in the reverse direction of the conversion above.
        /// </summary>
        public static MeterAsCompanyMngDetailRequestDTO ToDtoType(this ASCompanyStatusByMeterUnitQueryParameterDtoViewModel self)
        {
            // Every status list comes from the toggle filter, so a missing one raises
            // NullReferenceException with the property name as its message.
            if (self.ToggleFilterVM == null)
            {
                throw new NullReferenceException(nameof(self.ToggleFilterVM));
            }

            // Only each item's Payload is sent, so the request carries the status objects rather
            // than the selectable wrappers.
            var calibrationCodeStatusList = self.ToggleFilterVM.CalibrationCodeStatusList.Select(i => i.Payload);
            var meterUnitTypeStatusList = self.ToggleFilterVM.MeterUnitTypeStatusList.Select(i => i.Payload);
            var meterUnitCaliberStatusList = self.ToggleFilterVM.MeterUnitCaliberStatusList.Select(i => i.Payload);
            var meterUnitASCompanyStatusList = self.ToggleFilterVM.ASCompanyByMeterUnitStatusList.Select(i => i.Payload);
            var districtAsLegalStatusList = self.ToggleFilterVM.DistrictAsLegalStatusList.Select(i => i.Payload);
            var districtAsAdminStatusList = self.ToggleFilterVM.DistrictAsAdminStatusList.Select(i => i.Payload);
            var asCompanyStatusList = self.ToggleFilterVM.ASCompanyStatusList.Select(i => i.Payload);
            var divisionStatusList = self.ToggleFilterVM.DivisionStatusList.Select(i => i.Payload);
            // The install-info filter is set only when the current query filter item is a
            // QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel. Any other type, or a null item,
            // leaves FilterMeterInstallInfo null.
            var filterMeterInstallInfo = self.QueryFilterVM.CurrentQueryFilterItem is QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel meterUnitQueryFilter ? meterUnitQueryFilter.ToDtoType() : null;
            // The legal and administrative district lists go to BLocGovCodeStatusList and
            // LocGovCodeStatusList, and IsAllSearch is copied unchanged.
            return new MeterAsCompanyMngDetailRequestDTO()
            {
                JoJungStatusList = calibrationCodeStatusList,
                MeterTypeStatusList = meterUnitTypeStatusList,
                MeterGuStatusList = meterUnitCaliberStatusList,
                MeterAsCompanyStatusList = meterUnitASCompanyStatusList,
                BLocGovCodeStatusList = districtAsLegalStatusList,
                LocGovCodeStatusList = districtAsAdminStatusList,
                DivisionStatusList = divisionStatusList,
                AsCompanyStatusList = asCompanyStatusList,
                FilterMeterInstallInfo = filterMeterInstallInfo,
                IsAllSearch = self.IsAllSearch
            };
        }


        /// <summary>
        /// Uses the same validity check and paging copy as the meter conversion, without an
        /// attached filter model.
        /// </summary>
        public static PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> ToQuarelixBasicType(this AsStatusSnsAlarmResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return default;
            }

            // Each row goes through the matching single-item ToQuarelixBasicType overload chosen
            // by the DataList element type.
            var itemList = self.DataList.Select(i => ToQuarelixBasicType(i));
            return new PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>(self.FilteredResultCount,
                                                                                                                 self.TotalPageCount,
                                                                                                                 self.PageIndex,
                                                                                                                 itemList);
        }

        /// <summary>
        /// Returns AsRequestStatusSnsNotificationInfoDtoViewModel rows, while the alarm and target
        /// responses return the history row type.
        /// </summary>
        public static PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel> ToQuarelixBasicType(this AsStatusSnsAlarmHistoryResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return default;
            }

            var itemList = self.DataList.Select(i => ToQuarelixBasicType(i));
            return new PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>(self.FilteredResultCount,
                                                                                                                 self.TotalPageCount,
                                                                                                                 self.PageIndex,
                                                                                                                 itemList);
        }

        /// <summary>
        /// Produces the same history row type as the AsStatusSnsAlarmResponseDTO conversion; only
        /// the source DTO differs.
        /// </summary>
        public static PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> ToQuarelixBasicType(this AsStatusSnsAlarmTargetResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return default;
            }

            var itemList = self.DataList.Select(i => ToQuarelixBasicType(i));
            return new PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>(self.FilteredResultCount,
                                                                                                                 self.TotalPageCount,
                                                                                                                 self.PageIndex,
                                                                                                                 itemList);
        }

        /// <summary>
        /// Auto-approval setting rows follow the same pattern: an invalid response gives the
        /// default value, and otherwise the counts and page index pass through with rows mapped
        /// lazily.
        /// </summary>
        public static PaginationQueryResultItemViewModel<ASGranAutoSetItemDtoViewModel> ToQuarelixBasicType(this AsBoardAutoApprovalSettingResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return default;
            }

            var itemList = self.DataList.Select(i => ToQuarelixBasicType(i));
            return new PaginationQueryResultItemViewModel<ASGranAutoSetItemDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, itemList);
        }
    }
}
