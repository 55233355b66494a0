/*
 * Turns a monthly charge usage response into the paged view model the screen shows. The response
 * is checked first. Its three status lists become filter items, which are gathered, with the
 * response's send-status totals, into one toggle-filter object. Each data row becomes a customer
 * total-info view model with its monthly charge detail attached. The result wraps those rows with
 * the response's own paging values and carries the filter object as AttachedData.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using PellaRen;
using FenteTro;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        // 월간 요금 사용량 조회 응답 메시지 DTO -> 화면에 표시하는 ViewModel
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MonthChargeGumchimUsageResponseDTO self)
        {
            // If the validity check fails, the method returns null instead of an empty page, so
            // callers must handle null.
            if (!self.IsValidGetResponseBaseDTO<TaxGumchimSend>())
            {
                return null;
            }

            // Entries are added in the fixed order 1, 0, 3, 2, 20, 21, whatever their order in the
            // response. Entries with any other ItemId, or whose ItemType is not Enum, are dropped,
            // and an empty or null TaxSendStatusList gives an empty list.
            var taxSendStatusList = new List<SelectableItemViewModel<FilterStatusInfo>>();
            if (!self.TaxSendStatusList.IsNullOrEmpty())
            {
                { // ItemId 1
                    // FirstOrDefault keeps only the first matching entry, so a duplicate ItemId in
                    // the response is ignored.
                    var item = self.TaxSendStatusList.Where(i => i.ItemType == ItemType.Enum && i.ItemId == 1).FirstOrDefault();
                    if (item != null)
                    {
                        string displayText = ((TaxGumChimSendStatus)item.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        // The N0 format adds group separators and no decimals, so Cnt1 = 1234 and
                        // Cnt2 = 5 give "1,234 (수기대체: 5)" (the separator depends on the current
                        // culture).
                        string newCntValue = $"{item.Cnt1:N0} (수기대체: {item.Cnt2:N0})";
                        
                        taxSendStatusList.Add(new SelectableItemViewModel<FilterStatusInfo>(displayText, item.IsChecked, item, true, item.IsMarking, false, 0, item.Cnt1, newCntValue) { ItemValueByEnum = (TaxGumChimSendStatus)item.ItemId });
                    }
                }
                { // ItemId 0
                    var item = self.TaxSendStatusList.Where(i => i.ItemType == ItemType.Enum && i.ItemId == 0).FirstOrDefault();
                    if (item != null)
                    {
                        string displayText = ((TaxGumChimSendStatus)item.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        string newCntValue = $"{item.Cnt1:N0} (수기대체: {item.Cnt2:N0})";

                        taxSendStatusList.Add(new SelectableItemViewModel<FilterStatusInfo>(displayText, item.IsChecked, item, true, item.IsMarking, false, 0, item.Cnt1, newCntValue) { ItemValueByEnum = (TaxGumChimSendStatus)item.ItemId });
                    }
                }
                { // 계산서발송완료(3)
                    var item = self.TaxSendStatusList.Where(i => i.ItemType == ItemType.Enum && i.ItemId == 3).FirstOrDefault();  // LanvoRix.TaxGumChimSendStatus.계산서발송완료 -> 3
                    if (item != null)
                    {
                        string displayText = ((TaxGumChimSendStatus)item.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        
                        // No formatted count string is passed here, so status 3 shows only its
                        // Cnt1 count, without the 수기대체 part that statuses 1, 0 and 20 carry.
                        taxSendStatusList.Add(new SelectableItemViewModel<FilterStatusInfo>(displayText, item.IsChecked, item, true, item.IsMarking, false, 0, item.Cnt1) { ItemValueByEnum = (TaxGumChimSendStatus)item.ItemId });
                    }
                }
                { // 강제검침(2)
                    var item = self.TaxSendStatusList.Where(i => i.ItemType == ItemType.Enum && i.ItemId == 2).FirstOrDefault();  // LanvoRix.TaxGumChimSendStatus.강제검침 -> 2
                    if (item != null)
                    {
                        string displayText = ((TaxGumChimSendStatus)item.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);

                        // IsHighlighted is set only for status 2 and status 21.
                        taxSendStatusList.Add(new SelectableItemViewModel<FilterStatusInfo>(displayText, item.IsChecked, item, true, item.IsMarking, false, 0, item.Cnt1) { ItemValueByEnum = (TaxGumChimSendStatus)item.ItemId, IsHighlighted = true });
                    }
                }
                { // 불가(20)
                    var item = self.TaxSendStatusList.Where(i => i.ItemType == ItemType.Enum && i.ItemId == 20).FirstOrDefault();  // LanvoRix.TaxGumChimSendStatus.불가 -> 20
                    if (item != null)
                    {
                        string displayText = ((TaxGumChimSendStatus)item.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        string newCntValue = $"{item.Cnt1:N0} (수기대체: {item.Cnt2:N0})";

                        taxSendStatusList.Add(new SelectableItemViewModel<FilterStatusInfo>(displayText, item.IsChecked, item, true, item.IsMarking, false, 0, item.Cnt1, newCntValue) { ItemValueByEnum = (TaxGumChimSendStatus)item.ItemId });
                    }
                }
                { // 요금명세서발송완료(21)
                    var item = self.TaxSendStatusList.Where(i => i.ItemType == ItemType.Enum && i.ItemId == 21).FirstOrDefault();  // LanvoRix.TaxGumChimSendStatus.요금명세서발송완료 -> 21
                    if (item != null)
                    {
                        string displayText = ((TaxGumChimSendStatus)item.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);

                        taxSendStatusList.Add(new SelectableItemViewModel<FilterStatusInfo>(displayText, item.IsChecked, item, true, item.IsMarking, false, 0, item.Cnt1) { ItemValueByEnum = (TaxGumChimSendStatus)item.ItemId, IsHighlighted = true });
                    }
                }
            }

            // Unlike TaxSendStatusList, this list is not null-checked before Select, so it must be
            // present. Select is deferred, so these view models are built each time the sequence
            // is enumerated, not here.
            var unableTaxSendStatusList = self.UnableTaxSendStatusList.Select(i => {
                string displayText = ((TaxGumChimAbnormalStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
                return new SelectableItemViewModel<FilterStatusInfo>(displayText, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1) { ItemValueByEnum = (TaxGumChimAbnormalStatus)i.ItemId };
            });

            // The label comes straight from ItemName rather than from an enum display attribute,
            // because ItemId is not cast to an enum for this list.
            var suyonggaStatusByRegularDayList = self.SuyonggaStatusByGumchimIl.Select(i => {
                return new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1);
            });

            var item8AttachedData = new MonthlyCostUsageAnalysisToggleFilterDtoViewModel()
            {
                GumchimSendStatusTotalCount = self.GumchimSendStatusTotalCount,
                GumchimSendNotCompleteTotalCount = self.GumchimSendNotCompleteTotalCount,
                GumchimSendAbnormalTotalCount = self.GumchimSendAbnormalTotalCount,
                TaxSendStatusList = taxSendStatusList,
                UnableTaxSendStatusList = unableTaxSendStatusList,
                SuyonggaStatusByRegularDayList = suyonggaStatusByRegularDayList,
            };

            List<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoViewModels = new List<SuyonggaTotalInfoDtoViewModel>();
            // The foreach casts each DataList element to TaxGumchimSend.
            foreach (TaxGumchimSend singleItem in self.DataList)
            {
                // The row is read as a TargetInfo to build the customer part, and null rows are
                // skipped.
                TargetInfo item9 = singleItem;
                if (item9 == null)
                {
                    continue;
                }

                // 수용가 고객정보
                SuyonggaTotalInfoDtoViewModel item8 = item9.ToQuarelixBasicSuyonggaTotalInfoType();
                // Rows whose customer conversion returns null are skipped, so the returned page
                // can hold fewer rows than DataList.
                if (item8 == null)
                {
                    continue;
                }
                
                // 월간 요금 세부정보
                item8.MonthlyChargeLinkHistoryItem = singleItem.ToQuarelixBasicType();
                suyonggaTotalInfoDtoViewModels.Add(item8);
            }

            // FilteredResultCount, TotalPageCount and PageIndex are copied from the response, not
            // recounted, so they do not change when rows are skipped above.
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, suyonggaTotalInfoDtoViewModels) { AttachedData = item8AttachedData };
        }
    }
}
