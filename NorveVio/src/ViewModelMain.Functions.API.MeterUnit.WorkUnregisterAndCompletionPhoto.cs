/*
 * Sends meter-unit job requests to the server and hands back each outcome as a DataQueryResult.
 * There are five methods: two de-register actions, a copy/refresh of job targets between workers,
 * a paged query of completion photos for a period, and a fetch of completion images by maintenance
 * key. Each method runs inside Task.Run and awaits App.Current.CommunicationService.SendMessage
 * with a JSON payload and no cancellation. It then casts DtoDataObject to the response type that
 * method expects. A success without usable data, a rejected argument or any thrown exception is
 * logged and returned as a failed RunResult with null data, so callers check the result instead of
 * catching.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using EldaVio;
using PellaRen;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows;
using WinForms = System.Windows.Forms;
using MelvaNex;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 수용가-원격단말기 매칭삭제 - 미등록종료처리  [ 공통 ]

        /// <summary>
        /// [수용가-원격단말기 매칭삭제 - 미등록종료처리 ] 
        /// </summary>
        /// <param name="param"> [수용가-원격단말기 매칭삭제 - 미등록종료처리 (DTO)] </param>
        /// <param name="showMessagePopup"> 메시지 팝업  표시 여부</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkUnRegister(MeterJobDeRegistWorkersSetRequestDTO param, bool showMessagePopup = false)
        {
            // The whole body runs on a thread-pool thread, so a null argument or any failure
            // inside shows up only as a failed result in the returned task, not as an exception at
            // the call site.
            return Task.Run(async () => {
                try
                {
                    // Logging the thread id and background flag shows whether this work is running
                    // off the UI thread.
                    LogUtil.AddLog($"DataQueryMeterUnitWorkUnRegister (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // This stays null on success and is passed as the third DataQueryResult
                    // argument; only the server-failure branch sets it.
                    string errorLog = null;

                    // CancellationToken.None means the caller cannot abort this request. The code
                    // after the await keeps running on a pool thread, not the UI thread.
                    DataQueryDtoResult result = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_DE_REGIST_WORKERS,//[미등록종료처리]
                        DtoDataType.JSON,
                        param,
                        CancellationToken.None);

                    RunResult queryResult = result.QueryResult;
                    // The as cast yields null when the payload is missing or of another type, and
                    // the success branch below treats that null as an error.
                    SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> resultData = result.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // A reported success without data is thrown here so the catch block turns
                        // it into a failed result. For example, a success whose DtoDataObject has
                        // another type comes back with IsSuccess false and null data.
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The server's Reason goes on its own line after the failure text, so the
                        // log entry and the popup show the same message.
                        errorLog = $" 계량기 작업등록 관리 작업취소/등록해제 {Res.common_Fail}" + "\r\n- " + queryResult.Reason;
                        LogUtil.AddLog(errorLog,LogType.ERROR);//[오류]

                        // BeginInvoke only queues the popup on the UI thread and returns at once,
                        // so the result below is returned without waiting for the dialog.
                        if (showMessagePopup)
                        {
                            // 메인 UI 스레드로 안전하게 작업을 넘겨 팝업을 띄움
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }

                    // On failure resultData is passed through as it was cast, so callers should
                    // look at it only when the RunResult reports success.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Only the log gets the stack trace. The returned RunResult carries the
                    // exception type and message, and the third argument carries the message
                    // alone.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);//[오류]

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
        #endregion 수용가-원격단말기 매칭삭제 - 미등록종료처리  [ 공통 ]

        #region 수용가-원격단말기 매칭삭제- 예비장비미등록 [ 공통 ]

        /// <summary>
        /// [수용가-원격단말기 매칭삭제 - 예비장비미등록 ] 
        /// </summary>
        /// <param name="param"> [수용가-원격단말기 매칭삭제 - 예비장비미등록 (DTO)] </param>
        /// <param name="showMessagePopup"> 메시지 팝업  표시 여부</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkUnRegisterReserve(MeterJobDeRegistWorkersSetRequestDTO param, bool showMessagePopup = false)
        {
            // This follows the same flow and request type as DataQueryMeterUnitWorkUnRegister;
            // only the action type and the failure text differ.
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterUnitWorkUnRegisterReserve (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // The _RESERV action type is what separates this call from the plain
                    // de-register request above.
                    DataQueryDtoResult result = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_DE_REGIST_WORKERS_RESERV,//[예비장비미등록]
                        DtoDataType.JSON,
                        param,
                        CancellationToken.None);

                    RunResult queryResult = result.QueryResult;
                    SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> resultData = result.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Unlike the sibling method, this failure text is built entirely from Res
                        // resource strings.
                        errorLog = $"{Res.common_SuyonggaUnRegister} {Res.common_Fail}" + "\r\n- " + queryResult.Reason;
                        LogUtil.AddLog(errorLog,LogType.ERROR);//[오류]

                        if (showMessagePopup)
                        {
                            // 메인 UI 스레드로 안전하게 작업을 넘겨 팝업을 띄움
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }

                    // The response type matches the plain de-register call, so callers can handle
                    // both results the same way.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);//[오류]

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
        #endregion 수용가-원격단말기 매칭삭제- 예비장비미등록 [공통 ]

        #region [ 계량기 작업자간 대상관리 -> 시작] 계량기 작업자간 대상관리 복사/초기화 [ 공통 ]

        /// <summary>
        /// [계량기 작업자간 대상관리 복사/초기화 ] 
        /// </summary>
        /// <param name="pageQueryParam"> [작업내용] 조회 파라미터 (DTO) </param>
        /// <param name="showMessagePopup"> 메시지 팝업  표시 여부</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitMeterJobWorkerCopyAndRefreshSet(MeterUnitWorkManTargetManagementOverallViewModel pageQueryParam, bool showMessagePopup = false)
        {

            // The view model is converted to a request inside the task, so errors thrown by that
            // conversion are also caught below.
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // A null view model is rejected before any request is sent and ends as a
                    // failed result rather than an exception.
                    if (pageQueryParam is null) throw new NullReferenceException(nameof(pageQueryParam));

                    // ToByMeterUnitWorkerDtoType builds the payload that is sent; the view model
                    // object itself never goes to the server.
                    var requestParams = pageQueryParam.ToByMeterUnitWorkerDtoType();
                    DataQueryDtoResult result = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_TARGET_MANAGEMENT_BETWEEN_WORKERS,//[일자별작업자간대상관리  복사초기화]
                        DtoDataType.JSON,
                        requestParams,
                        CancellationToken.None);

                    RunResult queryResult = result.QueryResult;
                    SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> resultData = result.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The server's Reason follows the failure text after a line break, the
                        // same way the de-register methods build theirs.
                        errorLog = $"계량기 작업자간 대상관리" + $" - 작업자간 대상관리 복사/초기화 {Res.common_Fail}]" + "\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog,LogType.ERROR);//[오류]

                        if (showMessagePopup)
                        {
                            // 메인 UI 스레드로 안전하게 작업을 넘겨 팝업을 띄움
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }

                    // The result is typed the same as the de-register calls: a SetResponseBaseDTO
                    // of SuyonggaTotalInfoDtoViewModel.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);//[오류]

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
        #endregion [ 계량기 작업자간 대상관리 -> 끝] 계량기 작업자간 대상관리 복사/초기화 [ 공통 ]

        #region  계량기 기간별사진저장 - 작업기간 내 ( 자산번호, 보정계수, 설치위치이동) [ 공통 ]

        /// <summary>
        /// [작업내용] 조회
        /// </summary>
        /// <param name="pageQueryParam">[작업내용] 조회 파라미터 (DTO)</param>
        /// <param name="showMessagePopup">[작업내용] 조회 실패시 메시지 팝업 표시 여부</param>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryCompletionPhotoOutputByPeriodByMeterUnit(PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // This is the only method here that needs filters from the query view model. Without
            // them it sends nothing and returns a failed result.
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"DataQueryCompletionPhotoOutputByPeriodByMeterUnit: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    if (pageQueryParam is null) throw new NullReferenceException(nameof(pageQueryParam));

                    // Payload holds the filters and the project selection, while the outer
                    // pageQueryParam supplies only the paging values.
                    var queryParam = pageQueryParam.Payload;
                    // Where is deferred, so the filter items are matched only when this sequence
                    // is read below.
                    var fQueryFilterShort = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD_ON_METER_UNIT);/*기간 필터*/
                    // Groups are matched by their display NAME attribute rather than by enum
                    // value. Any group whose display name equals that of QueryFilterGroupType.수용가
                    // is picked up.
                    var fQueryFilterSuyongga = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));/*수용가 필터*/


                    // The request needs both a period filter and a Suyongga filter. If either is
                    // absent, the else branch throws and no request is sent.
                    if (!fQueryFilterShort.IsNullOrEmpty() && !fQueryFilterSuyongga.IsNullOrEmpty())
                    {
                        // Only the first match of each group is used; any further matching filters
                        // are ignored.
                        var queryFilterSuyongga = fQueryFilterSuyongga.First();
                        var queryFilterShort = fQueryFilterShort.First();
                        var filterWorkReason = queryFilterShort.SelectedWorkReasonByMeterUnit;/*작업사유 필터*/

                        // A null code means no work-reason restriction. It stays null when nothing
                        // is selected or the selection IsDummy, and otherwise takes MstCode.
                        string targetWorkReasonCode = null;
                        if (filterWorkReason is not null)
                            if (!filterWorkReason.IsDummy)
                                targetWorkReasonCode = filterWorkReason.MstCode;


                        // FromDateTime takes StartDate as it is, while ToDateTime passes EndDate
                        // through EndOfDay. IsAllSearch comes from the payload rather than from
                        // the period filter.
                        var requestParams = new MeterJobGetHisCompletionImgListRequestDTO()
                        {
                            ProjectId = queryParam.SelectedProjectId,
                            ProjectCompanyMapId = queryParam.SelectedProjectCompanyMapId,
                            FilterSuyonggaInfo = queryFilterSuyongga.ToFilterSuyonggaDtoType(),
                            FromDateTime = queryFilterShort.StartDate,
                            ToDateTime = queryFilterShort.EndDate.EndOfDay(),
                            ImgOutStatus =queryFilterShort.SuyonggaPhotoSaveTypeSelected,//사진저장타입
                            ImgOutStatus2 =queryFilterShort.PhotoListExportTypeSelected,//설치/철거 사진출력타입
                            WorkReasonCode = targetWorkReasonCode,//작업사유코드
                            IsAllSearch = queryParam.IsAllSearch,
                        };
                        // Paging is set after the initializer from the outer query:
                        // ItemsPerPageCount rows for the page at TargetPageIndex.
                        requestParams.PageRowCount = pageQueryParam.ItemsPerPageCount;
                        requestParams.PageIndex = pageQueryParam.TargetPageIndex;
                        // This request goes out only when both filters were found. Its response is
                        // cast to a paged list, not to the SetResponseBaseDTO used by the set
                        // calls above.
                        DataQueryDtoResult result = await App.Current.CommunicationService.SendMessage(
                            DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_HIS_COMPLETION_IMAGE_LIST,
                            DtoDataType.JSON,
                            requestParams,
                            CancellationToken.None);

                        RunResult queryResult = result.QueryResult;
                        PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                        if (queryResult != null && queryResult.IsSuccess)
                        {
                            // As in the other methods, a success with a missing or mistyped page
                            // result is thrown so that it becomes a failed result.
                            if (resultData is null) throw new ArgumentNullException("resultData is NULL");
                        }
                        else
                        {
                            errorLog = $" 계량기자산관리/계량기 기간별사진저장 {Res.common_Fail}]" + "\r\n-" + queryResult.Reason;
                            LogUtil.AddLog(errorLog,LogType.ERROR);//[오류]

                            if (showMessagePopup)
                            {
                                // 메인 UI 스레드로 안전하게 작업을 넘겨 팝업을 띄움
                                this.BeginInvoke(() =>
                                {
                                    DialogManager.DisplayMessage(
                                        this.Overlay,
                                        errorLog);
                                });
                            }
                        }


                        // This return is reachable only inside the filter check; the else path
                        // always ends in the catch below.
                        return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                    }
                    else
                    {
                        // A missing filter ends here. The catch turns this into a failed result
                        // whose ex.Message includes this text.
                        throw new ArgumentNullException("기간, 수용가,계량기,원격단말기  NULL");
                    }


                }
                catch (Exception ex)
                {
                    // The missing-filter case lands here too, so every failure of this query is
                    // logged with its stack trace.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",LogType.ERROR);//[오류]

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        #endregion  계량기 기간별사진저장 - 작업기간 내 ( 자산번호, 보정계수, 설치위치이동) [ 공통 ]

        #region [계량기 계량기 기간별사진저장]첨부파일 [ 공통 ]

        /// <summary>
        /// Fetches completion images for the given maintenance keys. imgOutKind sets the output
        /// kind sent to the server and defaults to ImgOutKind.사진저장.
        /// </summary>
        public Task<DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>> DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit(IEnumerable<string> maintenanceKeyList,
            ImgOutKind imgOutKind = ImgOutKind.사진저장,
            string? fileKey = null,
            bool allSuccess = true,
            bool containsData = true,
            bool showMessagePopup = false)
        {
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit: maintenanceKeyList={maintenanceKeyList},imgOutKind={imgOutKind},fileKey={fileKey}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // A null or empty key list is rejected before any request and ends as a failed
                    // result through the catch.
                    if (maintenanceKeyList.IsNullOrEmpty()) throw new NullReferenceException(nameof(maintenanceKeyList));

                    // The request carries only the keys and imgOutKind; the sequence goes into
                    // MaintenanceKeyList as it was given.
                    var requestParams = new MeterJobGetCompletionImgRequestDTO()
                    {
                        MaintenanceKeyList = maintenanceKeyList,
                        ImgOutKind=imgOutKind

                    };

                    DataQueryDtoResult result = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_COMPLETION_IMAGE,
                        DtoDataType.JSON,
                        requestParams,
                        CancellationToken.None);

                    RunResult queryResult = result.QueryResult;
                    // A file-info response is expected here; a success that carries anything else
                    // fails through the throw below.
                    GetResponseBaseDTO<FileInfoViewModel> resultData = result.DtoDataObject as GetResponseBaseDTO<FileInfoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {

                        // The failure text names the attachment lookup and is followed by the
                        // server's Reason on a new line.
                        errorLog = "[기간별사진저장(계량기) - 첨부파일 조회 " + Res.common_Fail + "]" + "\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog,LogType.ERROR);//[오류]

                        if (showMessagePopup)
                        {
                            // 메인 UI 스레드로 안전하게 작업을 넘겨 팝업을 띄움
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }

                    // On success errorLog is null and resultData is non-null, so callers can test
                    // the RunResult before reading files.
                    return new DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Exceptions from the argument check, the send or the cast all end here, so
                    // the task never faults.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",LogType.ERROR);//[오류]

                    return new DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
        #endregion  [계량기 계량기 기간별사진저장]첨부파일 [ 공통 ]
    }
}
