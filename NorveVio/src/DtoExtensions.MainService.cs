/*
 * Converts main-service response DTOs into the view models the screens use, as overloads of
 * ToQuarelixBasicType on a shared partial class. Most paged overloads follow one path. They run a
 * validity check on the response, convert each DataList item through that item type's own
 * ToQuarelixBasicType, and wrap the results with the response's filtered count, page count and
 * page index. Two paged overloads filter items first and build rows by hand. The remote-unit
 * overload builds a single summary object from several nested status blocks.
 */
using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        public static PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>
            ToQuarelixBasicType(this DirectMeterGumchimDataResponseDTO self)
        {
            // When the shared check rejects the response, null is returned instead of an empty
            // page, so callers must handle null.
            if (!IsValidGetResponseBaseDTO<OnsiteGumchim>(self))
                return null;

            // The query is deferred, so each item is converted only when the resulting sequence is
            // enumerated, and again on every later enumeration.
            var tempResult = from i in self.DataList
                             select i.ToQuarelixBasicType();

            // The paging figures are taken from the response as they are, not computed from the
            // converted items.
            var backResult = new PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);

            return backResult;
        }

        public static PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>
            ToQuarelixBasicType(this MonthChargeGumchimSendResponse self)
        {
            PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel> backResult = null;
            if (!IsValidGetResponseBaseDTO<MonthChargeGumchimSendData>(self))
                return backResult;

            var tempResult = from i in self.DataList
                             select i.ToQuarelixBasicType();

            backResult = new PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);

            return backResult;
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
            ToQuarelixBasicType(this MonthChargeGumchimSendDetailResponse self)
        {
            PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> backResult = null;
            if (!IsValidGetResponseBaseDTO<MonthChargeGumchimSendDataDetail>(self))
                return backResult;

            // Rows are built eagerly into a list, not through a plain projection, so items can be
            // filtered and enriched before paging.
            List<SuyonggaTotalInfoDtoViewModel> tempResultList = new List<SuyonggaTotalInfoDtoViewModel>();
            foreach (var i in self.DataList)
            {
                // Only items that are TargetInfo instances or derived types take part. Any other
                // item, and any null item, is skipped because the as cast yields null.
                var info = i as TargetInfo;
                if (info == null)
                    continue;

                var targetInfo = info.ToQuarelixBasicSuyonggaTotalInfoType();
                if (targetInfo == null)
                    continue;

                // Each kept row carries two views of the same source item: the summary built from
                // its TargetInfo side and the detail built by the item's own conversion.
                targetInfo.TaxMonthUsageLinkHistoryDetailItem = i.ToQuarelixBasicType();
                tempResultList.Add(targetInfo);
            }

            // The row count can be lower than the response's counts when items were skipped,
            // because those counts are passed through unchanged.
            backResult = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResultList);
            return backResult;
        }

        public static RemoteUnitOverallDtoViewModel
            ToQuarelixBasicType(this RmUnitTotalInformationResponseDTO self)
        {
            // No validity check is made here. Self and its RmUnitAssetStatus, CommAlarmStatus and
            // CommFailStatus blocks, along with their lists, must be non-null, since each is
            // dereferenced directly.
            var backResult = new RemoteUnitOverallDtoViewModel(null);
            backResult.TotalRemoteUnitCount = self.RmUnitAssetStatus.TotalRmUnitCount;
            backResult.UnnecessaryChargeRemoteUnitCount = self.RmUnitAssetStatus.ChargingUnnecessaryFeeRmUnitCount;
            backResult.InstallPossibleRemoteUnitCount = self.RmUnitAssetStatus.InstallableRmUnitCount;
            backResult.CloseNotCompleteRemoteUnitCount = self.RmUnitAssetStatus.UnterminationRmUnitCount;
            backResult.RmUnitInformation = self.RmUnitAssetStatus.RmUnitInformation;
            // Both history sequences are lazy Select queries over the response's lists, so they
            // reflect those lists as they stand when enumerated.
            backResult.RmUnitChangeHistory = self.CommChargeChanges.Select(c => c.ToQuarelixBasicType());
            backResult.CommCharge = self.CommChargeExtensions.Select(i => i.ToQuarelixBasicType());

            backResult.CommAlarmStatus = self.CommAlarmStatus;
            // The four alarm lists are mapped with identical arguments and differ only in their
            // source list. Each item's ItemId is cast to DeviceAlarmStatus both to look up the
            // display name attribute and to set ItemValueByEnum. Its IsNew flag and Cnt1 count are
            // passed through.
            backResult.MeterUnitAlertList = self.CommAlarmStatus.MeterTypeStatusList.Select(
                i => new SelectableItemViewModel<ItemStatusInfo>(
                    UtilExtensions.GetDisplayAttributeInfo<DeviceAlarmStatus>((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME),
                    false,
                    i, true, false, i.IsNew, 0, i.Cnt1, null, "전") { ItemValueByEnum = (DeviceAlarmStatus)i.ItemId });
            backResult.MeterUnitInfoErrorList = self.CommAlarmStatus.MeterInformationErrorStatusList.Select(
                i => new SelectableItemViewModel<ItemStatusInfo>(
                    UtilExtensions.GetDisplayAttributeInfo<DeviceAlarmStatus>((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME),
                    false,
                    i, true, false, i.IsNew, 0, i.Cnt1, null, "전") { ItemValueByEnum = (DeviceAlarmStatus)i.ItemId });
            backResult.RemoteUnitAlertList = self.CommAlarmStatus.RmUnitAbnormalStatusList.Select(
                i => new SelectableItemViewModel<ItemStatusInfo>(
                    UtilExtensions.GetDisplayAttributeInfo<DeviceAlarmStatus>((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME),
                    false,
                    i, true, false, i.IsNew, 0, i.Cnt1, null, "전") { ItemValueByEnum = (DeviceAlarmStatus)i.ItemId });
            backResult.RemoteUnitInfoErrorList = self.CommAlarmStatus.RmUnitInformationErrorStatusList.Select(
                i => new SelectableItemViewModel<ItemStatusInfo>(
                    UtilExtensions.GetDisplayAttributeInfo<DeviceAlarmStatus>((DeviceAlarmStatus)i.ItemId, DisplayAttrType.NAME),
                    false,
                    i, true, false, i.IsNew, 0, i.Cnt1, null, "전") { ItemValueByEnum = (DeviceAlarmStatus)i.ItemId });

            backResult.CommFailStatus = self.CommFailStatus;
            backResult.CommFailStatusList = self.CommFailStatus.CommFailStatusData.Select(
                i => i.ToQuarelixBasicType());

            return backResult;
        }

        public static PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>
            ToQuarelixBasicType(this GumchimSnsAlarmResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO<ListNoticeMeterValue>(self))
                return null;

            var tempResult = from i in self.DataList
                             select i.ToQuarelixBasicType();

            var backResult = new PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);

            return backResult;
        }

        public static PaginationQueryResultItemViewModel<MeteringSnsNotificationInfoDtoViewModel>
            ToQuarelixBasicType(this GumchimSnsAlarmHistoryResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO<HisNoticeMeterValue>(self))
                return null;

            var tempResult = from i in self.DataList
                             select i.ToQuarelixBasicType();

            var backResult = new PaginationQueryResultItemViewModel<MeteringSnsNotificationInfoDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);

            return backResult;
        }

        public static PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>
            ToQuarelixBasicType(this GumchimSnsAlarmRegistrationTargetResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO<SuyonggaInfoExtension>(self))
                return null;
            // Rows are built by hand so that items can be dropped and the converted record's
            // fields copied onto the row.
            var tempResulList = new List<MeteringSnsNotificationHistoryInfoDtoViewModel>();

            foreach (var i in self.DataList)
            {
                // A null item is logged and skipped. An item whose SuyPkMain is null, empty or
                // whitespace is skipped without a log entry.
                if (i == null)
                {
                    LogUtil.AddLog("GumchimSnsAlarmRegistrationTargetResponseDTO.DataList has NULL Item");
                    continue;
                }
                if (string.IsNullOrWhiteSpace(i.SuyPkMain))
                    continue;

                var objSuyonga = i.ToQuarelixBasicType();
                // The null-conditional reads leave the name and addresses null, rather than
                // throwing, if the conversion returns null. Address takes SuyAddr2 and AddressAlt
                // takes SuyAddr1. CityCodeInfo comes from the source item, not from the converted
                // one.
                var result = new MeteringSnsNotificationHistoryInfoDtoViewModel(null)
                {
                    SuyonggaInfo = objSuyonga,
                    SuyonggaName = objSuyonga?.SuyName,
                    Address = objSuyonga?.SuyAddr2,
                    AddressAlt = objSuyonga?.SuyAddr1,
                    CityCodeInfo = i.CityCodeInfo
                };

                tempResulList.Add(result);
            }

            var backResult = new PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResulList);
            return backResult;
        }

        public static PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>
            ToQuarelixBasicType(this GumchimSnsAlarmTargetResponseDTO self)
        {
            // Reads the same ListNoticeMeterValue items into the same view model as the overload
            // for GumchimSnsAlarmResponseDTO; only the response type differs.
            if (!IsValidGetResponseBaseDTO<ListNoticeMeterValue>(self))
                return null;

            var tempResult = from i in self.DataList
                             select i.ToQuarelixBasicType();

            var backResult = new PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);

            return backResult;
        }
    }
}
