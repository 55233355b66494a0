/*
 * Wraps five server calls for the meter site-info re-registration screens: a paged history query,
 * a detail query, a save, an approve/reject request and a notification-date update for exported
 * history. Each method follows the same path: it runs on a pool thread via Task.Run, logs its
 * inputs, validates them, builds a request DTO, sends it through
 * App.Current.CommunicationService.SendMessage and casts the returned DtoDataObject to the
 * expected type. Success and failure are both reported as a DataQueryResult, never as an
 * exception. Failures are logged and can optionally be shown as a popup. None of the methods keeps
 * state between calls, so they can be called in any order.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class ViewModelMain : WindowViewModel
    {


        #region API


        /// <summary>
        /// (계량기 현장정보 재등록 - 등록이력 조회)
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>?> DataQuerySiteInfoReRegistHistory(PaginationQueryItemViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel>? pageQueryParam, bool showMessagePopup = false)
        {
            // Task.Run moves the request off the caller's thread, so a UI-thread caller is not
            // blocked while waiting on the server; the awaited lambda is unwrapped into the
            // returned task.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and IsBackground flag are logged to confirm that the call is
                    // running on a pool thread rather than the caller's thread.
                    LogUtil.AddLog($"{nameof(DataQuerySiteInfoReRegistHistory)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.SERVER, true);
                    string? errorLog = null;

                    // A null parameter is thrown here only to reach the catch block, which turns
                    // it into a failed DataQueryResult instead of a faulted task.
                    if (pageQueryParam == null) { throw new NullReferenceException("pageQueryParam"); }

                    // The paging values come from the wrapper, not the payload, and are copied
                    // onto the converted DTO; for example, ItemsPerPageCount 50 and
                    // TargetPageIndex 3 are sent as PageRowCount 50 and PageIndex 3.
                    var requestDTO = pageQueryParam.Payload.ToDtoType();
                    requestDTO.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestDTO.PageIndex = pageQueryParam.TargetPageIndex;

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_RE_REGIST_HIS_LIST, DtoDataType.JSON, requestDTO);

                    RunResult? queryResult = result.QueryResult;
                    // The as-cast gives null both when the server sent no data and when it sent an
                    // object of another type, so either case is caught by the check below.
                    var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    // A reported success is only accepted if a typed payload came back as well.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // Throwing here sends a success response without data into the catch
                        // block, so the caller receives a failure with the exception's message
                        // instead of a success holding null.
                        if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The error text combines a fixed screen label, the localized
                        // Res.common_Fail word and the server's Reason on a new line. The same
                        // text is logged, can be shown in the popup and is returned to the caller.
                        errorLog = $"계량기자산관리/현장정보 재등록이력 {Res.common_Fail}{Environment.NewLine}- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.SERVER, true);

                        // The dialog is queued through BeginInvoke rather than opened directly
                        // from the pool thread that runs this task; it is shown only when the
                        // caller asked for it.
                        if (showMessagePopup) BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog, null, false); });
                    }
                    // On failure, resultData may still hold whatever the cast produced, and
                    // errorLog tells the caller that the call failed.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The full stack trace goes only to the log. The returned RunResult carries
                    // just the exception type and message, and no popup is shown on this path even
                    // if showMessagePopup is set.
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.SERVER, true);
                    // Both return statements build a new result, so the value that comes back from
                    // this code is not null even though the signature allows it.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"),
                        default,
                        ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// (계량기 현장정보 재등록 - 이력 출력)
        /// </summary>
        /// <param name="suyonggalist"></param>
        /// <param name="notitype"></param>
        /// <param name="userSequenceId"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseBaseDTO<int>>?> DataQueryMeterUnitReRegistResultExportData(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggalist, MeterModNotiType notitype, int userSequenceId, bool showMessagePopup = false)
        {
            // Marks the listed re-registration records through a server update; the returned int
            // payload comes from SetResponseBaseDTO<int>.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterUnitReRegistResultExportData)}: userSequenceId={userSequenceId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.SERVER, true);
                    string? errorLog = null;

                    // An empty list is rejected in the same way as a null one, because
                    // IsNullOrEmpty decides. The exception becomes a failed result in the catch
                    // block.
                    if (suyonggalist.IsNullOrEmpty()) { throw new NullReferenceException("suyonggalist"); }
                    // Select is lazy, so each item's ReRegistSiteInfo.ReRegistKey is read when
                    // DataList is enumerated, not on this line. Null keys and duplicates are
                    // passed through unchanged.
                    IEnumerable<string?> meterModNotiWithWhyTypeCMSKeyList = suyonggalist.Select(i => i.ReRegistSiteInfo.ReRegistKey);
                    // SetType is fixed to UPDATE here. Of the other parameters, only
                    // userSequenceId appears, and only in the log line above.
                    var requestDTO = new SuyonggaReRegistModNotiDateSetRequestDTO() { DataList = meterModNotiWithWhyTypeCMSKeyList, SetType = SetType.UPDATE };

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST_MOD_NOTIDATE, DtoDataType.JSON, requestDTO);

                    RunResult? queryResult = result.QueryResult;
                    // The response payload is expected as SetResponseBaseDTO<int>. Any other type
                    // is treated as missing data by the success check.
                    var resultData = result.DtoDataObject as SetResponseBaseDTO<int>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // This uses the same error format as the history query, with a label for
                        // exporting the re-registration history.
                        errorLog = $"계량기자산관리/계량기 현장정보 재등록 이력출력 {Res.common_Fail}{Environment.NewLine}- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.SERVER, true);

                        if (showMessagePopup) BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog, null, false); });
                    }
                    return new DataQueryResult<SetResponseBaseDTO<int>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.SERVER, true);
                    return new DataQueryResult<SetResponseBaseDTO<int>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"),
                        default,
                        ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// (계량기 현장정보 재등록 - 승인/반려)
        /// </summary>
        /// <param name="reregistList"></param>
        /// <param name="setType"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseBaseDTO<string>>?> DataQueryMeterUnitReRegisterGrant(IEnumerable<string> reregistList, SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Sends approval or rejection for a set of re-registration keys. The kind of change is
            // chosen by setType, which defaults to UPDATE, and the response payload is typed with
            // string.
            return Task.Run(async () =>
            {
                try
                {
                    // reregistList is written to the log through string interpolation, so the text
                    // shows the collection object's ToString output rather than each key.
                    LogUtil.AddLog($"{nameof(DataQueryMeterUnitReRegisterGrant)}: meterSuyonggaMapKeyList={reregistList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.SERVER, true);
                    string? errorLog = null;

                    // Both a null and an empty key list end in the catch block as a failed result,
                    // and no request is sent.
                    if (reregistList.IsNullOrEmpty()) { throw new NullReferenceException("reregistList"); }

                    // The keys, setType and both flags are sent exactly as given; no filtering or
                    // deduplication happens on the client.
                    var requestDTO = new SuyonggaReRegistApprovalSetRequestDTO() { DataList = reregistList, SetType = setType, AllSuccess = allSuccess, ContainsData = containsData };

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST_APPROVAL, DtoDataType.JSON, requestDTO);

                    RunResult? queryResult = result.QueryResult;
                    var resultData = result.DtoDataObject as SetResponseBaseDTO<string>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        errorLog = $"계량기자산관리/계량기 현장정보 재등록 승인 {Res.common_Fail}{Environment.NewLine}- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.SERVER, true);
                        // The popup is shown only on a server-reported failure. Exceptions,
                        // including the missing-data case, are logged without a popup.
                        if (showMessagePopup) BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog, null, false); });
                    }
                    return new DataQueryResult<SetResponseBaseDTO<string>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.SERVER, true);
                    return new DataQueryResult<SetResponseBaseDTO<string>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"),
                        default,
                        ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// (계량기 현장정보 재등록 - 최초/재등록 상세조회)
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<DetailViewReRegistSiteInfoDtoViewModel>?> DataQuerySiteInfoReRegistDetail(ReRegistSiteInfoQueryParameterDtoViewModel pageQueryParam, bool showMessagePopup = false)
        {
            // Loads the detail view for one customer record. IsForRegist is forwarded so the
            // server can tell a first registration from a re-registration.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQuerySiteInfoReRegistDetail)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.SERVER, true);
                    string? errorLog = null;


                    // ThrowIfNull and ThrowIfNullOrWhiteSpace throw inside the try block, so
                    // invalid input comes back as a failed result whose message names the
                    // parameter.
                    ArgumentNullException.ThrowIfNull(pageQueryParam, nameof(pageQueryParam));
                    // SuyPkMain must contain non-blank text. For example, an input of three spaces
                    // is rejected here before any request is sent.
                    string suyPkMain = pageQueryParam.SuyPkMain; ArgumentException.ThrowIfNullOrWhiteSpace(suyPkMain, nameof(suyPkMain));
                    // ReRegistKey is not validated; null or blank values are passed through to the
                    // server as they are.
                    string reregistKey = pageQueryParam.ReRegistKey;
                    bool isForRegist = pageQueryParam.IsForRegist;

                    var requestDTO = new SuyonggaReRegistRequestDTO
                    {
                        SuyPkMain = suyPkMain,
                        ReRegistKey =reregistKey,
                        IsForRegist = isForRegist
                    };

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_RE_REGIST, DtoDataType.JSON, requestDTO);

                    RunResult? queryResult = result.QueryResult;
                    // The detail response must be a DetailViewReRegistSiteInfoDtoViewModel;
                    // anything else is treated as missing data after a success.
                    var resultData = result.DtoDataObject as DetailViewReRegistSiteInfoDtoViewModel;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        errorLog = $"계량기자산관리/현장정보 재등록 상세조회 {Res.common_Fail}{Environment.NewLine}- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.SERVER, true);
                        if (showMessagePopup) BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog, null, false); });
                    }
                    return new DataQueryResult<DetailViewReRegistSiteInfoDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.SERVER, true);
                    return new DataQueryResult<DetailViewReRegistSiteInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"),
                        default,
                        ex.Message ?? "");
                }
            });
        }


        /// <summary>
        /// (계량기 정보 재등록 - 최초/재등록 저장)
        /// </summary>
        /// <param name="pageQueryParam">필수 = ReRegistSiteInfo, ReRegistSiteInfo.ReRegistSiteInfoItem</param>
        /// <param name="editMode"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel>>?> DataQuerySiteInfoReRegistSet(ReRegistSiteInfoQueryParameterDtoViewModel pageQueryParam, EditModeType editMode = EditModeType.NEW, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Saves a first registration or a re-registration together with its images. editMode
            // selects insert or update, and the saved item comes back as a single-item response.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQuerySiteInfoReRegistSet)}: queryParams={pageQueryParam} / editMode={editMode} / allSuccess={allSuccess} / containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.SERVER, true);
                    string? errorLog = null;

                    // Three null checks run in order: the parameter, then ReRegistSiteInfo, then
                    // ReRegistSiteInfoItem. The first one that fails ends the call with a failed
                    // result.
                    ArgumentNullException.ThrowIfNull(pageQueryParam, nameof(pageQueryParam));
                    var reRegistSiteInfo = pageQueryParam.ReRegistSiteInfo; ArgumentNullException.ThrowIfNull(reRegistSiteInfo);
                    ArgumentNullException.ThrowIfNull(reRegistSiteInfo.ReRegistSiteInfoItem);
                    // NEW maps to INSERT and MODIFY maps to UPDATE. Any other mode throws, and the
                    // catch turns it into a failed result whose message includes the mode value.
                    var type = editMode switch
                    {
                        EditModeType.NEW => SetType.INSERT,
                        EditModeType.MODIFY => SetType.UPDATE,
                        _ => throw new Exception($"편집모드 오류{editMode}"),
                    };
                    var data = reRegistSiteInfo.ReRegistSiteInfoItem?.ToDtoType();
                    // When ImgList is null, the request carries null images. Otherwise each image
                    // is converted lazily as the request's ImgList is enumerated.
                    IEnumerable<HisSuyonggaMaintenanceImg?>? imgList = reRegistSiteInfo.ImgList?.Select(i => i.ToDtoHisSuyonggaMaintenanceImgType());
                    // Only the item DTO, the image list, the mapped SetType and containsData are
                    // sent. The allSuccess parameter appears only in the log line above.
                    var requestDTO = new SuyonggaReRegistSetRequestDTO() { SetType = type, ContainsData = containsData, Data = data, ImgList = imgList };
                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST, DtoDataType.JSON, requestDTO);

                    RunResult? queryResult = result.QueryResult;
                    // The response payload is expected as
                    // SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel>; a cast miss is
                    // treated like missing data.
                    var resultData = result.DtoDataObject as SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The save failure message uses the shared format and can show a popup
                        // only for a server-reported failure, not for a thrown exception.
                        errorLog = $"계량기자산관리/현장정보 재등록 저장 {Res.common_Fail}{Environment.NewLine}- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.SERVER, true);
                        if (showMessagePopup) BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog, null, false); });
                    }
                    return new DataQueryResult<SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.SERVER, true);
                    // As in the other methods, an exception becomes a RunResult with IsSuccess
                    // false, default data and the exception message as the error text.
                    return new DataQueryResult<SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"),
                        default,
                        ex.Message ?? "");
                }
            });
        }


        #endregion
    }
}
