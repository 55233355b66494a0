/*
 * Turns paged server responses for several history and status pages into
 * PaginationQueryResultItemViewModel objects that the pages can bind to. Each overload checks the
 * response first and returns null if it fails. It then maps DataList item by item through other
 * ToQuarelixBasicType or ToQuarelixBasicSuyonggaTotalInfoType overloads and copies
 * FilteredResultCount, TotalPageCount and PageIndex unchanged. Most overloads pass a deferred LINQ
 * query rather than a built list, so the item mapping runs when the sequence is enumerated. The
 * abnormality page also builds filter menus and attaches them to the result.
 */
using LanvoRix;
using PellaRen;
using DorleZo;

using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        #region History Page

        /// <summary>
        /// Builds a page of maintenance history rows. A failed response gives null, while a valid
        /// response with no usable rows gives an empty page that still keeps the server's counts.
        /// </summary>
        public static PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel> ToQuarelixBasicType(this HisSuyonggaMaintenanceListResponseDTO self)
        {
            PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel> oRet = null;

            if (IsValidGetResponseBaseDTO<HisSuyonggaMaintenance>(self) == false)
                return oRet;

            var data_list = Enumerable.Empty<HistoryBySuyonggaMaintenanceDtoViewModel>();

            // Drops null rows and rows whose MaintenanceKey is null, empty or whitespace. For
            // example, rows [A, null, key "  "] leave only A to be mapped.
            var tempData = self.DataList.Where(i => i != null && (string.IsNullOrWhiteSpace(i.MaintenanceKey) == false));
            if (tempData.Any())
            {
                // The mapped sequence is deferred, so each enumeration runs the per-item
                // conversion again.
                var d = tempData.Select(i => ToQuarelixBasicType(i));
                if (d.IsNullOrEmpty() == false)
                    data_list = d;
            }

            oRet = new PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, data_list);

            return oRet;
        }

        /// <summary>
        /// Mirrors the overload above for the remote unit maintenance response. It uses the same
        /// key filter and produces the same row view model type.
        /// </summary>
        public static PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel> ToQuarelixBasicType(this HisRmUnitMaintenanceListResponseDTO self)
        {
            PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel> oRet = null;

            if (IsValidGetResponseBaseDTO<HisSuyonggaMaintenance>(self) == false)
                return oRet;

            var data_list = Enumerable.Empty<HistoryBySuyonggaMaintenanceDtoViewModel>();

            var tempData = self.DataList.Where(i => i != null && (string.IsNullOrWhiteSpace(i.MaintenanceKey) == false));
            if (tempData.Any())
            {
                var d = tempData.Select(i => ToQuarelixBasicType(i));
                if (d.IsNullOrEmpty() == false)
                    data_list = d;
            }

            oRet = new PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, data_list);

            return oRet;
        }
        #endregion



        #region GroupChildByStatusPage
        /// <summary>
        /// Builds the status-page rows with a foreach into a concrete list, so the mapping runs
        /// here and not when the page is enumerated.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MonthChargeGumchimSendPerSuyonggaResponse self)
        {
            PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> oRet = null;

            if (IsValidGetResponseBaseDTO<MonthChargeGumchimSendDataDetail>(self) == false)
                return oRet;

            List<SuyonggaTotalInfoDtoViewModel> tempSuyonggaTotalInfoDtoViewModel = new List<SuyonggaTotalInfoDtoViewModel>();

            foreach (var it in self.DataList)
            {
                // Items that are not TargetInfo are skipped silently, and so are items whose
                // conversion returns null. The page can therefore hold fewer rows than DataList.
                if (it is TargetInfo targetInfo)
                {
                    var temp = ToQuarelixBasicSuyonggaTotalInfoType(targetInfo);
                    if (temp != null)
                    {
                        // Converts the same source item a second time through the
                        // ToQuarelixBasicType overload chosen for its static type, and hangs the
                        // result on the row.
                        temp.TaxMonthUsageLinkHistoryDetailItem = ToQuarelixBasicType(it);
                        tempSuyonggaTotalInfoDtoViewModel.Add(temp);
                    }
                }
            }

            oRet = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempSuyonggaTotalInfoDtoViewModel);

            return oRet;
        }
        #endregion



        #region UsageAbnormalityPage
        /// <summary>
        /// Builds the abnormality rows and five filter menus from the response's status lists. The
        /// menus travel with the page in AttachedData.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this GumchimAlarmDataPerSuyonggaResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO<AbnormalGumchimData>(self) == false)
                return null;

            // Each status entry becomes a selectable item. Its label comes from the display
            // attribute of the enum value cast from ItemId, its checked and marking flags are
            // copied, the source entry is kept, and Cnt1 becomes the item value.
            var MeterUnitAlertList = self.MeterTypeStatusList.Select(i =>
      {
          var iTemp = new SelectableItemViewModel<FilterStatusInfo>(LanvoRix.UtilExtensions.GetDisplayAttributeInfo((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, itemValue: i.Cnt1);
          // Keeps the enum value next to the label so that a selection can be mapped back to a
          // status without parsing the text.
          iTemp.ItemValueByEnum = (DeviceAlarmStatus)i.ItemId;
          return iTemp;
      });
            var MeterUnitInfoErrorList = self.MeterInformationErrorStatusList.Select(i =>
            {
                var iTemp = new SelectableItemViewModel<FilterStatusInfo>(LanvoRix.UtilExtensions.GetDisplayAttributeInfo((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, itemValue: i.Cnt1);
                iTemp.ItemValueByEnum = (DeviceAlarmStatus)i.ItemId;
                return iTemp;
            });

            var RemoteUnitAlertList = self.RmUnitAbnormalStatusList.Select(i =>
            {
                var iTemp = new SelectableItemViewModel<FilterStatusInfo>(LanvoRix.UtilExtensions.GetDisplayAttributeInfo((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, itemValue: i.Cnt1);
                iTemp.ItemValueByEnum = (DeviceAlarmStatus)i.ItemId;
                return iTemp;
            });
            var RemoteUnitInfoErrorList = self.RmUnitInformationErrorStatusList.Select(i =>
            {
                var iTemp = new SelectableItemViewModel<FilterStatusInfo>(LanvoRix.UtilExtensions.GetDisplayAttributeInfo((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, itemValue: i.Cnt1);
                iTemp.ItemValueByEnum = (DeviceAlarmStatus)i.ItemId;
                return iTemp;
            });

            // This list casts ItemId to AbnormalUsedType instead of DeviceAlarmStatus, so its
            // labels and ItemValueByEnum come from that enum.
            var AbnormalByLeakageList = self.AbnormalStatusList.Select(i =>
            {
                var iTemp = new SelectableItemViewModel<FilterStatusInfo>(LanvoRix.UtilExtensions.GetDisplayAttributeInfo((AbnormalUsedType)i.ItemId, DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, itemValue: i.Cnt1);
                iTemp.ItemValueByEnum = (AbnormalUsedType)i.ItemId;
                return iTemp;
            });

            // Every menu is sorted by ItemValue (the Cnt1 count), largest first. Counts 2, 7, 0
            // appear as 7, 2, 0.
            var selectableItemMenus = new MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel(null)
            {
                MeterUnitAlertList = MeterUnitAlertList.OrderByDescending(c => c.ItemValue),
                MeterUnitInfoErrorList = MeterUnitInfoErrorList.OrderByDescending(c => c.ItemValue),
                RemoteUnitAlertList = RemoteUnitAlertList.OrderByDescending(c => c.ItemValue),
                RemoteUnitInfoErrorList = RemoteUnitInfoErrorList.OrderByDescending(c => c.ItemValue),
                AbnormalByLeakageList = AbnormalByLeakageList.OrderByDescending(c => c.ItemValue)
            };


            // Unlike the history overloads, rows are mapped with no null or key filtering.
            var tempSuyonggaTotalInfoDtoViewModel = self.DataList.Select(i => ToQuarelixBasicType(i));

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempSuyonggaTotalInfoDtoViewModel)
            {
                AttachedData = selectableItemMenus
            };
        }
        #endregion

        #region CommunicationErrorPage
        /// <summary>
        /// Maps each board entry through ToQuarelixBasicSuyonggaTotalInfoType, with no filtering or
        /// reordering.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this AsBoardPerSuyonggaResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO<AsBoardExtension>(self) == false)
                return null;

            var tempSuyonggaTotalInfoDtoViewModel = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempSuyonggaTotalInfoDtoViewModel);
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this CommunicationStatusAnalysisBySuyonggaDetailResponseDTO self)
        {
            // This overload skips IsValidGetResponseBaseDTO, but a null DataList still gives
            // null, as in the other overloads.
            if (self?.DataList == null)
                return null;

            // Rows are later sorted newest first by CommHistory.BaseDateTime, so the server's
            // order inside the page is not kept.
            var tempSuyonggaTotalInfoDtoViewModel = self.DataList.Select(i => ToQuarelixBasicType(i));

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempSuyonggaTotalInfoDtoViewModel.OrderByDescending(c => c.CommHistory.BaseDateTime));
        }
        #endregion


        #region Device(Meter / RmUnit) Change Page
        /// <summary>
        /// Maps the device change rows and reverses the server's order. Items A, B, C are shown as
        /// C, B, A.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this HisSuyonggaChangeListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO<TargetInfo>(self) == false)
                return null;

            // Reverse buffers the whole mapped sequence before yielding its first row.
            var tempSuyonggaTotalInfoDtoViewModel = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)).Reverse();

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempSuyonggaTotalInfoDtoViewModel);
        }


        /// <summary>
        /// Same conversion and reversal as the overload above, applied to the remote unit change
        /// response.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this HisRmUnitChangeListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO<TargetInfo>(self) == false)
                return null;

            var tempSuyonggaTotalInfoDtoViewModel = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i)).Reverse();

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempSuyonggaTotalInfoDtoViewModel);
        }
        #endregion
    }
}
