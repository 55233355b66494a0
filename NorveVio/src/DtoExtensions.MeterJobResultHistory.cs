/*
 * Converts between server DTOs and the view models for meter unit work. A progress-trend response
 * becomes a trend view model. The work-result-history query parameters become a list request DTO,
 * built from one filter per category group in the query filter's items, the detail fields of the
 * current filter item, and the payloads of the toggle selections. The list response becomes a
 * paged result whose rows are converted one by one, with the returned status lists rebuilt as
 * selectable filter items and attached alongside the rows.
 */
using System;
using System.Linq;
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;


// ==================================================================
/// <summary>
/// Dto <-> ViewModel 数据转换处理类
/// </summary>
// ==================================================================
namespace NorveVio
{
    public static partial class DtoExtensions
    {
        // ------------------------------------------------
        /// <summary>
        /// 計量機作業進捗推移レスポンスの変換
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        // ------------------------------------------------
        public static MeterUnitWorkProgressTrendDtoViewModel ToQuarelixBasicType(this MeterJobCompanyInstallProgressTrendResponseDTO self)
        {
            // A response that fails the shared base validation yields null rather than a partly
            // filled view model, so callers must handle a null result.
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return null;
            }

            // With no HisProject, the project name falls back to an empty string and both dates
            // fall back to DateTime.UnixEpoch (1970-01-01). Otherwise the dates are parsed from
            // yyyyMMdd text, so "20240315" gives 15 March. Both person-in-charge objects are
            // always created; a null HisProjectCompanyMap only leaves their Name and Contact null.
            // Counts, dates and DataList are copied as received.
            MeterUnitWorkProgressTrendDtoViewModel rst = new()
            {
                ProjectName               = self.HisProject == null ? "" : self.HisProject?.ProjectName,
                ContractDate              = self.HisProject != null ? self.HisProject.StartDt.TryParseExtractWithFormat("yyyyMMdd")!.Value : DateTime.UnixEpoch,
                DueDate                   = self.HisProject != null ? self.HisProject.CompleteDueDt.TryParseExtractWithFormat("yyyyMMdd")!.Value  : DateTime.UnixEpoch,
                CompanyName               = self.ConsCompanyInfo == null ? "" : self.ConsCompanyInfo?.CompanyName,
                CommunicationPlan         = self.HisProjectCompanyMap?.JurisdictionArea,
                SalesManager              = new PersonInChargeViewModel()
                {
                    Name                  = self.HisProjectCompanyMap?.SalesMngName,
                    Contact               = self.HisProjectCompanyMap?.SalesMngTelNo,
                },
                OnSiteManager             = new PersonInChargeViewModel()
                {
                    Name                  = self.HisProjectCompanyMap?.FieldMngName,
                    Contact               = self.HisProjectCompanyMap?.FieldMngTelNo,
                },
                ContractCount             = self.ContractCnt,
                CompleteJobCount          = self.CompleteJobCnt,
                ImPossibleJobCount        = self.ImPossibleJobCnt,
                StackedJobCount           = self.StackedJobCnt,
                StackedHeadCount          = self.StackedHeadCnt,
                StackedHeadInputCount     = self.StackedUniqueHeadCnt,
                AvgJobCount               = self.AvgJobCnt,
                MaxJobCount               = self.MaxJobCnt,
                MaxJobDate                = self.MaxJobDt,
                MinJobDate                = self.MinJobDt,
                MinJobCount               = self.MinJobCnt,
                AvgHeadCount              = self.AvgHeadCnt,
                MaxHeadDate               = self.MaxHeadDt,
                MaxHeadCount              = self.MaxHeadCnt,
                MinHeadDate               = self.MinHeadDt,
                MinHeadCount              = self.MinHeadCnt,
                MeterUnitJobProgressTrend = self.DataList,
            };

            // The returned view model holds the response's DataList itself, not a copy.
            return rst;
        }

