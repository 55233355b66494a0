/*
 * Converts between the AS-company management detail DTOs and the view models behind a paged list
 * with toggle filters. ToQuarelixBasicType turns a response into one page of rows, and the page's
 * AttachedData carries seven filter lists sorted by name. ToDtoType builds a request from the
 * query parameters, including those same filter lists. Each status list maps one to one across the
 * response, the toggle filter view model and the request, so a list added in one direction needs
 * its counterpart in the other.
 */
using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this AsCompanyMngDetailResponseDTO self)
        {
            // An invalid response yields null rather than an empty page, so callers must check for
            // null.
            if (IsValidGetResponseBaseDTO(self) == false) { return null; }

            // Each status item becomes a selectable entry holding its name, its checked and
            // marking flags, the item itself and its Cnt1 count. Select and OrderBy are deferred,
            // so the sort by display name runs each time the list is enumerated, not here.
            var finalCalibrationCodeStatusList = self.JoJungStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//보정분류
            var finalMeterUnitTypeStatusList = self.MeterTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//계량기종류
            // Communication types, and remote modem types on the next line, take their label from
            // the display attribute of the enum value cast from ItemId, not from ItemName.
            var finalIspCommTypeStatusList = self.IspCommTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((IspCommType)i.ItemId).GetDisplayAttributeInfo(), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//통신방식
            var finalRemoteUnitTypeStatusList = self.RmUnitTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((DisplayType)i.ItemId).GetDisplayAttributeInfo(), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//원격모뎀종류
            var finalBuildCompanyStatusList = self.ConsCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//시공업체
            var finalManufacturerCompanyStatusList = self.ManuCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//제조업체
            var finalASCompanyStatusList = self.AsCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1)).OrderBy(i => i.DisplayName);//AS기사

            // The filter view model is built with a null constructor argument and reaches the
            // caller only through AttachedData on the page result.
            ASCompanyStatusToggleFilterDtoViewModel toggleFiltering = new(null)
            {
                CalibrationCodeStatusList = finalCalibrationCodeStatusList,
                MeterUnitTypeStatusList = finalMeterUnitTypeStatusList,
                IspCommTypeStatusList = finalIspCommTypeStatusList,
                RemoteUnitTypeStatusList = finalRemoteUnitTypeStatusList,
                BuildCompanyStatusList = finalBuildCompanyStatusList,
                ManufacturerCompanyStatusList = finalManufacturerCompanyStatusList,
                ASCompanyStatusList = finalASCompanyStatusList,
            };

            // Rows are also mapped lazily, one for each DataList entry.
            IEnumerable<SuyonggaTotalInfoDtoViewModel> finalDataList = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

            // The filtered count, page count and page index are copied straight from the response;
            // no paging is computed here.
            PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> finalItems = new(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, finalDataList)
            {
                AttachedData = toggleFiltering
            };

            return finalItems;
        }

        public static AsCompanyMngDetailRequestDTO ToDtoType(this ASCompanyStatusQueryParameterDtoViewModel self)
        {
            // A missing toggle filter view model is reported as a NullReferenceException naming
            // the property, before any list is read.
            if (self.ToggleFilterVM == null)
                throw new NullReferenceException(nameof(self.ToggleFilterVM));

            // Only each entry's Payload goes into the request, so the request carries the status
            // objects and not the selectable wrappers.
            IEnumerable<FilterStatusInfo> finalCalibrationCodeStatusList = self.ToggleFilterVM.CalibrationCodeStatusList.Select(i => i.Payload);
            IEnumerable<FilterStatusInfo> finalMeterUnitTypeStatusList = self.ToggleFilterVM.MeterUnitTypeStatusList.Select(i => i.Payload);
            IEnumerable<FilterStatusInfo> finalIspCommTypeStatusList = self.ToggleFilterVM.IspCommTypeStatusList.Select(i => i.Payload);
            IEnumerable<FilterStatusInfo> finalRemoteUnitTypeStatusList = self.ToggleFilterVM.RemoteUnitTypeStatusList.Select(i => i.Payload);
            IEnumerable<FilterStatusInfo> finalBuildCompanyStatusList = self.ToggleFilterVM.BuildCompanyStatusList.Select(i => i.Payload);
            IEnumerable<FilterStatusInfo> finalManufacturerCompanyStatusList = self.ToggleFilterVM.ManufacturerCompanyStatusList.Select(i => i.Payload);
            IEnumerable<FilterStatusInfo> finalASCompanyStatusList = self.ToggleFilterVM.ASCompanyStatusList.Select(i => i.Payload);

            // FilterRmInstallInfo is set only when the current query filter is the remote-unit
            // type. For any other filter the as cast yields null, and the property stays null.
            AsCompanyMngDetailRequestDTO finalRequestPayload = new()
            {
                ProjectId = self.SelectedProjectId,
                JoJungStatusList = finalCalibrationCodeStatusList,
                MeterTypeStatusList = finalMeterUnitTypeStatusList,
                IspCommTypeStatusList = finalIspCommTypeStatusList,
                RmUnitTypeStatusList = finalRemoteUnitTypeStatusList,
                ConsCompanyStatusList = finalBuildCompanyStatusList,
                ManuCompanyStatusList = finalManufacturerCompanyStatusList,
                AsCompanyStatusList = finalASCompanyStatusList,
                FilterRmInstallInfo = (self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel)?.ToDtoType(),
                IsAllSearch = self.IsAllSearch
            };

            return finalRequestPayload;
        }
    }
}
