/*
 * Sends installation-management requests for the main view model: a work-progress trend query,
 * loading and saving the installation-completion record for one suyPkMain, a remote-unit
 * communication test lookup, and a paged photo-output query by period. Each method runs its body
 * on the thread pool with Task.Run, logs its arguments with the thread id, checks its input,
 * builds a request DTO and awaits CommunicationService.SendMessage with its own DtoActionType and
 * JSON. The reply's QueryResult and DtoDataObject are unpacked the same way in every method. A
 * success without a payload of the expected type is turned into an exception, and a failure is
 * logged and can be shown in a dialog. Every exception is caught and returned as a failed
 * DataQueryResult, so the returned task completes normally instead of faulting.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 메인뷰모델 - 데이터요청 수행함수(설치관리)
    /// </summary>
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// [설치관리/작업진행트랜드] - 데이터 조회 요청
        /// </summary>
        /// <param name="param"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<WorkProgressTrendDtoViewModel>> DataQueryWorkProgressTrend(QueryFilterByProgressTrendDtoViewModel param, bool showMessagePopup = false)
        {
            // Task.Run moves the request onto a thread-pool thread, so a caller on the UI thread
            // is not blocked while the send is awaited. The debug log records ManagedThreadId and
            // IsBackground to show which thread ran it.
            return Task.Run<DataQueryResult<WorkProgressTrendDtoViewModel>>(async () =>
            {
                LogUtil.AddLog($" 설치관리/작업진행트랜드: CompanyIspCommTypeCount ={0} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                // The request takes the project id and company map id from the Payload of the
                // selected items. StartDate is sent as is, while EndDate goes through EndOfDay
                // first. Any exception raised while building the request is thrown inside this try
                // and becomes a failed result.
                try
                {
                    // errorLog stays null on the success path, so a successful DataQueryResult
                    // carries a null message despite the null-forgiving operator at the return.
                    string? errorLog = null;

                    //===========================
                    //파라미터 서버 전송형태로 변경
                    var companyIspCommTypeCount = new CompanyInstallProgressTrendRequestDTO()
                    {
                        ProjectId = param.SelectedTargetProject.Payload.ProjectId,
                        ProjectCompanyMapId = param.SelectedCompany.Payload.ProjectCompanyMapId,
                        FromDateTime = param.StartDate,
                        ToDateTime = param.EndDate.EndOfDay()
                    };

                    //==========================================
                    //실제작업 수행
                    var retData = await App.Current.CommunicationService.SendMessage<CompanyInstallProgressTrendRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALL_PROGRESS_TREND,
                        DtoDataType.JSON,
                        companyIspCommTypeCount);

                    var queryResult = retData.QueryResult;
                    // The as cast yields null both when no object came back and when it came back
                    // as another type, and the check below treats both cases the same way.
                    var resultData = retData.DtoDataObject as WorkProgressTrendDtoViewModel;

                    // A null QueryResult falls to the failure branch just as IsSuccess false does.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // ArgumentNullException(string) takes its text as the parameter name,
                            // so the message the catch reports is the framework's default
                            // null-argument text with 'resultData is NULL' as the parameter.
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is a localized prefix and the localized fail word, then
                        // a new line with a dash and the server's Reason.
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup == true)
                        {
                            // The dialog is queued through BeginInvoke and not awaited, so the
                            // method returns its result without waiting for the dialog to appear
                            // or close.
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                        }
                    }

                    // On failure resultData may still hold whatever the cast produced, so callers
                    // should check the query result rather than the data alone.
                    return new DataQueryResult<WorkProgressTrendDtoViewModel>(queryResult, resultData, errorLog!);
                }
                catch (Exception ex)
                {
                    // The log keeps the stack trace, but the returned RunResult holds only the
                    // type and the message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // This is the shared failure path for every throw above, including the
                    // validation throws: IsSuccess is false, the data is default, and ex.Message
                    // becomes the error text.
                    return new DataQueryResult<WorkProgressTrendDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// [ 설치관리/단말기설치정보(설치완료 정보관리)] - 데이터 조회 요청
        /// </summary>
        /// <param name="suyPkMain"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<RemoteUnitInstallInfomationManagementDtoViewModel>> DataQueryInstallCompletionInfoManagement(string suyPkMain, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<RemoteUnitInstallInfomationManagementDtoViewModel>>(async () =>
            {
                LogUtil.AddLog($"DataQueryInstallCompletionInfoManagement: suyPkMain={suyPkMain} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                try
                {
                    //===========================
                    //파라미터 확인
                    string? errorLog = null;
                    // Null, empty and whitespace-only keys are rejected before anything is sent.
                    // For example, "   " throws here and the caller gets a failed result.
                    if (string.IsNullOrWhiteSpace(suyPkMain))
                    {
                        // NullReferenceException keeps the given text as its message, so the
                        // caller's error text is just "suyPkMain".
                        throw new NullReferenceException(nameof(suyPkMain));
                    }


                    // Only the key is sent. The reply is expected as
                    // RemoteUnitInstallInfomationManagementDtoViewModel, the same type the save
                    // method takes as managementDto.
                    var installedInfoMngDTO = new InstalledInfoMngRequestDTO()
                    {
                        SuyPkMain = suyPkMain
                    };

                    //===========================
                    //실제작업 수행 
                    var retData = await App.Current.CommunicationService.SendMessage<InstalledInfoMngRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALLED_INFO_MANAGEMENT,
                        DtoDataType.JSON,
                        installedInfoMngDTO);

                    var queryResult = retData.QueryResult;
                    var resultData = retData.DtoDataObject as RemoteUnitInstallInfomationManagementDtoViewModel;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // Unlike the trend query, this prefix is fixed Korean text, not a Res
                        // resource. It is followed by the localized fail word and the Reason.
                        errorLog = $"단말기설치정보(설치완료 정보관리) 설치 기본정보 - 조회 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<RemoteUnitInstallInfomationManagementDtoViewModel>(queryResult, resultData, errorLog!);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<RemoteUnitInstallInfomationManagementDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Saves the installation-completion record by flattening managementDto and the attached
        /// files into one InstalledInfoMngSetRequestDTO. The save type, suyPkMain,
        /// asReplyReasonCode, isForceSave and the optional error-type list are passed through
        /// unchanged. The reply is read as a SetResponseBaseDTO&lt;bool&gt;.
        /// </summary>
        public Task<DataQueryResult<EldaVio.SetResponseBaseDTO<bool>>> DataQueryInstallCompletionInfoManagementBySave(RmInstallMngSaveType rmInstallMngSaveType, string suyPkMain, RemoteUnitInstallInfomationManagementDtoViewModel? managementDto, string? asReplyReasonCode, IEnumerable<FileInfoViewModel> attatchedFileInfoList, bool isForceSave, IEnumerable<InstallCompletionInfoErrorType>? installCompletionInfoErrorTypeList = null, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<EldaVio.SetResponseBaseDTO<bool>>>(async () =>
            {
                // managementDto and the collections are interpolated through ToString. Unless
                // their types override it, only type names reach the log, not their contents.
                LogUtil.AddLog($"DataQueryInstallCompletionInfoManagementBySave: rmInstallMngSaveType={rmInstallMngSaveType} / suyPkMain={suyPkMain} / asReplyReasonCode={asReplyReasonCode} / isForceSave={isForceSave} / managementDto ={managementDto} / installCompletionInfoErrorTypeList={installCompletionInfoErrorTypeList} / attatchedFileInfoList={attatchedFileInfoList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                try
                {
                    //===========================
                    //파라미터 확인
                    string? errorLog = null;
                    // The checks run in order and report only the first missing part.
                    // SuyonggaTotalInfo and its SuyonggaInfo must be present, although the request
                    // below reads only the result info, the comm-test list and the files.
                    if (managementDto == null)
                    {
                        throw new NullReferenceException(nameof(managementDto));
                    }
                    else if (managementDto.SuyonggaTotalInfo == null)
                    {
                        throw new NullReferenceException(nameof(managementDto.SuyonggaTotalInfo));
                    }
                    else if (managementDto.SuyonggaTotalInfo.SuyonggaInfo == null)
                    {
                        // nameof on a member path yields only the last identifier, so this message
                        // is "SuyonggaInfo", not the full path.
                        throw new NullReferenceException(nameof(managementDto.SuyonggaTotalInfo.SuyonggaInfo));
                    }
                    else if (managementDto.RemoteUnitInstallResultInfo == null)
                    {
                        throw new NullReferenceException(nameof(managementDto.RemoteUnitInstallResultInfo));
                    }

                    // This conversion runs right away, so an exception from ToDtoType is caught
                    // here before anything is sent.
                    var remoteUnitInstallResultInfo = managementDto.RemoteUnitInstallResultInfo.ToDtoType();

                    // Select is deferred, so ToDtoType runs only when the request's list is
                    // enumerated, for example while SendMessage serializes it, and any exception
                    // it throws surfaces there. A null list stays null through the ?. operator
                    // rather than becoming empty.
                    var commTestResult = managementDto.RemoteUnitInstallCommTestResultInfoList?.Select(i => i.ToDtoType());

                    // The attachments use the same deferred projection. A null
                    // attatchedFileInfoList gives a null image list in the request.
                    var hisSuyonggaMaintenanceImgList = attatchedFileInfoList?.Select(i => i.ToDtoHisSuyonggaMaintenanceImgType());

                    var installedInfoMngSetRequestDTO = new InstalledInfoMngSetRequestDTO()
                    {
                        RmInstallMngSaveType = rmInstallMngSaveType,
                        SuyPkMain = suyPkMain,
                        RmUnitInstallInfo = remoteUnitInstallResultInfo,
                        AsReplyReasonCode = asReplyReasonCode,
                        RmUnitInstallCommTestResult = commTestResult,
                        RmUnitInstallImgList = hisSuyonggaMaintenanceImgList,
                        IsForceSave = isForceSave,
                        InstallCompletionInfoErrorTypeList = installCompletionInfoErrorTypeList
                    };

                    var retData = await App.Current.CommunicationService.SendMessage<InstalledInfoMngSetRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_INSTALLED_INFO_MANAGEMENT,
                        DtoDataType.JSON,
                        installedInfoMngSetRequestDTO);

                    var queryResult = retData.QueryResult;
                    // The bool inside SetResponseBaseDTO is not inspected here. Only QueryResult
                    // decides success, and the payload's value is left for the caller to read.
                    var resultData = retData.DtoDataObject as EldaVio.SetResponseBaseDTO<bool>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"설치관리/단말기설치정보(설치완료정보관리) 등록/수정 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<EldaVio.SetResponseBaseDTO<bool>>(queryResult, resultData, errorLog!);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<EldaVio.SetResponseBaseDTO<bool>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// [설치관리/단말기설치정보(설치완료 정보관리)/통신시험] - 데이터 조회 요청
        /// </summary>
        /// <param name="remoteUnitKey"></param>
        /// <param name="recentMinute"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<RemoteUnitCommTestResultByParseResultInfoDtoViewModel>> DataQueryCommunicationTest(string remoteUnitKey, int recentMinute, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<RemoteUnitCommTestResultByParseResultInfoDtoViewModel>>(async () =>
            {
                LogUtil.AddLog($"DataQueryCommunicationTest: remoteUnitKey={remoteUnitKey} / recentMinute={recentMinute} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                try
                {
                    //===========================
                    //파라미터 확인
                    string? errorLog = null;
                    // Only the key is validated. recentMinute is sent as given, including zero or
                    // negative values.
                    if (string.IsNullOrWhiteSpace(remoteUnitKey))
                    {
                        throw new NullReferenceException(nameof(remoteUnitKey));
                    }


                    // The request carries just the unit key and the minute window, and the reply
                    // is read as a parsed test-result view model.
                    var remoteUnitCommTestExecRequestDTO = new RmUnitCommTestRequestDTO()
                    {
                        RmUnitKey = remoteUnitKey,
                        RecentMinute = recentMinute
                    };

                    //===========================
                    //실제작업 수행
                    var retData = await App.Current.CommunicationService.SendMessage<RmUnitCommTestRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_REMOTE_UNIT_COMM_TEST_RESULT,
                        DtoDataType.JSON,
                        remoteUnitCommTestExecRequestDTO);

                    var queryResult = retData.QueryResult;
                    var resultData = retData.DtoDataObject as RemoteUnitCommTestResultByParseResultInfoDtoViewModel;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // A failure here is reported under a fixed Korean prefix with the
                        // localized fail word and the server's Reason.
                        errorLog = $"원격단말기 통신시험 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<RemoteUnitCommTestResultByParseResultInfoDtoViewModel>(queryResult, resultData, errorLog!);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<RemoteUnitCommTestResultByParseResultInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// [설치관리/설치완료/기간별사진저장] - 데이터 조회 요청
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryCompletionPhotoOutputByPeriod(PaginationQueryItemViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                LogUtil.AddLog($"DataQueryCompletionPhotoOutputByPeriod: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                try
                {
                    //===========================
                    //파라미터 확인
                    string? errorLog = null;
                    // A null wrapper throws here and returns a failed result. Its Payload is then
                    // read without a separate check.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }
                    // The request takes the project ids and IsAllSearch from this payload, and the
                    // dates and ImgOutStatus from the first period item. PageRowCount and
                    // PageIndex come from the pagination wrapper, so ItemsPerPageCount 50 and
                    // TargetPageIndex 2 are sent as 50 and 2.
                    var param = pageQueryParam.Payload;

                    // Where is deferred, so each First() below runs the filter over
                    // QueryFilterItems again. All three reads return the same first period item.
                    var periodItems = param.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD);
                    // Items are matched by comparing display names, not enum values. Any group
                    // whose NAME display attribute equals that of QueryFilterGroupType.수용가 is
                    // accepted.
                    var suyonggaCategoryItems = param.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // Both groups need at least one item. Only the first item of each is used, and
                    // any further items are ignored.
                    if (periodItems.IsNullOrEmpty() || suyonggaCategoryItems.IsNullOrEmpty())
                    {
                        // As at the payload check, this text becomes the parameter name of
                        // ArgumentNullException, and the caller receives it inside the framework's
                        // message.
                        throw new ArgumentNullException("기간, 수용가,계량기,원격단말기  NULL");
                    }

                    //===========================
                    //파라미터 서버 전송형태로 변경
                    var completionMngGetHisCompletionImgListRequestDTO = new CompletionMngGetHisCompletionImgListRequestDTO()
                    {
                        ProjectId = param.SelectedProjectId,
                        ProjectCompanyMapId = param.SelectedProjectCompanyMapId,
                        FilterSuyonggaInfo = suyonggaCategoryItems.First().ToFilterSuyonggaDtoType(),
                        FromDateTime = periodItems.First().StartDate,
                        ToDateTime = periodItems.First().EndDate,
                        ImgOutStatus = periodItems.First().SuyonggaPhotoSaveTypeSelected,
                        IsAllSearch = param.IsAllSearch,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    //===========================
                    //실제작업 수행 
                    var retData = await App.Current.CommunicationService.SendMessage<CompletionMngGetHisCompletionImgListRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_HIS_COMPLETION_IMAGE_LIST,
                        DtoDataType.JSON,
                        completionMngGetHisCompletionImgListRequestDTO);

                    var queryResult = retData.QueryResult;
                    // The paged result type is returned exactly as received, with no change to its
                    // rows or paging values.
                    var resultData = retData.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // A failure is logged with a fixed prefix for the period photo query, then
                        // the localized fail word and the Reason.
                        errorLog = $"기간별사진저장 - 조회 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog!);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }
    }
}