        // ----------------------------------------------------------
        /// <summary>
        /// 計量機作業結果履歴リクエストの変換
        /// </summary>
        /// <param name="self">検索フィルタ設定</param>
        /// <returns></returns>
        // ----------------------------------------------------------
        public static MeterJobResultHisListRequestDTO ToDtoType(this MeterUnitWorkResultHistoryQueryParameterDtoViewModel self)
        {
            // A null parameter object throws at once instead of producing an empty request.
            if (self == null) { throw new ArgumentNullException(nameof(self)); }
            // The `as` cast yields null when the current filter item is another type. The date
            // range, worker and fault-reason fields below are read from this item.
            var subItemFilterItem = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitWorkResultHistoryDtoViewModel;

            // カテゴリ別に集約化されたフィルタを取得
            var Require01FilterItem = self
                .QueryFilterVM
                .QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

            // Groups are matched by comparing DESCRIPTION attribute text, not enum values, so any
            // group whose description equals that of 계량기 is selected. The Where is deferred; it
            // runs only when First() is called in the initializer, and First() throws if no item
            // matches.
            var Require02FilterItem = self
                .QueryFilterVM
                .QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

            // Same matching for the 과금정보 group, whose first match becomes FilterChargingInfo.
            // Together with the 수용가 group above, all three groups must be present in
            // QueryFilterItems.
            var Require03FilterItem = self
                .QueryFilterVM
                .QueryFilterItems
                .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.과금정보.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

            // APIの仕様としてフィルタ設定はnullable前提のプロパティタイプではあるが、 
            // 対象フィルタがnullの場合は ターゲットフィルタの条件（デフォルトのターゲットフィルタID=０）で検索されてしまうため、
            // nullの場合は別途ダミー登録するか一部条件を指定できるようにする対応
            var requestDto = new MeterJobResultHisListRequestDTO()
            {
                TargetFilterType                      = self.TargetFilter,

                // 絞込み
                FilterSuyonggaInfo                    = ToFilterSuyonggaDtoType(Require01FilterItem.First()),
                FilterMeterUnitInfo                   = ToFilterMeterUnitDtoType(Require02FilterItem.First()),
                FilterChargingInfo                    = ToFilterChargingInfoDtoType(Require03FilterItem.First()),

                // 先に取得した対象リストのInfo
                TargetIdList                          = self.TargetIdList,

                // 作業結果履歴から追加されたInfo
                ReqDateType                           = subItemFilterItem!.SelectedReqDateType,
                FromDateTime                          = subItemFilterItem!.StartDate,
                ToDateTime                            = subItemFilterItem!.EndDate.EndOfDay(),
                Worker                                = subItemFilterItem!.Worker,
                MeterJobResultApplyRequestStatusList  = self.ToggleFilterVM.MeterJobResultApplyRequestStatusList .Select(i => i.Payload),
                MeterJobResultApplyRequestStatusList2 = self.ToggleFilterVM.MeterJobResultApplyRequestStatusList2.Select(i => i.Payload),
                MeterWorkDivisionStatusList           = self.ToggleFilterVM.MeterWorkTypeList                   .Select(i => i.Payload),
                MeterWorkReasonStatusList             = self.ToggleFilterVM.MeterWorkReasonList                 .Select(i => i.Payload),
                ReplyReasonCode                       = subItemFilterItem!.SelectedFaultReasonOnMeterUnitList.IsDummy  ? string.Empty : subItemFilterItem!.SelectedFaultReasonOnMeterUnitList.MstCode,
                ReplyProcessCode                      = subItemFilterItem!.SelectedFaultReasonHandleOnMeterUnit.IsDummy ? string.Empty : subItemFilterItem!.SelectedFaultReasonHandleOnMeterUnit.MstCode,
                MeterJobResultTypeStatusList          = self.ToggleFilterVM.MeterJobResultTypeStatusList        .Select(i => i.Payload),
                MeterJobResultAddInfoList             = self.ToggleFilterVM.MeterJobResultAddInfoList           .Select(i => i.Payload),
                MeterJobResultMngNoteList             = self.ToggleFilterVM.MeterJobResultMngNoteList           .Select(i => i.Payload),
                MeterJobResultNotSyncPeriodList       = self.ToggleFilterVM.MeterJobResultNotSyncPeriodList     .Select(i => i.Payload),
            };

            // The Select projections inside the request are deferred LINQ queries. The toggle
            // items' Payload values are read when the request lists are enumerated, not when this
            // method returns.
            return requestDto;
        }

