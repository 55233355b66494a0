/*
 * Each method sends one maintenance/AS request-board call to the communication service: reading a
 * request's attached files, saving attached files, or reading maintenance history by the selected
 * Suyongga or by its remote unit. Every method follows the same path: it logs its inputs with
 * thread details, checks its arguments, builds a request DTO, awaits SendMessage, casts the
 * returned payload and wraps status, payload and error text in a DataQueryResult. Exceptions
 * raised inside the body are caught and returned as a failed RunResult rather than thrown to the
 * caller. The only shared objects are App.Current.CommunicationService for sending and Overlay for
 * optional failure popups.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 유지관리/AS 요청게시판

        /// <summary>
        /// 유지관리/AS 요청게시판 - 상세보기 - 첨부파일 조회
        /// </summary>
        /// <param name="maintenanceKey">유지관리 요청키</param>
        /// <param name="fileKey">파일키</param>  
        /// <returns>조회정보</returns>
        public Task<DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>> DataQueryMaintenanceManagementBoardDetailByAttatchedFiles(string maintenanceKey, string fileKey = null, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Task.Run moves the whole body, including the await on SendMessage, onto a
            // thread-pool thread, and the returned task carries a DataQueryResult whether or not
            // the call worked.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and IsBackground flag in the log show which pool thread
                    // handled the call, which helps match log lines when several queries overlap.
                    LogUtil.AddLog($"DataQueryMaintenanceManagementBoardDetailByAttatchedFiles: maintenanceKey={maintenanceKey},fileKey={fileKey}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays null on the success path and is filled only when the service
                    // reports failure, so a null error text in the returned result means no
                    // service error.
                    string errorLog = null;

                    // A null, empty or whitespace-only key is rejected before any request is
                    // built; the exception does not leave the method but is caught below and
                    // returned as a failed RunResult whose text starts with the exception type
                    // name.
                    if (string.IsNullOrWhiteSpace(maintenanceKey))
                    {
                        throw new NullReferenceException("maintenanceKey");
                    }

                    // fileKey is optional and is passed through as given, so when the caller omits
                    // it the request carries a null FileKey alongside the request key.
                    var request = new AsBoardFileListRequestDTO()
                    {
                        AsReqReplyKey = maintenanceKey,
                        FileKey = fileKey,
                    };
                    // The awaited result holds the service status in QueryResult and the decoded
                    // payload in DtoDataObject, which are unpacked separately below.
                    var dataQueryResult = await App.Current.CommunicationService.SendMessage<AsBoardFileListRequestDTO>(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_FILE_LIST, DtoDataType.JSON, request);

                    var queryResult = dataQueryResult.QueryResult;


                    // The as cast yields null instead of throwing when the payload is missing or
                    // of another type, so the null check below is what detects a mismatched
                    // response.
                    var result = dataQueryResult.DtoDataObject as GetResponseBaseDTO<FileInfoViewModel>;

                    // A success status without a usable payload is not accepted: throwing here
                    // sends control to the catch, so the caller gets IsSuccess false and a null
                    // result instead of success with no data.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (result == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text is the Korean label, the localized failure word, then a
                        // line break, "- " and the service's Reason.
                        errorLog = "유지관리/AS 요청게시판 - 상세보기 - 첨부파일 조회 " + Res.common_Fail + "\r\n- " + queryResult.Reason;
                        LogUtil.AddLog(errorLog);

                        // The popup appears only when the caller asks for it; the error text is
                        // logged and returned either way.
                        if (showMessagePopup)
                        {
                            // The dialog is handed to BeginInvoke instead of being shown from this
                            // pool thread, and the method goes on to return without waiting for
                            // it.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog); // Message: Fail
                            });
                        }
                    }

                    // On the failure branch the result still carries the service's status and
                    // whatever the cast produced, which may be null, together with the error text.
                    return new DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>(queryResult, result, errorLog);
                }
                catch (Exception ex)
                {
                    // The log receives type, message and stack trace, while the returned RunResult
                    // holds only type and message and the third field holds the bare message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    return new DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 유지관리/AS 요청게시판 - 상세보기 - 첨부파일 저장
        /// </summary>
        /// <param name="attatchedPhotoFileInfoList">저장 핫일 리스트</param>
        /// <param name="setType">조회타입</param>
        /// <param name="allSuccess">전체 성공여부</param>
        /// <param name="containsData">데이터 포함여부</param>  
        /// <param name="showMessagePopup">오류 시 팝업출력 여부</param>
        /// <returns>조회정보</returns>
        public Task<DataQueryResult<SetResponseBaseDTO<FileInfoViewModel>>> DataQueryMaintenanceManagementBoardDetailSetAttatchedFiles(IEnumerable<FileInfoViewModel> attatchedPhotoFileInfoList = null, SetType setType = SetType.UPDATE, BoardDmlDetailType setDetailType = BoardDmlDetailType.요청_수정, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Follows the same run, check, send, cast and wrap sequence as the attached-file
            // query, but posts a list of files to save.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementBoardDetailSetAttatchedFiles: attatchedPhotoFileInfoList={attatchedPhotoFileInfoList}, setType={setType}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // A missing or empty file list is refused before any conversion, so no request
                    // with an empty DataList is sent.
                    if (attatchedPhotoFileInfoList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException("attatchedPhotoFileInfoList");
                    }

                    // Each view model is converted to a DTO in list order, and ToList materializes
                    // the sequence once so the request holds a concrete list rather than a lazy
                    // query over the caller's collection.
                    var dtoList = attatchedPhotoFileInfoList.Select((i) => i.ToDtoHisSuyonggaMaintenanceImgType()).ToList();

                    // setType defaults to UPDATE when the caller omits it, and the two flags are
                    // copied straight into the request.
                    var request = new SuyonggaMaintenanceBoardFileListSetRequestDTO()
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        DataList = dtoList,
                    };

                    var dataQueryResult = await App.Current.CommunicationService.SendMessage<SuyonggaMaintenanceBoardFileListSetRequestDTO>(DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_MAINTENANCE_BOARD_FILE_LIST, DtoDataType.JSON, request);

                    var queryResult = dataQueryResult.QueryResult;


                    // The save response is expected as SetResponseBaseDTO of FileInfoViewModel;
                    // any other payload type leaves result null and, on a success status, triggers
                    // the exception below.
                    var result = dataQueryResult.DtoDataObject as SetResponseBaseDTO<FileInfoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (result == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = "유지관리 게시판 첨부파일 저장 " + Res.common_Fail + "\r\n- " + queryResult.Reason;
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog); // Message: Fail
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<FileInfoViewModel>>(queryResult, result, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    return new DataQueryResult<SetResponseBaseDTO<FileInfoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 유지관리/AS 요청게시판 정보 조회(수용가별)
        /// </summary>
        /// <param name="pageQueryParam">페이지 조회조건</param>
        /// <param name="showMessagePopup">오류 시 팝업출력 여부</param>
        /// <returns>조회 결과</returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>>> DataQueryMaintenanceManagementBySuyongga(PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementBySuyongga: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException("pageQueryParam");
                    }

                    var selectedSuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel = pageQueryParam.Payload;

                    // Where is lazy, so the filter items are scanned again each time this sequence
                    // is enumerated: once by the emptiness check and once by every First() call in
                    // the request below.
                    var filterDatePeriodItemlist = selectedSuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);
                    // Without a filter item in the maintenance date-range group there is no
                    // period, type list, author, memo or result to send, so the query ends here as
                    // a failed result.
                    if (filterDatePeriodItemlist.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("기간 필터  NULL");
                    }

                    // SelectedSuyongga and its SuyonggaInfo are read without null checks; a
                    // missing selection raises NullReferenceException, which the catch turns into
                    // a failed result.
                    string suyonggaKey = selectedSuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel.SelectedSuyongga.SuyonggaInfo.SuyPkMain;

                    // All filter values come from the first item in the maintenance period group;
                    // for example, if the list holds three filter items and two belong to that
                    // group, only the earlier of those two supplies dates, types, author, memo and
                    // result.
                    var request = new HisSuyonggaMaintenanceListRequestDTO()
                    {
                        SuyPkMain = suyonggaKey,
                        MngTypeList = filterDatePeriodItemlist.First().SelectedManagementTypeList,
                        FromDateTime = filterDatePeriodItemlist.First().StartDate,
                        ToDateTime = filterDatePeriodItemlist.First().EndDate,
                        RegistUser = filterDatePeriodItemlist.First().Author,
                        MngNote = filterDatePeriodItemlist.First().Memo,
                        MngRst = filterDatePeriodItemlist.First().ProcessResult,
                    };

                    var dataQueryResult = await App.Current.CommunicationService.SendMessage<HisSuyonggaMaintenanceListRequestDTO>(DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_SUYONGGA_MAINTENANCE_LIST, DtoDataType.JSON, request);

                    var queryResult = dataQueryResult.QueryResult;

                    // The payload is cast straight to the paged result view model and is null when
                    // it has another type.
                    var result = dataQueryResult.DtoDataObject as PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (result == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This label is wrapped in square brackets and uses "-" without a trailing
                        // space, so its text differs slightly from the remote unit query's
                        // message.
                        errorLog = "[수용가별종합정보-수용가정보 조회 " + Res.common_Fail + "]\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog); // Message: Fail
                            });
                        }
                    }
                    // Status, paged payload and error text travel back together, letting the
                    // caller check IsSuccess before touching the page.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>>(queryResult, result, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 유지관리/AS 요청게시판 정보 조회(원격단말기별)
        /// </summary>
        /// <param name="pageQueryParam">페이지 조회조건</param>
        /// <param name="showMessagePopup">오류 시 팝업출력 여부</param>
        /// <returns>조회 결과</returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>>> DataQueryMaintenanceManagementBySuyonggaRemoteUnit(PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Mirrors the Suyongga history query step for step; only the key source, the request
            // DTO type and the action type differ.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementBySuyonggaRemoteUnit: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException("pageQueryParam");
                    }

                    var selectedSuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel = pageQueryParam.Payload;

                    var filterDatePeriodItemlist = selectedSuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);
                    if (filterDatePeriodItemlist.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("기간 필터  NULL");
                    }

                    // Unlike SuyPkMain in the Suyongga query, RemoteUnitInfo is read with ?., so a
                    // selection without remote unit info sends a request whose RmUnitKey is null
                    // instead of failing before the call.
                    string rmUnitKey = selectedSuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel.SelectedSuyongga.RemoteUnitInfo?.RemoteUnitKey;

                    // As in the Suyongga query, every filter field is taken from the first item of
                    // the maintenance period group, and any later item in that group is ignored.
                    var request = new HisRmUnitMaintenanceListRequestDTO()
                    {
                        RmUnitKey = rmUnitKey,
                        MngTypeList = filterDatePeriodItemlist.First().SelectedManagementTypeList,
                        FromDateTime = filterDatePeriodItemlist.First().StartDate,
                        ToDateTime = filterDatePeriodItemlist.First().EndDate,
                        RegistUser = filterDatePeriodItemlist.First().Author,
                        MngNote = filterDatePeriodItemlist.First().Memo,
                        MngRst = filterDatePeriodItemlist.First().ProcessResult,
                    };

                    // The remote unit history action is sent with the same JSON data type as the
                    // other calls, and its response is unpacked the same way.
                    var dataQueryResult = await App.Current.CommunicationService.SendMessage<HisRmUnitMaintenanceListRequestDTO>(DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_RM_UNIT_MAINTENANCE_LIST, DtoDataType.JSON, request);

                    var queryResult = dataQueryResult.QueryResult;

                    var result = dataQueryResult.DtoDataObject as PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (result == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This message has no brackets and puts a space after the dash, unlike the
                        // Suyongga query's label.
                        errorLog = "수용가별종합정보-수용가정보 조회 " + Res.common_Fail + "\r\n- " + queryResult.Reason;
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog); // Message: Fail
                            });
                        }
                    }
                    return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>>(queryResult, result, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // As in the other methods, the failed result has a null payload and returns
                    // the exception message as its error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        #endregion


    }
}
