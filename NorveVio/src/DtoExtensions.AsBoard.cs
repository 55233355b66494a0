using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Turns an AS board list response into a paged result of converted items, with the board's
        /// filter options attached as AttachedData. It returns null when IsValidGetResponseBaseDTO
        /// rejects the response, so callers must handle a missing result.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this AsBoardListResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self))
            {
                return null;
            }

            // This query is deferred, not materialized: each enumeration of the result re-runs
            // ToQuarelixBasicSuyonggaTotalInfoType on every DTO item. Items whose converted
            // SuyonggaInfo is null are dropped from the page.
            var suyonggaTotalInfo = self.DataList.Select(i =>
            {
                return ToQuarelixBasicSuyonggaTotalInfoType(i);
            }).Where(i => i.SuyonggaInfo != null);

            var asStatusList = self.AsStatusList.Select(i =>
            {
                // Every status entry starts unselected and not highlighted, with itemValue 0. The
                // four counts are packed into the description, so Cnt1..Cnt4 of 10, 3, 5, 2 show
                // as "10 (3 / 5 / 2)".
                return new SelectableItemViewModel<ItemStatusInfo>(displayName: i.ItemName, isSelected: false, payload: i, isHighlighted: false, isNew: false, itemKey: i.ItemId, itemValue: 0, description: $"{i.Cnt1} ({i.Cnt2} / {i.Cnt3} / {i.Cnt4})");
            });

            // Company entries use the same layout as the status entries above, but are ordered by
            // display name.
            var companyStatusList = self.CompanyStatusList.Select(i =>
            {
                return new SelectableItemViewModel<ItemStatusInfo>(displayName: i.ItemName, isSelected: false, payload: i, isHighlighted: false, isNew: false, itemKey: i.ItemId, itemValue: 0, description: $"{i.Cnt1} ({i.Cnt2} / {i.Cnt3} / {i.Cnt4})");
            }).OrderBy(i => i.DisplayName);

            var filterStatusInfo = new FilterStatusInfo();

            // The null-conditional means a missing reply-reason list leaves the matching filter
            // property null, not empty. Selection, highlight and new flags are copied from the
            // DTO, and Cnt1 becomes the item value.
            var replyReasonFilterList = self.ReplyReasonFilterList?.Select(i =>
            {
                return new SelectableItemViewModel<FilterStatusInfo>(displayName: i.ItemName, isSelected: i.IsChecked, payload: i, isHighlighted: i.IsMarking, isNew: i.IsNew, itemKey: i.ItemId, itemValue: i.Cnt1);
            });

            var replyProcessFilterList = self.ReplyProcessFilterList?.Select(i =>
            {
                return new SelectableItemViewModel<FilterStatusInfo>(displayName: i.ItemName, isSelected: i.IsChecked, payload: i, isHighlighted: i.IsMarking, isNew: i.IsNew, itemKey: i.ItemId, itemValue: i.Cnt1);
            });

            var completePeriodFilterList = self.CompletePeriodFilterList?.Select(i =>
            {
                return new SelectableItemViewModel<FilterStatusInfo>(displayName: i.ItemName, isSelected: i.IsChecked, payload: i, isHighlighted: i.IsMarking, isNew: i.IsNew, itemKey: i.ItemId, itemValue: i.Cnt1);
            });

            // Collects the built lists into one filter view model; the per-company section is
            // added below only when company data exists.
            var asBoardFilter = new ASRequestNoticeBoardToggleFilterDtoViewModel()
            {
                WaitingByRequestTypeStatusList = asStatusList,
                WaitingByRequestTargetStatusList = companyStatusList,
                ReplyReasonFilterList = replyReasonFilterList,
                ReplyProcessFilterList = replyProcessFilterList,
                CompletePeriodFilterList = completePeriodFilterList
            };

            // With no company filter entries, the three ProcessingResultByRequestTarget properties
            // are never assigned on the filter.
            if (!self.CompanyFilterStatusList.IsNullOrEmpty())
            {
                List<SelectableItemViewModel<IEnumerable<SelectableItemViewModel<FilterStatusInfo>>>> processingResultByRequestTargetStatusList = [];
                List<SelectableItemViewModel<ItemStatusInfo>> processingResultByRequestTargetStatusOnAsStatusStandByList = [];

                // Entries without CompanyInfo are excluded, and the rest are visited in
                // company-name order.
                var companyFilterStatusInfoList = self.CompanyFilterStatusList.Where(i => i.CompanyInfo != null).OrderBy(i => i.CompanyInfo!.CompanyName);

                foreach (var item in companyFilterStatusInfoList)
                {
                    if (item.CompanyInfo == null)
                    {
                        LogUtil.AddLog("CompanyFilterStatusList SystemConfigItemByCompanyInfo is NULL!");
                        continue;
                    }

                    // The four default entries below all share this one fresh FilterStatusInfo, so
                    // they get the same selection, highlight, key and count values from a new
                    // instance.
                    var pstatusInfo = new FilterStatusInfo();

                    // This fixed list of four statuses is the fallback for a company whose own
                    // status list is null or empty. Only 처리중 and 처리불가 get a DataColorType here.
                    List<SelectableItemViewModel<FilterStatusInfo>> pasStatusList =
                    [
                        new SelectableItemViewModel<FilterStatusInfo>(displayName: AsStatus.대기.GetDisplayAttributeInfo(DisplayAttrType.NAME), isSelected: pstatusInfo.IsChecked, payload: pstatusInfo, isHighlighted: pstatusInfo.IsMarking, itemKey: pstatusInfo.ItemId, itemValue: pstatusInfo.Cnt1) { ItemValueByEnum = AsStatus.대기 },
                        new SelectableItemViewModel<FilterStatusInfo>(displayName: AsStatus.처리중.GetDisplayAttributeInfo(DisplayAttrType.NAME), isSelected: pstatusInfo.IsChecked, payload: pstatusInfo, isHighlighted: pstatusInfo.IsMarking, itemKey: pstatusInfo.ItemId, itemValue: pstatusInfo.Cnt1) { ItemValueByEnum = AsStatus.처리중, DataColorType = DataColorType.AsStatus_처리중 },
                        new SelectableItemViewModel<FilterStatusInfo>(displayName: AsStatus.완료.GetDisplayAttributeInfo(DisplayAttrType.NAME), isSelected: pstatusInfo.IsChecked, payload: pstatusInfo, isHighlighted: pstatusInfo.IsMarking, itemKey: pstatusInfo.ItemId, itemValue: pstatusInfo.Cnt1) { ItemValueByEnum = AsStatus.완료 },
                        new SelectableItemViewModel<FilterStatusInfo>(displayName: AsStatus.처리불가.GetDisplayAttributeInfo(DisplayAttrType.NAME), isSelected: pstatusInfo.IsChecked, payload: pstatusInfo, isHighlighted: pstatusInfo.IsMarking, itemKey: pstatusInfo.ItemId, itemValue: pstatusInfo.Cnt1) { ItemValueByEnum = AsStatus.처리불가, DataColorType = DataColorType.MngRst_완료 },
                    ];

                    var actualasStatusList = pasStatusList;

                    if (!item.AsStatusList.IsNullOrEmpty())
                    {
                        // When the company supplies its own statuses, they replace the defaults.
                        // Each ItemId is cast to AsStatus to get both the display name and
                        // ItemValueByEnum, so ItemId must hold an AsStatus value.
                        actualasStatusList = item.AsStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(displayName: ((AsStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), isSelected: i.IsChecked, payload: i, isHighlighted: i.IsMarking, isNew: false, itemKey: i.ItemId, itemValue: i.Cnt1) { ItemValueByEnum = (AsStatus)i.ItemId }).ToList();

                        // Applies the same color rule as the defaults, so 처리중 and 처리불가 look the
                        // same whichever list is used. Other statuses keep their default color.
                        foreach (var selectableItem in actualasStatusList)
                        {
                            if ((AsStatus)selectableItem.ItemValueByEnum == AsStatus.처리중)
                            {
                                selectableItem.DataColorType = DataColorType.AsStatus_처리중;
                            }
                            else if ((AsStatus)selectableItem.ItemValueByEnum == AsStatus.처리불가)
                            {
                                selectableItem.DataColorType = DataColorType.MngRst_완료;
                            } 
                        }
                    }

                    // One group entry per company, keyed by CompanyId and holding that company's
                    // status entries as payload. Its display name wraps the company name in a
                    // fixed prefix and parentheses.
                    var asStatusStandBy = new SelectableItemViewModel<IEnumerable<SelectableItemViewModel<FilterStatusInfo>>>
                        (displayName: "업체(" + item.CompanyInfo.CompanyName + ")", isSelected: false, payload: actualasStatusList, isHighlighted: false, itemKey: item.CompanyInfo.CompanyId);

                    processingResultByRequestTargetStatusList.Add(asStatusStandBy);
                }

                // Every display name shares the same prefix, so this sort orders the groups by
                // company name.
                processingResultByRequestTargetStatusList = processingResultByRequestTargetStatusList.OrderBy(i => i.DisplayName).ToList();

                // The raw DTO list is stored next to the built view models, so consumers can still
                // reach the original company data.
                asBoardFilter.ProcessingResultByRequestTargetStatusRawList = self.CompanyFilterStatusList;
                asBoardFilter.ProcessingResultByRequestTargetStatusList = processingResultByRequestTargetStatusList;
                asBoardFilter.ProcessingResultByRequestTargetStatusOnAsStatusStandByList = processingResultByRequestTargetStatusOnAsStatusStandByList;
            }

            // Page counts and index are passed through unchanged from the response, and the filter
            // view model rides along as AttachedData.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, suyonggaTotalInfo)
            {
                AttachedData = asBoardFilter,
            };
        }

        /// <summary>
        /// The approval board variant runs the same validation and item conversion but builds no
        /// filter data, so AttachedData stays unset.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this AsApprovalMngBoardListResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self))
            {
                return null;
            }

            // As in the AS board overload, this query is deferred and drops items whose converted
            // SuyonggaInfo is null.
            var suyonggaTotalInfo = self.DataList.Select(i =>
            {
                return ToQuarelixBasicSuyonggaTotalInfoType(i);
            }).Where(i => i.SuyonggaInfo != null);

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, suyonggaTotalInfo);
        }

    }
}
