/*
 * Sends the abnormal-usage criteria maintenance requests to the server through
 * App.Current.CommunicationService.SendMessage and turns each reply into a DataQueryResult made of
 * the run result, the typed payload and an error text. The four methods share one shape: log the
 * call, check the input, build a request DTO, await the send, cast the payload, then log the
 * failure and optionally show it in a dialog. One method saves a list of criteria items. The other
 * three read the paged change history, the items of one history record, and the paged
 * detection-exception list. Thrown exceptions come back as a failed result instead of faulting the
 * returned task.
 */
#region
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
#endregion
#nullable disable

namespace NorveVio;

public sealed partial class ViewModelMain
{
    #region 일반 System Method

    // CustomerSite: the copy built is in ViewModelMain.SessionState.cs

    #endregion

    #region 기능

    #region 기능(2:유지보수 관리)
    public Task<DataQueryResult<SetResponseBaseDTO<AbnormalUsageCriteriaItemDtoViewModel>>> DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteriaSave(IEnumerable<AbnormalUsageCriteriaItemRecordDtoViewModel> itemList, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        // The body runs on a thread-pool thread through Task.Run, so the caller awaits the
        // returned task; UI work from here goes through BeginInvoke, as the failure branch below
        // does.
        return Task.Run(async () =>
        {
            try
            {
                // Records the arguments together with the managed thread id and the background
                // flag, so the log shows which thread served the call.
                LogUtil.AddLog($"DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteriaSave: itemList ={itemList}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                String errorLog = null;
                // A null or empty list is rejected before any request is built; the catch block
                // below turns this into a failed result with the exception text, so the caller
                // receives no exception.
                if (itemList.IsNullOrEmpty()) throw new NullReferenceException("itemList");

                // Select is deferred, so the cast to AbnormalUsageCriteriaItemDtoViewModel and
                // ToDtoType run only when DataList is later enumerated; an item of another type
                // fails at that point, not on this line.
                var dataList = itemList.Select(i => ((AbnormalUsageCriteriaItemDtoViewModel)i).ToDtoType());

                // AllSuccess and ContainsData are passed through exactly as given, and both
                // default to true when the caller omits them.
                var requestParam = new AbnormalThresSettingSetRequestDTO() { AllSuccess = allSuccess, ContainsData = containsData, DataList = dataList };

                // The action type selects the server operation and the request object is sent as
                // JSON; the awaited result carries the outcome in QueryResult and the decoded
                // object in DtoDataObject.
                var apiResult = await App.Current.CommunicationService
                    .SendMessage(apiType: DtoActionType.SMARTMETERING_MAINTENANCE_SET_ABNORMAL_THRES_SETTING
                                , dataType: DtoDataType.JSON
                                , dataContentObject: requestParam);


                var runResult = apiResult.QueryResult;
                // The as-cast yields null when the payload is missing or has another type, so a
                // reply of the wrong shape is treated like one with no payload.
                var resultData = apiResult.DtoDataObject as SetResponseBaseDTO<AbnormalUsageCriteriaItemDtoViewModel>;

                // Success is accepted only together with a non-null payload: success without data
                // throws, and the catch block turns it into a failed result, so data is present
                // whenever the returned run result reports success.
                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // The text joins a fixed label, the localized Res.common_Fail and the server's
                    // reason on a new line; errorLog stays null on the success path, so a null
                    // error text marks a successful call.
                    errorLog = $"이상사용량감지기준 설정{Res.common_Fail}" +
                            $"\r\n- {runResult.Reason}";

                    // The error is logged whether or not a dialog is shown.
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        // The dialog call is handed to BeginInvoke with Overlay as its host
                        // instead of being made from this pool thread; showMessagePopup defaults
                        // to false, so a caller that wants the message must ask for it.
                        BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }
                }

                // On a failure reported by the server, any payload that did arrive is still handed
                // back along with the run result.
                return new DataQueryResult<SetResponseBaseDTO<AbnormalUsageCriteriaItemDtoViewModel>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                // Any exception from the input checks, the send or the payload check ends here,
                // and the type, message and stack trace all go to the error log.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The caller gets a new failed RunResult whose reason is the exception type and
                // message, a null payload, and the message as error text, or an empty string if
                // the message is null.
                return new DataQueryResult<SetResponseBaseDTO<AbnormalUsageCriteriaItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
    /// <summary>
    /// Reads one page of the criteria change history, following the same steps as the save method
    /// above.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>>> DataQueryMaintenanceManagementAbnormalUsageCriteriaHistory(PaginationQueryItemViewModel<MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMaintenanceManagementAbnormalUsageCriteriaHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                // A null page query ends as a failed result through the catch block.
                if (pageQueryParam is null) throw new NullReferenceException("pageQueryParam");

                // Only paging goes to the server; for example ItemsPerPageCount 20 and
                // TargetPageIndex 3 become PageRowCount 20 and PageIndex 3.
                var requestParam = new RecordAbnormalThresSettingListRequestDTO()
                {
                    PageRowCount = pageQueryParam.ItemsPerPageCount
                                                , PageIndex = pageQueryParam.TargetPageIndex
                };

                var apiResult = await App.Current.CommunicationService
                    .SendMessage(apiType: DtoActionType.SMARTMETERING_MAINTENANCE_GET_RECORD_ABNORMAL_THRES_SETTING_LIST
                                , dataType: DtoDataType.JSON
                                , dataContentObject: requestParam);

                var runResult = apiResult.QueryResult;
                // Any payload shape other than this paginated record type leaves resultData null,
                // which turns a successful call into a failed result.
                var resultData = apiResult.DtoDataObject as PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    errorLog = $"이상사용량감지기준 이력" +
                        $" 조회 {Res.common_Fail}" +
                        $"\r\n- {runResult.Reason}";

                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDefaultDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
    /// <summary>
    /// Fetches the items of a single history record, identified only by its RecordKey; unlike the
    /// history list it sends no page size or index, although the reply is read as a paginated
    /// result.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDtoViewModel>>> DataQueryMaintenanceManagementAbnormalUsageCriteriaHistoryDetail(MaintenanceManagementAbnormalUsageCriteriaHistoryDetailQueryParameterDtoViewModel pageQueryParam, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMaintenanceManagementAbnormalUsageCriteriaHistoryDetail: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                if (pageQueryParam is null) throw new NullReferenceException("pageQueryParam");

                // RecordKey is copied unchanged; only a null parameter object is rejected above.
                var requestParam = new RecordAbnormalThresSettingDetailRequestDTO() { RecordKey = pageQueryParam.RecordKey };

                var apiResult = await App.Current.CommunicationService
                    .SendMessage(apiType: DtoActionType.SMARTMETERING_MAINTENANCE_GET_RECORD_ABNORMAL_THRES_SETTING_DETAIL
                                , dataType: DtoDataType.JSON
                                , dataContentObject: requestParam);

                var runResult = apiResult.QueryResult;
                var resultData = apiResult.DtoDataObject as PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDtoViewModel>;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // The label differs from the history-list message so the log shows which query
                    // failed.
                    errorLog = $"이상사용량감지기준 이력 상세" +
                        $" 조회 {Res.common_Fail}" +
                        $"\r\n- {runResult.Reason}";

                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDtoViewModel>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemRecordDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
    /// <summary>
    /// Reads one page of the detection-exception list; the search conditions come from the filter
    /// view model inside the page query's Payload, the paging from the page query itself.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>>> DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementHistory(PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                if (pageQueryParam is null) throw new NullReferenceException("pageQueryParam");

                // Only filter items whose QueryFilterGroup is 이상사용량감지예외관리 apply to this query;
                // items of other groups in the same collection are ignored.
                var queryFilter = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.이상사용량감지예외관리);
                // Without such an item there is nothing to build the request from, so the call
                // ends as a failed result through the catch block.
                if (queryFilter.IsNullOrEmpty()) throw new ArgumentNullException("이상사용량감지예외관리 필터  NULL");
                // If several items match, only the first is used.
                var filter = queryFilter.First() as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;

                // Holds whichever internal number the site check below picks, so the request
                // carries exactly one search value.
                String suyonggaSearchValue = null;

                // The site decides which number is searched: SoldarioCustomer and PeldaviaCustomer
                // use the customer number, every other site uses the management number.
                if (filter.CustomerSite == ServerCode.인천 || filter.CustomerSite == ServerCode.인천_외부)
                    suyonggaSearchValue = filter.SuyonggaCustomerNumberInternal;
                else suyonggaSearchValue = filter.SuyonggaManagementNumberInternal;


                // SettingType, SuyonggaSearchType and Reason pass through from the filter;
                // CityCode and UpJongCode become null when SelectedSiGunGu or
                // SelectedBusinessSector is not set, and paging is taken as in the history list.
                var requestParam = new AbnormalThresSettingExceptListRequestDTO()
                {
                    SettingType = filter.SettingType,
                    SuyonggaSearchType = filter.SuyonggaSearchType,
                    SuyonggaSearchValue = suyonggaSearchValue, 
                    CityCode = filter.SelectedSiGunGu?.MstCode,
                    MeterGuNo = filter.SelectedCaliberType?.MeterCaliberNumber??0, //현재 구경은 '*' 기호 없이 코드만 보내지고 있다. 0의 경우는 전체 구경
                    UpJongCode = filter.SelectedBusinessSector?.MstCode,
                    Reason = filter.Reason,
                    PageRowCount = pageQueryParam.ItemsPerPageCount
                                                , PageIndex = pageQueryParam.TargetPageIndex
                };

                // Same send path as the other methods, with the action type for the exception
                // list.
                var apiResult = await App.Current.CommunicationService
                    .SendMessage(apiType: DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING_EXCEPT_LIST
                                , dataType: DtoDataType.JSON
                                , dataContentObject: requestParam);

                var runResult = apiResult.QueryResult;
                var resultData = apiResult.DtoDataObject as PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    errorLog = $"이상사용량감지예외관리 목록 조회 {Res.common_Fail}" +
                        $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }
                }

                // As in the other methods, a success result here carries a non-null exception
                // page.
                return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The error text returned to the caller holds only the exception message, while
                // the log above also keeps the stack trace.
                return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
    #endregion

    #endregion
}
