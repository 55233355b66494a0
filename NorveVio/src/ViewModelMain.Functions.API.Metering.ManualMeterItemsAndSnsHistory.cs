/*
 * Five requests to the metering part of the server live here: register, change or delete one
 * manual meter reading, delete several readings, fetch the base info for a reading, fetch the
 * regular metering date range, and fetch one page of SNS notification history. Each public method
 * follows the same path on a thread-pool task. It logs the call, checks its inputs, builds a
 * request DTO, awaits App.Current.CommunicationService.SendMessage with an action type and JSON,
 * then casts DtoDataObject to the expected result type. On failure it builds error text, logs it
 * and can optionally show it through DialogManager on Overlay. Exceptions thrown inside each task
 * body are caught and returned as a failed DataQueryResult, so callers check the result instead of
 * catching.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Markup;
using System.Windows.Automation;
using LanvoRix;
using Microsoft.Web.WebView2.Core;
using System.Text.Json;
using SciChart.Charting;
using System.Reflection.Emit;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 메인뷰모델 Functions(API) - 검침 관련
    /// </summary>
    public sealed partial class ViewModelMain : WindowViewModel
    {

        /// <summary>
        /// 수기검침 내역 등록 요청
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>>> DataQueryMeterHistoryByManualMeterHistoryItemRegister(
            MeteringResultItemDtoViewModel targetItem,
            bool allSuccess = true,
            bool containsData = true,
            bool showMessagePopup = false
        )
        {
            // Task.Run moves the whole body, including the first log line and the input checks,
            // off the caller's thread. The caller awaits a DataQueryResult that bundles the
            // RunResult, the typed data and the error text.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and IsBackground flag are logged so the log shows which thread
                    // ran the request. targetItem?.EditMode uses the null-conditional operator so
                    // this log line still works when targetItem is null, before the check below
                    // rejects it.
                    LogUtil.AddLog($"{nameof(DataQueryMeterHistoryByManualMeterHistoryItemRegister)}: targetItem={targetItem}, EditMode={targetItem?.EditMode}, allSuccess={allSuccess}, containsData={containsData} "
                    + " (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")"
                    );

                    // errorLog stays null on success and is set only in the failure branch, so a
                    // null third value in the returned result means no error text was produced.
                    string errorLog = null;

                    // These checks sit inside the try, so a missing item, photo file info or
                    // TargetSuyongga produces a failed result carrying the exception message, and
                    // no request is sent.
                    ArgumentNullException.ThrowIfNull(targetItem, nameof(targetItem));
                    ArgumentNullException.ThrowIfNull(targetItem.EvidenceRegisterPhotoFileInfo);
                    ArgumentNullException.ThrowIfNull(targetItem.TargetSuyongga);



                    // The edit mode chooses the server operation: NEW becomes INSERT, MODIFY
                    // becomes UPDATE and DELETE becomes DELETE. Any other value throws, and the
                    // catch below turns that into a failed result before anything is sent.
                    var setType = targetItem.EditMode switch
                    {
                        EditModeType.NEW => SetType.INSERT,
                        EditModeType.MODIFY => SetType.UPDATE,
                        EditModeType.DELETE => SetType.DELETE,
                        _ => throw new Exception($"편집모드 오류{targetItem.EditMode}"),
                    };


                    // The view model is converted to its DTO shape and sent as Data. setType and
                    // containsData are passed through unchanged.
                    var dtoData = DtoExtensions.ToDtoType(targetItem);
                    var requestObj = new DirectMeterGumchimDataSetRequestDTO()
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = dtoData,
                    };



                    // The removal method below sends this same action type; only the SetType in
                    // the request differs between inserting, updating and deleting.
                    var dataResult = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimDataSetRequestDTO>(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_DATA,
                        DtoDataType.JSON,
                        requestObj);

                    RunResult queryResult = dataResult.QueryResult;
                    // The as-cast yields null instead of throwing when the response object has
                    // another type. A wrong type on a successful call therefore ends up in the
                    // null check below.
                    var resultData = dataResult.DtoDataObject as SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>;

                    // Success needs both a non-null RunResult and IsSuccess. A success without
                    // result data is still thrown as an error, so the catch turns it into a failed
                    // result rather than handing the caller a null payload.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // '오류' 오류
                        errorLog = $"[검침관리/수기검침 내역 등록 {Res.common_Fail}]" + "\r\n-" + queryResult.Reason;
                        // The error is logged with type ERROR and source PC whether or not a popup
                        // is requested.
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);


                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke instead of being shown
                            // directly from this pool thread.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On failure, resultData is whatever the cast produced, possibly null, and
                    // callers should rely on queryResult and errorLog.
                    return new DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Only the log gets the stack trace. The returned RunResult carries the
                    // exception type and message, and the message is also passed as the error
                    // text.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                    return new DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }





        /// <summary>
        /// 수기검침 내역 삭제 요청
        /// </summary>
        /// <param name="meteringResultItemList"></param>
        /// <param name="setType"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        [Obsolete]
        public Task<DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>>> DataQueryMeterHistoryByManualMeterHistoryItemRemove(
            IEnumerable<MeteringResultItemDtoViewModel> meteringResultItemList,
            SetType setType = SetType.DELETE,
            bool allSuccess = true,
            bool containsData = true,
            bool showMessagePopup = false
        )
        {
            // Items are sent one after another, and each request is awaited before the next is
            // built.
            return Task.Run(async () =>
            {
                try
                {
                    // Count() enumerates the sequence once just for logging, and the
                    // null-conditional keeps this line working when the list is null.
                    LogUtil.AddLog($"{nameof(DataQueryMeterHistoryByManualMeterHistoryItemRemove)}: meteringResultItemList.Len={meteringResultItemList?.Count()}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} "
                    + " (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")");

                    string errorLog = null;

                    ArgumentNullException.ThrowIfNull(meteringResultItemList, nameof(meteringResultItemList));
                    // Rejecting an empty list also means the loop below always runs at least once,
                    // so dataResult is assigned before it is read after the loop.
                    if (!meteringResultItemList.Any())
                        throw new Exception("TargetMeteringItemList.Count==0");



                    // The server takes one reading per request (DirectMeterGumchimDataSetRequestDTO
                    // carries a single OnsiteGumchim), so each item is sent on its own with the
                    // given SetType. The first failure stops the batch; its result is returned.
                    DataQueryDtoResult dataResult = null;
                    foreach (var item in meteringResultItemList)
                    {
                        // One bad item fails the whole batch before anything further is sent.
                        ArgumentNullException.ThrowIfNull(item, nameof(item));

                        // Each item becomes its own request with the same setType and
                        // containsData.
                        var requestObj = new DirectMeterGumchimDataSetRequestDTO()
                        {
                            SetType = setType,
                            ContainsData = containsData,
                            Data = DtoExtensions.ToDtoType(item),
                        };

                        dataResult = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimDataSetRequestDTO>(
                            DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_DATA,
                            DtoDataType.JSON,
                            requestObj);

                        // Items sent before the failing one stay sent and are not undone here. For
                        // example, with three items where the second fails, the first is applied,
                        // the third is never sent, and the second's response is returned.
                        if (dataResult.QueryResult == null || !dataResult.QueryResult.IsSuccess)
                            break;
                    }


                    // When every item succeeds, dataResult holds only the last item's response, so
                    // resultData describes only the last item.
                    RunResult queryResult = dataResult.QueryResult;
                    var resultData = dataResult.DtoDataObject as SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // '오류' 오류
                        errorLog = $"{Res.common_MeterHistoryDataByManual} {setType.GetDescription()} {Res.common_Fail}" + "\r\n-" + queryResult.Reason;
                        // The error text includes setType.GetDescription(), so the message names
                        // the operation that failed.
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);


                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                    return new DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }








        /// <summary>
        /// 수기검침 기초정보 조회 
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<MeteringResultItemDtoViewModel>> DataQueryMeterHistoryByManualMeterHistoryFundamentalInfo(
            MeteringResultItemDtoViewModel targetItem,
            bool allSuccess = true,
            bool containsData = true,
            bool showMessagePopup = false
        )
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterHistoryByManualMeterHistoryFundamentalInfo)}: targetItem={targetItem}, EditMode={targetItem?.EditMode}, allSuccess={allSuccess}, containsData={containsData} "
                    + " (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")"
                    );

                    string errorLog = null;

                    // Both MeteringDateTime and a non-blank SuyPkMain are required. SuyPkMain made
                    // only of whitespace is rejected as well, and MeteringDateTime.Value below
                    // relies on the null check here.
                    ArgumentNullException.ThrowIfNull(targetItem, nameof(targetItem));
                    ArgumentNullException.ThrowIfNull(targetItem.MeteringDateTime);
                    if (string.IsNullOrWhiteSpace(targetItem.SuyPkMain)) throw new ArgumentNullException($"{nameof(targetItem.SuyPkMain)}");


                    // The reading is identified to the server only by SuyPkMain and the metering
                    // date. Other fields of targetItem are not sent.
                    var requestObj = new DirectMeterGumchimRegistInfoRequestDTO()
                    {
                        SuyPkMain = targetItem.SuyPkMain,
                        GumchimDt = targetItem.MeteringDateTime.Value,
                    };



                    var dataResult = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimRegistInfoRequestDTO>(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_REGIST_INFO,
                        DtoDataType.JSON,
                        requestObj);

                    RunResult queryResult = dataResult.QueryResult;
                    // This response is a bare MeteringResultItemDtoViewModel, not wrapped in
                    // SetResponseSingleBaseDto like the register and remove results.
                    var resultData = dataResult.DtoDataObject as MeteringResultItemDtoViewModel;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // As in the other methods, a success without data becomes a failed result
                        // through the catch.
                        ArgumentNullException.ThrowIfNull(resultData, nameof(resultData));
                    }
                    else
                    {
                        // '오류' 오류
                        errorLog = $"[검침관리/수기검침 기초정보 조회 {Res.common_Fail}]" + "\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);


                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<MeteringResultItemDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                    return new DataQueryResult<MeteringResultItemDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }


        /// <summary>
        /// 수기검침 정례일 범위 조회 
        /// </summary>
        /// <param name="baseDateTime"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<DateTimeRangeInfo>> DataQueryMeterHistoryByManualMeterHistoryMeteringDateRangeInfo(
            DateTime? baseDateTime,
            bool showMessagePopup = false
        )
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterHistoryByManualMeterHistoryMeteringDateRangeInfo)}: baseDateTime={baseDateTime} "
                    + " (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")"
                    );

                    string errorLog = null;

                    // A null baseDateTime is replaced by DateTime.Now in local time, taken when
                    // the task runs rather than when the method was called.
                    var requestObj = new DirectMeterGumchimFromToDateRequestDTO()
                    {
                        BaseDateTime = baseDateTime ?? DateTime.Now,
                    };



                    var dataResult = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimFromToDateRequestDTO>(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_FROM_TO_DATE_INFO,
                        DtoDataType.JSON,
                        requestObj);

                    RunResult queryResult = dataResult.QueryResult;
                    // The response is cast to DateTimeRangeInfo, and as in the other methods a
                    // wrong type becomes null here.
                    var resultData = dataResult.DtoDataObject as DateTimeRangeInfo;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        ArgumentNullException.ThrowIfNull(resultData, nameof(resultData));
                    }
                    else
                    {
                        // '오류' 오류
                        errorLog = $"[검침관리/수기검침 정례일 범위 조회 {Res.common_Fail}]" + "\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);


                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<DateTimeRangeInfo>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                    return new DataQueryResult<DateTimeRangeInfo>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }




        /// <summary>
        /// 검침 SNS 알림이력 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>>> DataQueryMeteringSnsNotiHistory(
            PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel> pageQueryParam,
            bool showMessagePopup = false
        )
        {
            return Task.Run(async () =>
            {
                try
                {
                    // pageQueryParam is logged through its string form before the null check.
                    LogUtil.AddLog($"{nameof(DataQueryMeteringSnsNotiHistory)}: queryParams={pageQueryParam} "
                    + " (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")"
                    );

                    string errorLog = null;
                    // A null parameter or Payload throws here and is returned as a failed result,
                    // so no request is sent.
                    if (pageQueryParam is null || pageQueryParam.Payload is null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    // Only filter items in the DATETIME_BEGIN_END_WITH_METERING_SNS_NOTI group are
                    // used for this query. Where is lazy, so the sequence is evaluated by the
                    // checks below.
                    var qFilterList = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_METERING_SNS_NOTI);
                    if (qFilterList.IsNullOrEmpty())
                        throw new ArgumentNullException(" 필터  NULL");
                    // When several items match, only the first supplies the dates, the customer
                    // filter and the phone number, and the others are ignored.
                    var qFilteritem = qFilterList.First();

                    var fromDateTime = qFilteritem.StartDate;
                    // EndOfDay is applied only to the end date, and the start date is sent as
                    // given.
                    var toDateTime = qFilteritem.EndDate.EndOfDay();

                    // The customer filter comes from the same filter item through
                    // ToFilterSuyonggaDtoType.
                    var filterSuyonggaInfo = qFilteritem.ToFilterSuyonggaDtoType();

                    var telNo = qFilteritem.SnsNotiReceiveNumber;
                    // A blank or null number is sent as it is. Any other value is passed through
                    // ExtractDigitsOnly before sending.
                    if (!string.IsNullOrWhiteSpace(telNo))
                    {
                        telNo = telNo.ExtractDigitsOnly();
                    }

                    // Paging values are copied unchanged from pageQueryParam, so the caller
                    // decides the row count and how the page index is counted.
                    var requestObj = new GumchimSnsAlarmRequestDTO()
                    {
                        FromDateTime = fromDateTime,
                        ToDateTime = toDateTime,
                        FilterSuyonggaInfo = filterSuyonggaInfo,
                        TelNo = telNo,
                        PageRowCount = pageQueryParam.ItemsPerPageCount /* 조회될 페이지 컨텐츠 수 */,
                        PageIndex = pageQueryParam.TargetPageIndex,
                    };


                    var dataResult = await App.Current.CommunicationService.SendMessage<GumchimSnsAlarmRequestDTO>(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM,
                        DtoDataType.JSON,
                        requestObj);

                    RunResult queryResult = dataResult.QueryResult;
                    // The result is a paginated wrapper of history items. A wrong response type
                    // becomes null and then a failure through the check below.
                    var resultData = dataResult.DtoDataObject as PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // '오류' 오류
                        errorLog = $"{Res.common_MeteringSnsNotiManagement} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        // Unlike the other methods, this error text comes entirely from resource
                        // strings plus the server's reason.
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);


                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // As elsewhere, callers should check queryResult before using the page data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }




    }


}
