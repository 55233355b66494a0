/*
 * Wraps three meter-asset facility-work server calls: a paged history lookup, registering or
 * updating a work entry, and changing a work result. Each runs on a thread-pool task that builds a
 * request DTO, sends it as JSON through App.Current.CommunicationService.SendMessage with a fixed
 * action type, and casts the reply payload to the expected type. All three share one shape. A
 * failed run result yields a logged error text and, when showMessagePopup is set, a dialog posted
 * to the UI thread. An exception raised in the body is logged and returned as a failed
 * DataQueryResult instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;

namespace NorveVio;

public sealed partial class ViewModelMain
{
    /// <summary>
    /// 계량기 자산관리 > 계량기 설비작업 > 계량기 설비작업 이력 조회 API 처리
    /// </summary>
    /// <param name="pageQueryParam"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitFacilityWorkHistory(PaginationQueryItemViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        // The work runs on the thread pool, so the caller's thread is not blocked while the
        // request and reply are handled; the log line records which thread picked it up.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMeterUnitFacilityWorkHistory: queryParams={pageQueryParam}" +
                               $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                string? errorLog = null;
                // This exception is caught by the handler at the end, so a null argument comes
                // back as a failed result instead of a faulted task.
                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }

                #region DtoSetRequest 구성

                // Paging values are copied onto the converted payload; for example, 20 items per
                // page on target page 3 sends PageRowCount 20 and PageIndex 3.
                var requestDTO = pageQueryParam.Payload.ToDtoType();
                requestDTO.PageRowCount = pageQueryParam.ItemsPerPageCount;
                requestDTO.PageIndex = pageQueryParam.TargetPageIndex;
                #endregion
                
                var resultObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_EQUIP_JOB_HIS_LIST, DtoDataType.JSON, requestDTO);

                var runResult = resultObject.QueryResult;
                // The "as" cast gives null when the payload is missing or of another type, which
                // the success branch below treats as an error.
                var resultData = resultObject.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                if (runResult != null && runResult.IsSuccess)
                {
                    // A run reported as successful but lacking usable data is turned into an
                    // exception here, so the caller gets a failed result rather than a success
                    // with null data.
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // Reached when the run failed; errorLog is both logged and returned to the
                    // caller in the DataQueryResult.
                    errorLog = $"계량기자산관리/계량기 설비작업 이력조회 {Res.common_Fail}\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    // BeginInvoke posts the dialog to the UI thread without waiting, so the result
                    // below is returned before the message is shown.
                    if (showMessagePopup)
                    {
                        // UI 갱신은 UI 스레드에서 실행
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
                        });
                    }
                }

                // On success errorLog is still null; on a failed run resultData may hold whatever
                // the cast produced.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                // The failure message is the exception type plus message, so callers can tell the
                // cause apart without the stack trace, which goes only to the log.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// 계량기 자산관리 > 계량기 설비작업 > 계량기 설비작업 등록,수정 API 처리
    /// </summary>
    /// <param name="pageQueryParam"></param>
    /// <param name="editMode"></param>
    /// <param name="allSuccess"></param>
    /// <param name="containsData"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    public Task<DataQueryResult<SetResponseSingleBaseDto<string>>> DataQueryMeterUnitFacilityWorkRegister(MeterUnitFacilityWorkQueryParameterDtoViewModel pageQueryParam, EditModeType editMode = EditModeType.NEW, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMeterUnitFacilityWorkRegister: queryParams={pageQueryParam} / {nameof(editMode)}={editMode} / {nameof(allSuccess)}={allSuccess} / {nameof(containsData)}={containsData}" +
                               $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string? errorLog = null;

                ArgumentNullException.ThrowIfNull(pageQueryParam, nameof(pageQueryParam));

                // NEW maps to INSERT and MODIFY to UPDATE; any other mode throws, and the catch
                // below turns it into a failed result.
                SetType requestStateType = editMode switch
                {
                    EditModeType.NEW => SetType.INSERT,
                    EditModeType.MODIFY => SetType.UPDATE,
                    _ => throw new Exception($"편집모드 오류{editMode}"),
                };

                #region Request Dto 구성

                // A null image list stays null through the null-conditional operator; Select is
                // deferred, so each item is converted only when the sequence is enumerated, such
                // as when the request is serialized.
                var valveImgList = pageQueryParam.ValveImgList?.Select(i => i.ToDtoHisSuyonggaMaintenanceImgType());
                var boxImgList = pageQueryParam.BoxImgList?.Select(i => i.ToDtoHisSuyonggaMaintenanceImgType());

                // The record key, maintenance key, both image lists and the memo are carried on
                // one request together with the insert-or-update flag.
                var requestDTO = new MeterEquipJobSetRequestDTO
                {
                    SetType = requestStateType,
                    ContainsData = containsData,
                    Data = pageQueryParam.SuyPkMain,
                    MaintenanceKey = pageQueryParam.MaintenanceKey,
                    ValveImgList = valveImgList,
                    BoxImgList = boxImgList,
                    MngNote = pageQueryParam.Memo
                };

                #endregion

                var resultObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_EQUIP_JOB, DtoDataType.JSON, requestDTO);

                var runResult = resultObject.QueryResult;
                // The reply is expected to be a single-item set response carrying a string.
                var resultData = resultObject.DtoDataObject as SetResponseSingleBaseDto<string>;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // The message names the register step so it can be told apart from the history
                    // and result-change failures in the log.
                    errorLog = $"계량기자산관리/계량기 설비작업 등록 {Res.common_Fail}\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        // UI 갱신은 UI 스레드에서 실행
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
                        });
                    }
                }


                return new DataQueryResult<SetResponseSingleBaseDto<string>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return new DataQueryResult<SetResponseSingleBaseDto<string>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// 계량기 자산관리 > 계량기 설비작업 > 계량기 설비작업 작업결과 변경,수정 API 처리
    /// </summary>
    /// <param name="queryParam"></param>
    /// <param name="allSuccess"></param>
    /// <param name="containsData"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    public Task<DataQueryResult<SetResponseSingleBaseDto<MeterUnitWorkResultModifyItemDtoViewModel>>> DataQueryMeterUnitWorkResultModify(MeterUnitWorkResultModifyQueryParameterDtoViewModel queryParam, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMeterUnitWorkResultModify: queryParams={queryParam} / {nameof(queryParam.EditMode)}={queryParam.EditMode}" +
                               $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string? errorLog = null;

                #region argument Exception

                // All three nested items are required; a missing one throws before any request is
                // built and ends as a failed result via the catch.
                ArgumentNullException.ThrowIfNull(queryParam, nameof(queryParam));
                ArgumentNullException.ThrowIfNull(queryParam.BaseSuyonggaInfo);
                ArgumentNullException.ThrowIfNull(queryParam.TargetSuyonggaInfo);
                ArgumentNullException.ThrowIfNull(queryParam.MeterUnitWorkResultModifyItem);

                #endregion

                #region Dto 형식 설정

                // Unlike the register call, the edit mode comes from the parameter object rather
                // than from a separate argument.
                SetType requestStateType = queryParam.EditMode switch
                {
                    EditModeType.NEW => SetType.INSERT,
                    EditModeType.MODIFY => SetType.UPDATE,
                    _ => throw new Exception($"편집모드 오류{queryParam.EditMode}"),
                };

                // Only the work-result item is converted and sent; the base and target info
                // objects are checked for null but not placed on the request.
                var meterUnitWorkResultModifyItem = queryParam.MeterUnitWorkResultModifyItem.ToDtoType();

                #endregion

                var requestDTO = new ChangeMeterJobSetRequestDTO
                {
                    SetType = requestStateType,
                    ContainsData = containsData,
                    Data = meterUnitWorkResultModifyItem,
                };

                var resultObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_METER_JOB, DtoDataType.JSON, requestDTO);

                var runResult = resultObject.QueryResult;
                // The reply is cast to a set response wrapping the same work-result item type.
                var resultData = resultObject.DtoDataObject as SetResponseSingleBaseDto<MeterUnitWorkResultModifyItemDtoViewModel>;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"계량기자산관리/계량기 작업결과 변경 {Res.common_Fail}\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        // UI 갱신은 UI 스레드에서 실행
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
                        });
                    }
                }

                return new DataQueryResult<SetResponseSingleBaseDto<MeterUnitWorkResultModifyItemDtoViewModel>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                // As in the other methods, the exception never escapes the task; the caller always
                // receives a DataQueryResult.
                return new DataQueryResult<SetResponseSingleBaseDto<MeterUnitWorkResultModifyItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
}
