/*
 * Converts server response DTOs for the work board, complaint board, maintenance detail and
 * abnormal-usage threshold settings into view models for display. Most conversions first run
 * IsValidGetResponseBaseDTO and return null when it fails. They then map DataList through per-item
 * converters and wrap the result, with the server's FilteredResultCount, TotalPageCount and
 * PageIndex, in a PaginationQueryResultItemViewModel. The work-board conversion also builds four
 * selectable filter lists and hangs them on the result through AttachedData. The exception-detail
 * conversion skips validation and wraps one composed item in a fixed single-page result.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;



namespace NorveVio
{
    public static partial class DtoExtensions
    {

        // 수용가 업무 목록 조회 응답 DTO
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this WorkBoardListResponseDTO self)
        {
            // A failed base check yields null rather than an empty page, so callers must test for
            // null before reading paging values.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Null entries are dropped before conversion, and converted items whose SuyonggaInfo
            // is null are dropped after it. The page can therefore hold fewer rows than DataList
            // while FilteredResultCount still reports the server's count. The LINQ chain is
            // deferred, so conversion runs when the sequence is enumerated.
            var dataList = self.DataList
                                  .Where(i => i != null)
                                  .Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i))
                                  .Where(i => i.SuyonggaInfo != null);

            // Each waiting-by-type status entry becomes a selectable filter item, with its
            // original entry kept as payload. For example, Cnt1=10, Cnt2=3, Cnt3=5 and Cnt4=2 give
            // the description "10 (3 / 5 / 2)".
            var waitingByTypeStatusList = self.ReadyWorkItemStatusList
                                             .Select(i =>
                                             {
                                                 // The display name comes from casting ItemId to
                                                 // WorkItemType and reading its NAME display
                                                 // attribute. The cast itself compiles and runs for
                                                 // any int value.
                                                 string statusName = ((WorkItemType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                                                 bool isChecked = i.IsChecked;
                                                 bool isMarking = i.IsMarking;
                                                 int statusId = i.ItemId;
                                                 string statusDesc = $"{i.Cnt1} ({i.Cnt2} / {i.Cnt3} / {i.Cnt4})";

                                                 // isEnabled is always true here. Selection and
                                                 // highlight state are copied from IsChecked and
                                                 // IsMarking, and ItemId doubles as the item key.
                                                 return new SelectableItemViewModel<FilterStatusInfo>
                                                 (
                                                     displayName: statusName,
                                                     isSelected: isChecked,
                                                     payload: i,
                                                     isEnabled: true,
                                                     isHighlighted: isMarking,
                                                     itemKey: statusId,
                                                     description: statusDesc);
                                             });

            // This builds the same item shape as the by-type list, but the label is taken directly
            // from ItemName with no enum lookup.
            var waitingByRequestTargetStatusList = self.ReadyCompanyStatusList
                                                       .Select(i =>
                                                       {
                                                           string statusName = i.ItemName;
                                                           bool isChecked = i.IsChecked;
                                                           bool isMarking = i.IsMarking;
                                                           int statusId = i.ItemId;
                                                           string statusDesc = $"{i.Cnt1} ({i.Cnt2} / {i.Cnt3} / {i.Cnt4})";

                                                           return new SelectableItemViewModel<FilterStatusInfo>
                                                           (
                                                               displayName: statusName,
                                                               isSelected: isChecked,
                                                               payload: i,
                                                               isEnabled: true,
                                                               isHighlighted: isMarking,
                                                               itemKey: statusId,
                                                               description: statusDesc);
                                                       });

            // Processing-by-type items mirror the waiting-by-type mapping, reading
            // IngWorkItemStatusList instead.
            var processingByTypeStatusList = self.IngWorkItemStatusList
                                                .Select(i =>
                                                {
                                                    string statusName = ((WorkItemType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                                                    bool isChecked = i.IsChecked;
                                                    bool isMarking = i.IsMarking;
                                                    int statusId = i.ItemId;
                                                    string statusDesc = $"{i.Cnt1} ({i.Cnt2} / {i.Cnt3} / {i.Cnt4})";

                                                    return new SelectableItemViewModel<FilterStatusInfo>
                                                    (
                                                        displayName: statusName,
                                                        isSelected: isChecked,
                                                        payload: i,
                                                        isEnabled: true,
                                                        isHighlighted: isMarking,
                                                        itemKey: statusId,
                                                        description: statusDesc);
                                                });

            // Processing-by-target items mirror the waiting-by-target mapping and also take their
            // label from ItemName.
            var processingByRequestTargetStatusList = self.IngCompanyStatusList
                                                          .Select(i =>
                                                          {
                                                              string statusName = i.ItemName;
                                                              bool isChecked = i.IsChecked;
                                                              bool isMarking = i.IsMarking;
                                                              int statusId = i.ItemId;
                                                              string statusDesc = $"{i.Cnt1} ({i.Cnt2} / {i.Cnt3} / {i.Cnt4})";

                                                              return new SelectableItemViewModel<FilterStatusInfo>
                                                              (
                                                                  displayName: statusName,
                                                                  isSelected: isChecked,
                                                                  payload: i,
                                                                  isEnabled: true,
                                                                  isHighlighted: isMarking,
                                                                  itemKey: statusId,
                                                                  description: statusDesc);
                                                          });

            // The four filter sequences are assigned as unevaluated LINQ queries, so their lambdas
            // run each time the view model enumerates them.
            BusinessManagementNoticeBoardToggleFilterDtoViewModel infoExt = new BusinessManagementNoticeBoardToggleFilterDtoViewModel(null)
            {
                WaitingByTypeStatusList = waitingByTypeStatusList,
                WaitingByRequestTargetStatusList = waitingByRequestTargetStatusList,
                ProcessingByTypeStatusList = processingByTypeStatusList,
                ProcessingByRequestTargetStatusList = processingByRequestTargetStatusList
            };

            // Paging values pass through unchanged from the response, and the filter model travels
            // alongside the rows in AttachedData.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList)
            {
                AttachedData = infoExt
            };
        }


        // 민원 게시판 조회 응답 DTO
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this ComplaintBoardListResponseDTO self)
        {
            // Unlike the work-board mapping, no null filter comes before the conversion here, so a
            // null entry in DataList reaches ToQuarelixBasicSuyonggaTotalInfoType as is.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Rows whose converted SuyonggaInfo is null are removed, as in the work-board mapping.
            // No AttachedData is set, so this result carries no filter lists.
            var dataList = self.DataList
                                  .Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i))
                                  .Where(i => i.SuyonggaInfo != null);

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);

        }


        // 수용가 유지보수 게시판 상세 조회 응답 DTO
        public static MaintenanceBoardDetailItemDtoViewModel ToQuarelixBasicType(this SuyonggaMaintenanceBoardDetailResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Starting from an empty list means AttatchedFileInfoList is never null, even when
            // DataList is null or empty.
            var attatchedFileInfoList = new List<FileInfoViewModel>();

            if (!self.DataList.IsNullOrEmpty())
            {
                foreach (var i in self.DataList)
                {
                    // Entries with a null, empty or whitespace FileGroupKey are skipped entirely,
                    // as are null entries.
                    if ((i != null) && !string.IsNullOrWhiteSpace(i.FileGroupKey))
                    {
                        // A converted file that comes back null is silently left out, so the list
                        // can be shorter than the qualifying entries.
                        var attatchedFileInfo = i.ToQuarelixBasicType();

                        if (attatchedFileInfo != null)
                        {
                            // Files that share a FileGroupKey end up with the same CustomKey,
                            // which lets them be grouped together later.
                            attatchedFileInfo.CustomKey = i.FileGroupKey; // 그룹핑 키

                            attatchedFileInfoList.Add(attatchedFileInfo);
                        }
                    }
                }
            }

            // Each part is converted through ?., so a part missing from the response becomes null
            // in the detail model. The comm-test list is left as a deferred Select, unlike the
            // attachment list, which is already materialized.
            MaintenanceBoardDetailItemDtoViewModel ret = new MaintenanceBoardDetailItemDtoViewModel(null)
            {
                SuyonggaTotalInfo = self.targetInfo?.ToQuarelixBasicSuyonggaTotalInfoType(),
                SuyonggaTotalInfoBefore = self.BeforeTargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType(),
                MeterUnitInstallResultInfo = self.MeterUnitInstallResult?.ToQuarelixBasicType(),
                RemoteUnitInstallResultInfo = self.RmUnitInstallResult?.ToQuarelixBasicType(),
                RemoteUnitInstallCommTestResultInfoList = self.RmUnitInstallCommTestResultList?.Select(i => i.ToQuarelixBasicType()),

                AttatchedFileInfoList = attatchedFileInfoList
            };

            return ret;
        }


        #region 이상수용가 기준설정 관련

        // 기기 알람 예외 설정 리스트 응답 DTO
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this DeviceAlarmExceptSettingListResponseDTO self)
        {
            // The element conversion here is an extension on the item type. It is separate from
            // the ToQuarelixBasicSuyonggaTotalInfoType used for the board lists.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Unlike the board lists, nothing is filtered before or after conversion, so every
            // DataList item is mapped one-to-one.
            var dataList = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }


        // 이상사용량기준 리스트 응답 DTO
        public static PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemDtoViewModel> ToQuarelixBasicType(this AbnormalThresSettingResponseDTO self)
        {
            // The validity check and paging pass-through follow the same pattern as the other list
            // conversions.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Each threshold item is converted by its own extension, and the results are wrapped
            // without filtering.
            var dataList = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }

        // 이상사용량 기본 설정 리스트 응답 DTO
        public static PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel> ToQuarelixBasicType(this RecordAbnormalThresSettingListResponseDTO self)
        {
            // Same validity check as above; a failed check returns null rather than an empty page.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Default-setting records map one-to-one into record default view models.
            var dataList = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }


        // 이상사용량기준 리스트 응답 DTO
        public static PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDtoViewModel> ToQuarelixBasicType(this RecordAbnormalThresSettingDetailResponseDTO self)
        {
            // Same validity check as above; a failed check returns null rather than an empty page.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Detail records are mapped one-to-one, and the server paging values are kept as sent.
            var dataList = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }


        // 이상사용량 예외 설정 리스트 조회 응답 DTO
        public static PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel> ToQuarelixBasicType(this AbnormalThresSettingExceptListResponseDTO self)
        {
            // Same validity check as above; a failed check returns null rather than an empty page.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Exception settings map one-to-one, with no filtering of the items.
            var dataList = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }


        // 이상사용량 예외 설정 상세 조회 응답 DTO
        public static PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel> ToQuarelixBasicType(this AbnormalThresSettingExceptDetailResponseDTO self)
        {
            // Any sub-object or sub-list the server leaves out stays null in the result.
            var abnormalUsageCriteriaItemExcept = self.AbnormalThresSettingExcept?.ToQuarelixBasicType();
            // No IsValidGetResponseBaseDTO check is made here, unlike every other conversion in
            // this file. Each sub-list is projected lazily and only materialized at construction
            // below.
            var abnormalUsageCriteriaItemExceptTypeList = self.AbnormalThresSettingExceptTypeList?.Select(i => i.ToQuarelixBasicType());
            var abnormalUsageCriteriaItemByCaliberList = self.AbnormalThresSettingMeterGuList?.Select(i => i.ToQuarelixBasicType());
            var abnormalUsageCriteriaItemByBusinessSectorList = self.AbnormalThresSettingUpJongList?.Select(i => i.ToQuarelixBasicType());
            var abnormalUsageCriteriaItemBySuyonggaList = self.AbnormalThresSettingSuyonggaList?.Select(i => i.ToQuarelixBasicType());


            // ToList turns each deferred projection into a concrete list, so the detail model
            // holds fixed data, while a null source stays null through ?.ToList().
            var infoExt = new AbnormalUsageCriteriaItemExceptDetailDtoViewModel(null)
            {
                AbnormalUsageCriteriaItemExcept = abnormalUsageCriteriaItemExcept,
                AbnormalUsageCriteriaItemExceptTypeList = abnormalUsageCriteriaItemExceptTypeList?.ToList(),
                AbnormalUsageCriteriaItemByCaliberList = abnormalUsageCriteriaItemByCaliberList?.ToList(),
                AbnormalUsageCriteriaItemByBusinessSectorList = abnormalUsageCriteriaItemByBusinessSectorList?.ToList(),
                AbnormalUsageCriteriaItemBySuyonggaList = abnormalUsageCriteriaItemBySuyonggaList?.ToList()
            };

            // The single composed detail is placed in a one-element list so it can travel in the
            // same paginated wrapper as the list results.
            var dataList = new List<AbnormalUsageCriteriaItemExceptDetailDtoViewModel> { infoExt };

            // The filtered count, total page count and page index are all fixed at 1, because a
            // detail response always yields exactly this one item.
            return new PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>(1, 1, 1, dataList);
        }

        #endregion





    }
}