        /// <summary>
        /// Builds the paged result for the work-result-history list. Each status list in the
        /// response becomes a sequence of selectable filter items. These are stored on a new
        /// MeterUnitWorkResultHistoryDtoViewModel, which travels as AttachedData next to the
        /// converted rows.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobResultHisListResponseDTO self)
        {
            // 検索条件（）メモリ内保管
            var meterUnitJobResultHisQueryParameter                                 = new MeterUnitWorkResultHistoryDtoViewModel();
            // Each item's label comes from the NAME display attribute of ItemId cast to
            // MeterJobResultApplyRequest. Check state, marking and Cnt1 are taken from the
            // response item. Color is chosen by status: 반영요청_자료출력_미완료 gets MngRst_작업불가,
            // 반영요청_자료출력_완료 gets MngRst_완료, and anything else gets Default.
            var meterJobResultApplyRequestStatusList                                = self.MeterJobResultApplyRequestStatusList .Select(i => new SelectableItemViewModel<FilterStatusInfo>(((MeterJobResultApplyRequest)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1) { DataColorType = ((MeterJobResultApplyRequest)i.ItemId == MeterJobResultApplyRequest.반영요청_자료출력_미완료 ? DataColorType.MngRst_작업불가 : ((MeterJobResultApplyRequest)i.ItemId == MeterJobResultApplyRequest.반영요청_자료출력_완료 ? DataColorType.MngRst_완료 : DataColorType.Default)) });
            // The second apply-request list uses the same label and color rules as the first; only
            // the source list differs.
            var meterJobResultApplyRequestStatusList2                               = self.MeterJobResultApplyRequestStatusList2.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((MeterJobResultApplyRequest)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1) { DataColorType =((MeterJobResultApplyRequest)i.ItemId == MeterJobResultApplyRequest.반영요청_자료출력_미완료 ? DataColorType.MngRst_작업불가 : ((MeterJobResultApplyRequest)i.ItemId == MeterJobResultApplyRequest.반영요청_자료출력_완료 ? DataColorType.MngRst_완료 : DataColorType.Default)) });
            // Unlike the apply-request lists, the label here is the response's ItemName and no
            // DataColorType is set.
            var meterUnitWorkTypeStatusList                                         = self.MeterWorkDivisionStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var meterUnitWorkReasonStatusList                                       = self.MeterWorkReasonStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            // Here ItemId is read as MngRst. 작업불가 maps to MngRst_작업불가, 완료 maps to MngRst_완료, and
            // other results are Default. For example, an item whose ItemId casts to MngRst.완료 is
            // shown with the completed color.
            var meterUnitWorkResultTypeStatusList                                   = self.MeterJobResultTypeStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1) { DataColorType = ((MngRst)i.ItemId == MngRst.작업불가 ? DataColorType.MngRst_작업불가 : ((MngRst)i.ItemId == MngRst.완료 ? DataColorType.MngRst_완료 : DataColorType.Default)) });
            // The additional-info, management-note and not-synced-period lists follow the plain
            // ItemName pattern with no color.
            var meterUnitWorkResultAdditionalInfoStatusList                         = self.MeterJobResultAddInfoList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var meterUnitWorkResultManagementNotificationMatterStatusList           = self.MeterJobResultMngNoteList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));
            var meterUnitWorkResultMeterUnitNotcoordinatedPeriodStatusList          = self.MeterJobResultNotSyncPeriodList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));

            // The properties receive the deferred sequences themselves, so each item view model is
            // created anew every time a property is enumerated.
            meterUnitJobResultHisQueryParameter.MeterJobResultApplyRequestStatusList   = meterJobResultApplyRequestStatusList;
            meterUnitJobResultHisQueryParameter.MeterJobResultApplyRequestStatusList2  = meterJobResultApplyRequestStatusList2;
            meterUnitJobResultHisQueryParameter.MeterWorkTypeList                      = meterUnitWorkTypeStatusList;
            meterUnitJobResultHisQueryParameter.MeterWorkReasonList                    = meterUnitWorkReasonStatusList;
            meterUnitJobResultHisQueryParameter.MeterJobResultTypeStatusList           = meterUnitWorkResultTypeStatusList;
            meterUnitJobResultHisQueryParameter.MeterJobResultAddInfoList              = meterUnitWorkResultAdditionalInfoStatusList;
            meterUnitJobResultHisQueryParameter.MeterJobResultMngNoteList              = meterUnitWorkResultManagementNotificationMatterStatusList;
            meterUnitJobResultHisQueryParameter.MeterJobResultNotSyncPeriodList        = meterUnitWorkResultMeterUnitNotcoordinatedPeriodStatusList;

            // レスポンスを内部ビューモデルに変換
            var dtoViewModelsOfTargetInfo    = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));
            // Paging values come straight from the response, and each DataList row goes through
            // ToQuarelixBasicSuyonggaTotalInfoType lazily. The rebuilt filter state rides along as
            // AttachedData.
            var rst = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dtoViewModelsOfTargetInfo)
            {
                AttachedData = meterUnitJobResultHisQueryParameter
            };

            // Unlike the trend conversion, this method runs no base validation and does not return
            // null.
            return rst;
        }
    }
}
