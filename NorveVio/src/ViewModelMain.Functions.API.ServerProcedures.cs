/*
 * Handles the main view model's server calls: login results, the user photo and menu-authority
 * lookups, the paged Suyongga history list, support messages, ad-hoc stored-procedure runs, and
 * opening the usage heat-map window for a selected metering result. Each query shown is a
 * QueryParameterItem that names a SQL Server stored procedure and its parameters. DAPClientManager
 * sends it and returns a result item, sometimes with a decoded payload. Methods built on
 * ExecAsyncTask pass in gating messages, a RunStatus and an internal action, and react in
 * onSuccessAction or onErrorAction; the rest do their own try/catch and logging. Shared state
 * includes UserInfo, Env.RunStatus, AppConfig and LogStr, which several methods fill before
 * showing it in a dialog.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using Google.Protobuf.WellKnownTypes;
using System.CodeDom.Compiler;
using System.Data;
using System.IO.Packaging;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Printing;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace NorveVio;

public sealed partial class ViewModelMain
{
    #region ===	Authentication ========================================================


    /// <summary>
    /// Returns the RunResult built below. Any exception is caught, logged with its stack trace, and
    /// turned into a failed RunResult that carries only the exception type and message.
    /// </summary>
    internal async Task<RunResult> CommServiceTest(string userID, string password, string loginToken, bool showMessagePopup = true)
    {
        try
        {
            LoginRequestDtoMessage requestDtoMessage = new()
            {
                LoginId = userID,
                LoginPassword = password,
                LoginToken = loginToken,
            };

            RunResult runResult = new(ResultCode.Success, ResultErrorCode.NONE_ERROR);

            if (runResult.IsSuccess)
            {
                LogUtil.AddLog(Res.common_ServiceQuerySuccess ?? "");
            }
            else
            {
                // The failure text goes into LogStr, so the popup queued below shows exactly what
                // was logged.
                LogStr = $"[{Res.common_ServiceQueryFail}]\r\n" + $" -{runResult.ResultCode}({runResult.ResultErrorCodeDisplay})\r\n" + $" -{runResult.Reason} ";

                LogUtil.AddLog(LogStr, LogType.ERROR);

                if (showMessagePopup)
                {
                    BeginInvoke(() => DialogManager.DisplayMessage(Overlay, LogStr));
                }
            }

            return runResult;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

            return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
        }
    }

    /// <summary>
    /// 서버에서 호출된 사용자의 로그인 시도 결과 정보를 처리하는 이벤트 핸들러
    /// </summary>
    private async void CalledSvrfromLoginResultHandler((LoginResultEventArgs args, object obj) T)
    {
        if (!this.IsInDesignMode)
        {
            // The splash window is hidden, closed and set to null, so a later login result finds
            // nothing to close.
            if (ViewMgmt.SplashScreenWindow != null)
            {
                ViewMgmt.SplashScreenWindow.Hide();
                ViewMgmt.SplashScreenWindow.Close();
                ViewMgmt.SplashScreenWindow = null;
            }

            (this as ILogMessageOutDetail).AddLog(
                $"[{T.args.ResultCode}] " +
                $"{Res.common_LoginResult} : {T.args.ResultCode.ToDisplay(DisplayAttrPropType.Name)} / " +
                $"{Res.common_Account} : {T.args.LoginID}",
                LogType.INFO);

            // Only a successful login stores anything; other result codes are only logged above.
            if (T.args.ResultCode == LoginResultType.Success)
            {
                // The last login id comes from UserInfo.UserID, not from the event's LoginID,
                // while the token comes from the event.
                AppConfig.LastLoginUserId = UserInfo.UserID;
                AppConfig.LoginTokenID = T.args.LoginToken;
                // The change notification for the update sequence is posted rather than raised
                // inline.
                AppConfig.PostInvoke(() => AppConfig.NotifyPropertyChanged(nameof(AppConfig.P2CDataConfigApplicationUpdateSeq)));

                // RunStatus moves to LOGIN_COMPLETE only after the user id and token are stored.
                Env.RunStatus = RunStatus.LOGIN_COMPLETE;
            }
        }
    }

    /// <summary>
    /// Fetches the current user's photo. The tuple pairs the raw query result with the decoded
    /// bytes. A successful query with no photo still returns success, with null or empty bytes, and
    /// only logs a warning.
    /// </summary>
    public async Task<RunResult<(QueryResultItem Result, byte[] PhotoBytes)>> GetUserProcDataByIdFromServerAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            LogUtil.AddLog($"{Res.mnu_SmartMeteringPortalUserInfo} 조회 시작");

            QueryParameterItem? queryPhotoParam = new()
            {
                ProcedureName = "HSP_USER_PHOTO_GET",
                DataBaseType = DataBaseType.SQLSERVER,
                ProcedureType = ProcedureType.SELECT,
                ProcedureParams =
                [
                    new() { ParamName = "AS_USER_ID", ParamValue = UserInfo.UserID, DataType = DataType.STRING },
                ]
            };

            // Column positions passed to the decoding call; only the photo column is requested, so
            // the decoded payload is its byte array.
            int[] cols = [2]; // 1. DATA_SEQ, 2.PHOTOBINARY, 3.DATA_STATUS

            (QueryResultItem? queryResult, byte[]? userPhoto) = await DAPClientManager.GetProcDataAndDecodingFromServerAsync<byte[]>(queryPhotoParam, cols);

            if (queryResult.IsSuccess)
            {
                if (userPhoto == null || userPhoto.Length == 0)
                {
                    LogUtil.AddLog(
                       $"{Res.mnu_SmartMeteringPortalUserInfo} {Res.AppMsg_NoDataExist}",
                        LogType.WARN);
                }
                else
                {
                    LogUtil.AddLog($"{Res.mnu_SmartMeteringPortalUserInfo} 데이터 수신 성공\r\n" +
                        $"ProcName={queryPhotoParam.ProcedureName}");
                }
            }
            else
            {
                LogUtil.AddLog(
                     $"{Res.mnu_SmartMeteringPortalUserInfo} 데이터 수신 실패\r\n" +
                     $"[{Res.common_ServiceQueryFail}]\r\n" +
                     $" -{queryResult.ResultCode}({queryResult.ResultErrorCodeDisplay})\r\n" +
                     $" -{queryResult.Reason} ",
                     LogType.ERROR);
            }

            // The query result is returned whether or not it succeeded, so callers must check
            // Result.IsSuccess before using PhotoBytes.
            return new((queryResult, userPhoto));
        }
        catch (Exception ex)
        {
            var reason = $"[{ex.GetType()}] {ex.Message}\n {ex.StackTrace}";

            LogUtil.AddLog(reason, LogType.ERROR);

            // On an exception the result is a failure whose reason includes the stack trace, and
            // the photo is null.
            return new(new(false, reason), null);
        }
    }

    /// <summary>
    /// Checks on the UI thread that the page is idle and the service is ready, then queries the
    /// user's info with the project, application and version ids. The query result comes back
    /// inside the RunResult, and the second value is always null.
    /// </summary>
    public async Task<RunResult<QueryResultItem<MenuAuthDataItem>?>> GetMenuAuthDataAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            string? blockReason = null;
            // The checks run on the UI thread because they show dialogs, and blockReason carries
            // the outcome back. The ?? "" keeps it non-null even when a resource string is null,
            // so the test after the call still sees the block.
            await InvokeOnUIThreadAsync(() =>
            {
                if (!IsPageInIdleState)
                {
                    DialogManager.DisplayMessage(Overlay, Res.AppMsg_PageOpBlockedByActiveJob);
                    blockReason = Res.AppMsg_PageOpBlockedByActiveJob ?? "";
                    return;
                }

                if (!P2CServiceProvider.IsReady)
                {
                    ShowInfoMsgBox(Res.AppMsg_ServiceDisabled);
                    blockReason = Res.AppMsg_ServiceDisabled ?? "";
                    return;
                }

                // Reached only when both checks pass, so RunStatus switches to MENU_AUTH just
                // before the query.
                Env.RunStatus = RunStatus.MENU_AUTH;
                (this as ILogMessageOutDetail).AddLog($"[{Res.AppMsg_AuthSeqStarted}] ({Env.RunStatus})");
            });

            if (blockReason != null)
                return new(new(false, blockReason), null);

            LogUtil.AddLog($"{Res.mnu_SmartMeteringPortalUserInfo} 조회 시작");

            // The version id is sent as text with the NUMBER type, so a version of 3 becomes "3".
            // DataRequest_UserInfo_Serial_Get calls the same procedure with upper-case parameter
            // names.
            QueryParameterItem queryUserParam = new()
            {
                ProcedureName = "HSP_USER_GET_INFO",
                DataBaseType = DataBaseType.SQLSERVER,
                ProcedureType = ProcedureType.SELECT,
                ProcedureParams =
                        [
                            new() { ParamName = "as_user_id", ParamValue = UserInfo.UserID, DataType = DataType.STRING },
                            new() { ParamName = "as_project_id", ParamValue = Env.EnvProjectId, DataType = DataType.STRING },
                            new() { ParamName = "as_DEPRECATED_app_id", ParamValue = Env.EnvApplicationId, DataType = DataType.STRING },
                            new() { ParamName = "al_version_id", ParamValue = "" + Env.EnvApplicationVersionId, DataType = DataType.NUMBER },
                        ]
            };

            QueryResultItem<MenuAuthDataItem?> queryMenuAuthResult = await DAPClientManager.GetProcDataFromServerAsync<MenuAuthDataItem?>(queryUserParam);

            if (queryMenuAuthResult.IsSuccess)
                LogUtil.AddLog($"{Res.mnu_SmartMeteringPortalUserInfo} 데이터 수신 성공");
            else
                LogUtil.AddLog(
                     $"{Res.mnu_SmartMeteringPortalUserInfo} 데이터 수신 실패\r\n" +
                     $"[{Res.common_ServiceQueryFail}]\r\n" +
                     $" -{queryMenuAuthResult.ResultCode}({queryMenuAuthResult.ResultErrorCodeDisplay})\r\n" +
                     $" -{queryMenuAuthResult.Reason} ",
                     LogType.ERROR);

            // Success and failure both return the query result; only an exception or a blocked
            // start produces a new failure result.
            return new(queryMenuAuthResult, null);
        }
        catch (Exception ex)
        {
            var reason = $"[{ex.GetType()}] {ex.Message}\n {ex.StackTrace}";

            LogUtil.AddLog(reason, LogType.ERROR);

            return new(new(false, reason), null);
        }
    }

    #endregion ===============================================================


    #region ===       런처  ========================================================


    /// <summary>
    /// 수용가 이력 조회 & 수원가 관리번호 생성 - 전체 수용가 조회
    /// </summary>
    internal async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>?>> GetProjectSuyonggaTotalInfoListItemsFromServerAsync(PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = true)
    {
        // ExecAsyncTask receives the idle check, the block messages and RunStatus. The query runs
        // in internalAction, onErrorAction holds the failure handling, and no success callback is
        // given.
        return await ExecAsyncTask(

                isCanExecInternalAction: this.IsPageInIdleState,

                blockActionByExecutingPageMessage: Res.AppMsg_PageOpBlockedByActiveJob,

                blockActionByServiceNotReadyMessage: Res.AppMsg_ServiceDisabled,

                runStatus: RunStatus.QUERY_PROJECT_SUYONGGA_LIST,
                logPrefixMessage: $"{SelMenuId.ToDisplay(DisplayAttrPropType.Name)}\r\n[{Res.AppMsg_AuthSeqStarted}]",

                internalAction: async (cancellationToken) =>
                {
                    // Optional filters collapse to defaults. UserId is set only when the selected
                    // user filter is enabled. DongInfo is set only when the search is limited to
                    // the selected dong. The special category is set only when the special filter
                    // is on and a non-default type is chosen, and it is mapped by serial number.
                    HisProjectSuyonggaFilterDto hisProjectSuyonggaFilterDto = new()
                    {
                        StartDate = pageQueryParam.SearchFilterSource.StartDate,
                        EndDate = pageQueryParam.SearchFilterSource.EndDate,
                        SelectedPageNo = pageQueryParam.SelectedPageNo,
                        ItemCountInOnePage = pageQueryParam.GridListCountType.ToInt(),
                        UserId = pageQueryParam.SearchFilterSource.SelectedUserInfo.IsSuyonggaFilterEnabled ?
                            pageQueryParam.SearchFilterSource.SelectedUserInfo!.UserId : default,
                        DongInfo = pageQueryParam.SearchFilterSource.IsApplyForSelectedDongOnly ? pageQueryParam.SearchFilterSource.SelectedDongInfo!.ToDtoType() : null,
                        IsApplyForSelectedDongOnly = pageQueryParam.SearchFilterSource.IsApplyForSelectedDongOnly,
                        IsJojangApprovalStatus = pageQueryParam.SearchFilterSource.IsJojangApproval.ToBool(),
                        IsShowReadingHistoryOnly = pageQueryParam.SearchFilterSource.IsShowReadingHistoryOnly,
                        ProjectSuyonggaFilterCategory = pageQueryParam.SearchFilterSource.IsSpeicalFilter && pageQueryParam.SearchFilterSource.SpecialFilterTypeES != default ? ((IEnumValueType)pageQueryParam.SearchFilterSource.SpecialFilterTypeES).GetEnumValueTypeBySerialNo<ProjectSuyonggaFilterCategory>() : default,
                    };

                    // !!! 검색조건 Dto -> P2C 서버측 원격프로시저 파라메터 변환
                    QueryParameterItem? queryParam = new()
                    {
                        ProcedureName = "HSP_SG_SELECT_HISTORY_LIST",
                        DataBaseType = DataBaseType.SQLSERVER,
                        ProcedureType = ProcedureType.SELECT,
                        ProcedureParams = hisProjectSuyonggaFilterDto.GetRemoteProcedureParams(),
                    };

                    (QueryResultItem? queryResult, SuyonggaTotalInfoDto[]? suyonggaTotalInfoData) = await DAPClientManager.GetProcDataAndDecodingFromServerAsync<SuyonggaTotalInfoDto[]>(queryParam);

                    // A successful query with an empty array ends here with success and no page
                    // payload. A null array does not match and falls through, which yields an
                    // empty page with a row count of 0.
                    if (queryResult?.IsSuccess == true && suyonggaTotalInfoData is { Length: <= 0 })
                    {
                        return new(new RunResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(true, null));
                    }

                    // Only rows with ProjectSuyonggaInfo are enriched; the null check inside the
                    // loop repeats this filter.
                    var hasSuyonggaInfoDataList = suyonggaTotalInfoData?.Where(i => i.ProjectSuyonggaInfo is not null);

                    foreach (SuyonggaTotalInfoDto? suyonggaTotalInfo in hasSuyonggaInfoDataList ?? [])
                    {
                        if (suyonggaTotalInfo.ProjectSuyonggaInfo is not null)
                        {
                            // Dong, li and danji group objects are looked up by id in
                            // PreAnalysisIntegratedData. The li lookup uses the dong's own
                            // LiItemDictionary and gives null when the dong is null.
                            suyonggaTotalInfo.ProjectSuyonggaInfo.DongInfo = PreAnalysisIntegratedData.DongAreaMap[suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaDongId];
                            suyonggaTotalInfo.ProjectSuyonggaInfo.LiInfo = suyonggaTotalInfo.ProjectSuyonggaInfo.DongInfo?.LiItemDictionary[suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaLiId];

                            suyonggaTotalInfo.ProjectSuyonggaInfo.DanjiGroupInfo = PreAnalysisIntegratedData.DanjiGroupMap[suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaDBJGroupId];

                            var suyonggaLocationCat = suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaLocationCat;
                            var suyonggaCmclObjDungNo = suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaCmclObjDungNo;
                            var suyonggaCmclObjHoNo = suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaCmclObjHoNo;
                            // These flags count a location category that is not a non-blank
                            // string, and dong or ho numbers equal to 0, as empty.
                            var suyonggaLocationCat_EMPTY = string.IsNullOrWhiteSpace(suyonggaLocationCat as string);
                            var suyonggaCmclObjDungNo_EMPTY = suyonggaCmclObjDungNo == 0;
                            var suyonggaCmclObjHoNo_EMPTY = suyonggaCmclObjHoNo == 0;
                            // The flags set the caption prefix conditions. The dong prefix needs
                            // both a dong number and a location category, and the ho prefix needs
                            // both dong and ho numbers. For example, category A with dong 0 and ho
                            // 5 passes false as the ho prefix condition because dong is empty.
                            suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaDetailLocationInfo = $"{suyonggaLocationCat}".Append($"{suyonggaCmclObjDungNo}".Prepend($" / {Res.uit_DungCaption} ", !suyonggaCmclObjDungNo_EMPTY && !suyonggaLocationCat_EMPTY), abortIfEmpty: true)?.Append($"{suyonggaCmclObjHoNo}".Prepend($" / {Res.uit_HoCaption} ", !suyonggaCmclObjDungNo_EMPTY && !suyonggaCmclObjHoNo_EMPTY));
                            // The full location joins the danji group, dong, li and dong-ho
                            // category names with commas; missing parts render as empty text
                            // between the commas.
                            suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaFullLocationInfo = $"{suyonggaTotalInfo.ProjectSuyonggaInfo.DanjiGroupInfo?.DanjiGroupName}, {suyonggaTotalInfo.ProjectSuyonggaInfo.DongInfo?.DongName}, {suyonggaTotalInfo.ProjectSuyonggaInfo.LiInfo?.ItemName}, {suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaDngHoCatKorNm}".AddPrefixSuffix(false, prefix: "[", suffix: " ~");
                        }
                    }

                    // Each row becomes a view model task. Rows with a photo file get its unzipped
                    // bytes, which are kept only when unzipping succeeded and returned at least
                    // one byte; otherwise the photo is null.
                    var suyonggaTotalInfoViewModelList = suyonggaTotalInfoData?.Select(async (p) =>
                    {
                        var suyonggaTotalInfo = new SuyonggaTotalInfoDtoViewModel(p);

                        if (suyonggaTotalInfo.ProjectSuyonggaInfo is not null)
                        {
                            if (suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaPhotoFile is not null)
                            {
                                suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaPhotoData = await ZipProviderManager.GetZipedContentAsync(suyonggaTotalInfo.ProjectSuyonggaInfo.SuyonggaPhotoFile) is var (succeeded, photoContentBytes, _) && succeeded && photoContentBytes?.Length > 0 ? photoContentBytes : null;
                            }
                        }

                        return suyonggaTotalInfo;
                    });

                    // Task.WhenAll runs the photo loads together and keeps row order. The total
                    // row count comes from the first row's TotalRecordCount, or 0 when there are
                    // no rows. Missing query fields fall back to Undefined and UNKNOWN_ERROR.
                    return new(new RunResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult.IsSuccess,
                        new()
                        {
                            CurrentPageSourceItems = [.. await Task.WhenAll(suyonggaTotalInfoViewModelList ?? [])],
                            TotalCountOfRow = suyonggaTotalInfoData?.FirstOrDefault()?.TotalRecordCount ?? default,
                        },
                        queryResult?.ResultCode ?? ResultCode.Undefined,
                        queryResult?.ResultErrorCode ?? ResultErrorCode.UNKNOWN_ERROR,
                        queryResult?.Reason));
                },

                onSuccessAction: null,
                onErrorAction: async (gexEx) =>
                {
                    // Column widths of the pagination list are reset on every error, even when no
                    // popup is shown.
                    BeginInvoke(() => HitmapDailyUsages_ListView_Pagination.MainColumnsAutoWidth());

                    // Joins the menu caption, the current LogStr and the error message, skipping
                    // blank ones. With an empty LogStr and the error "timeout", the body is the
                    // caption, a line break, then "timeout".
                    var logMessage = $"[{Res.AppMsg_ListLoading}] {string.Join("\r\n", new[] { $"{Res.mnu_SUYONGGA_Portal}", LogStr, gexEx?.ErrorMessage }.Where(s => !string.IsNullOrWhiteSpace(s)))}";

                    if (showMessagePopup)
                    {
                        // Both steps are queued through BeginInvoke with the assignment first, so
                        // the dialog is queued after LogStr gets the new text.
                        BeginInvoke(() => LogStr = logMessage);
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, LogStr));
                    }
                });



    }



    #endregion ===============================================================



    #region ===       공통  ========================================================

    /// <summary>
    /// 지원메뉴 조회
    /// </summary>
    internal async Task<DataQueryResult> GetMessagesFromServerAsync(bool showMessagePopup = true)
    {
        // isCanExecInternalAction is true, so a busy page never blocks this query; only service
        // readiness is checked.
        return await ExecAsyncTask(
                isCanExecInternalAction: true,
                blockActionByExecutingPageMessage: null,

                blockActionByServiceNotReadyMessage: Res.AppMsg_ServiceDisabled,

                runStatus: RunStatus.MESSAGES_QUERY,
                logPrefixMessage: null,

                internalAction: async (cancellationToken) =>
                {
                    // !!! 검색조건 Dto -> P2C 서버측 원격프로시저 파라메터 변환
                    QueryParameterItem? queryParam = new()
                    {
                        ProcedureName = "HSP_USER_SUPPORT_GET_MESSAGE_LIST",
                        DataBaseType = DataBaseType.SQLSERVER,
                        ProcedureType = ProcedureType.SELECT,

                        ProcedureParams = SystemMessageRequestData.Instance.ToProcParamItemList(),
                    };

                    // Only a non-empty decoded array carries the server's status and items. A null
                    // or empty array is reported as success with no items.
                    return await DAPClientManager.GetProcDataAndDecodingFromServerAsync<SystemMessageItem[]?>(queryParam) is (var queryResult, { Length: > 0 } systemMessageItemResults)
                  ? new(new RunResult<SystemMessageItem[]?>(queryResult.IsSuccess, systemMessageItemResults, queryResult.ResultCode, queryResult.ResultErrorCode, queryResult.Reason))
                  : new(new RunResult<SystemMessageItem[]?>(true, null, ResultCode.Success, ResultErrorCode.NONE_ERROR));
                },

                onSuccessAction: (obj) =>
                {
                    // The success payload deconstructs into the result and the message array.
                    if (obj is (var result, SystemMessageItem[]? messageItemsResult))
                    {
                        IEnumerable<SystemMessageItemViewModel>? systemMessageItemViewModelList = null;
                        // View models are built only when the title aggregation returns a value,
                        // which it does not for an empty list. The title summary becomes the
                        // reason only when the server gave none.
                        if (messageItemsResult?.ToAggregatedSnakeValues(i => i.Title, returnIfEmpty: null) is { } resultMailTitles)
                        {
                            systemMessageItemViewModelList = messageItemsResult.Select(i => new SystemMessageItemViewModel(i));

                            if (result.Reason == null)
                            {
                                result.Reason = $"[{resultMailTitles}]\r\n{Res.AppMsg_MessageInqueryCompleted}";
                            }
                        }

                        // The list is replaced on every call; with no items it becomes an empty
                        // collection.
                        SystemMessageItemViewModelList.CurrentPageSourceItems = systemMessageItemViewModelList?.ToObservableCollection() ?? [];

                        // On failure, the failed-inquiry caption is prefixed to the reason before
                        // it is logged and optionally shown.
                        if (!result.IsSuccess)
                        {
                            result.Reason = $"[{Res.AppMsg_MessageInqueryFailed}]\r\n{result.Reason}";
                        }

                        result.LogMessage(showMessagePopup);
                    }
                },
                onErrorAction: null);
    }

    /// <summary>
    ///  단순 DB 데이터 조회
    /// </summary>
    internal async Task<DataQueryResult?> RunServerQueryAsync(string? procName, string? menuName = null, ProcedureType procType = ProcedureType.SELECT, Func<QueryParameterItem?>? queryParamGetter = null, Func<object?, DataQueryResult?>? onValidateResult = null, int? connTimeoutSec = null, int? commandTimeoutSec = null, bool showMessagePopup = true)
    {
        // Runs any named procedure. The busy-page check is skipped, and RunStatus is ANY_QUERY.
        return await ExecAsyncTask(
                isCanExecInternalAction: true,
                blockActionByExecutingPageMessage: null,

                blockActionByServiceNotReadyMessage: Res.AppMsg_ServiceDisabled,

                runStatus: RunStatus.ANY_QUERY,
                logPrefixMessage: null,

                internalAction: async (cancellationToken) =>
                {
                    // The command timeout starts from the argument, or from
                    // AppConfig.P2CServerCommandTimeOutSecs when that is null; parameters start
                    // empty.
                    QueryParameterItem? queryParam = new()
                    {
                        ProcedureName = procName,
                        DataBaseType = DataBaseType.SQLSERVER,
                        ProcedureType = procType,

                        CommandTimeOutSec = commandTimeoutSec ?? AppConfig.P2CServerCommandTimeOutSecs,

                        ProcedureParams = null,
                    };

                    // A getter result overrides the timeout only when its own value is set, and
                    // always replaces the parameters. With no argument, a config value of 30 and a
                    // getter timeout of 120, the query uses 120; a getter timeout of null keeps
                    // 30.
                    if (queryParamGetter?.Invoke() is QueryParameterItem queryParam2)
                    {
                        queryParam.CommandTimeOutSec = queryParam2.CommandTimeOutSec ?? queryParam.CommandTimeOutSec;
                        queryParam.ProcedureParams = queryParam2.ProcedureParams;
                    }

                    // Only the status fields are returned and the payload is always null, so
                    // onValidateResult decides what counts as success.
                    return await DAPClientManager.GetProcDataFromServerAsync<object?>(queryParam) is var queryResult
                  ? new(new RunResult<object?>(queryResult.IsSuccess, null, queryResult.ResultCode, queryResult.ResultErrorCode, queryResult.Reason))
                  : new(new RunResult<object?>(true, null, ResultCode.Success, ResultErrorCode.NONE_ERROR));
                },

                onSuccessAction: (obj) =>
                {
                    // Nothing is logged unless onValidateResult returns a DataQueryResult. A
                    // failed one gets the inquiry-failed caption and, if given, the menu name in
                    // brackets, such as "[caption][Users]" followed by the reason.
                    if (onValidateResult?.Invoke(obj) is DataQueryResult result)
                    {
                        if (!result.IsSuccess)
                        {
                            result.Reason = $"[{Res.AppMsg_RequestInquiryFailed}]{(menuName != null ? $"[{menuName}]" : "")}\r\n{result.Reason}";
                        }

                        result.LogMessage(showMessagePopup);
                    }
                },
                onErrorAction: null);
    }

    /// <summary>
    /// 사용자정보-개인정보 상세조회
    /// </summary>
    internal async Task<DataQueryResult<MenuAuthDataItem?>> DataRequest_UserInfo_Serial_Get(string? userId, int? projectId, int? applicationId, int? versionId, bool showMessagePopup = true)
    {
        // Calls the same procedure as GetMenuAuthDataAsync, but with ids supplied by the caller.
        // Only status fields come back, the data stays null, and the success callback does
        // nothing.
        return await ExecAsyncTask(
                isCanExecInternalAction: true,
                blockActionByExecutingPageMessage: null,

                blockActionByServiceNotReadyMessage: Res.AppMsg_ServiceDisabled,

                runStatus: RunStatus.USER_INFO_QUERY,
                logPrefixMessage: $"{Res.mnu_SmartMeteringPortalUserInfo}",

                internalAction: async (cancellationToken) =>
                {
                    // A null versionId becomes an empty string through the string concatenation
                    // below.
                    QueryParameterItem queryParam = new()
                    {
                        ProcedureName = "HSP_USER_GET_INFO",
                        DataBaseType = DataBaseType.SQLSERVER,
                        ProcedureType = ProcedureType.SELECT,

                        ProcedureParams =
                        [
                            new() { ParamName = "AS_USER_ID", ParamValue = userId, DataType = DataType.STRING },
                            new() { ParamName = "AS_PROJECT_ID", ParamValue = projectId, DataType = DataType.STRING},
                            new() { ParamName = "AS_DEPRECATED_APP_ID", ParamValue = applicationId, DataType = DataType.STRING},
                            new() { ParamName = "AL_VERSION_ID", ParamValue = ""+versionId, DataType = DataType.NUMBER},
                        ]
                    };

                    QueryResultItem<MenuAuthDataItem?> queryResult = await DAPClientManager.GetProcDataFromServerAsync<MenuAuthDataItem?>(queryParam);

                    return new(new RunResult<MenuAuthDataItem?>(queryResult.IsSuccess, null, queryResult.ResultCode, queryResult.ResultErrorCode, queryResult.Reason));
                },

                onSuccessAction: (result) =>
                {
                },
                onErrorAction: null);
    }


    /// <summary>
    /// Takes one of two paths. A selection from the result list re-raises that list's selection
    /// handler; any other sender opens the heat-map usage window. The returned tuple is the local
    /// result, set directly or by the GUI callbacks.
    /// </summary>
    internal async Task<(bool IsSuccess, string? ErrorReason)>  InvokeOnMeteringResultSelectionchanged(SevergyGraphViewModel severgyGraphViewModel, bool showMessagePopup = true)
    {
        (bool IsSuccess, string? ErrorReason) result = (false, null);
        if (severgyGraphViewModel.SenderMeteringResultView == MeteringResultViewType.ResultList)
        {
            // The handler gets the list view for the current chart and that view's selected item
            // as DataContext, or null if the item is not an ObjectGraphCombinedItemViewModel. An
            // unmatched view type calls nothing and still returns success.
            switch (severgyGraphViewModel.ViewType)
            {
                case ObjectSevergyGraphViewType.SummaryChart:
                    MeteringResultForApplyGraph_ListView_Item_Selectionchanged(sender: MeteringResultForApplyGraph_ListView_SummaryChart, e: new()
                    {
                        DataContext = MeteringResultForApplyGraph_ListView_SummaryChart.SelectedItem as ObjectGraphCombinedItemViewModel
                    });
                    break;

                case ObjectSevergyGraphViewType.UsagePatternChart:
                    MeteringResultForApplyGraph_ListView_Item_Selectionchanged(sender: MeteringResultForApplyGraph_ListView_UsageChart_PatternChart, e: new()
                    {
                        DataContext = MeteringResultForApplyGraph_ListView_UsageChart_PatternChart.SelectedItem as ObjectGraphCombinedItemViewModel
                    });
                    break;

                case ObjectSevergyGraphViewType.UsageHourlyChart:
                    MeteringResultForApplyGraph_ListView_Item_Selectionchanged(sender: MeteringResultForApplyGraph_ListView_UsageChart_HourlyUsageChart, e: new()
                    {
                        DataContext = MeteringResultForApplyGraph_ListView_UsageChart_HourlyUsageChart.SelectedItem as ObjectGraphCombinedItemViewModel
                    });
                    break;
            }
            result = (true, null);
        }
        else
        {
            // The caption with the 가 particle, reused in the window title and in the no-data
            // message.
            string subWindowTitleOnHitmapUsage = Res.uit_HitmapUsageCaption.AddParticles(this, postposition: PostpositionType.가);

            // When the visible-dataset filter is off, the limits widen to decimal.MinValue and
            // decimal.MaxValue and the normal-data filter is off, so no usage is excluded.
            decimal totalMinLimitUsage = AppConfig.IsApplyForVisibleDatasetFilterInHitmapUsageSubWindow ? TotalMinLimitUsage : decimal.MinValue;
            decimal todayMinLimitUsage = AppConfig.IsApplyForVisibleDatasetFilterInHitmapUsageSubWindow ? TodayMinLimitUsage : decimal.MinValue;
            decimal totalMaxLimitUsage = AppConfig.IsApplyForVisibleDatasetFilterInHitmapUsageSubWindow ? TotalMaxLimitUsage : decimal.MaxValue;
            decimal todayMaxLimitUsage = AppConfig.IsApplyForVisibleDatasetFilterInHitmapUsageSubWindow ? TodayMaxLimitUsage : decimal.MaxValue;
            bool isUseOnlyNormalData = AppConfig.IsApplyForVisibleDatasetFilterInHitmapUsageSubWindow ? AppConfig.IsUseOnlyNormalData : false;

            (MonthlyUsageViewModel? monthlyUsageList, DailyUsageViewModel? selectUsageData) = severgyGraphViewModel.ViewType switch
            {
                ObjectSevergyGraphViewType.SummaryChart => (
                    new MonthlyUsageViewModel(severgyGraphViewModel.SenderMeteringResult!,
                        isUseDigitalData: AppConfig.IsUseOnlyDigitalData,
                        isUseAnalogData: AppConfig.IsUseOnlyAnalogData,
                        isApplyForConsiderUsageRangeForSubWindows: AppConfig.IsApplyForConsiderUsageRangeForSubWindows,
                        totalMinLimitUsage: totalMinLimitUsage,
                        todayMinLimitUsage: todayMinLimitUsage,
                        totalMaxLimitUsage: totalMaxLimitUsage,
                        todayMaxLimitUsage: todayMaxLimitUsage,
                        isUseOnlyNormalData: isUseOnlyNormalData
                    ),
                    null
                ),
                ObjectSevergyGraphViewType.UsagePatternChart => (
                    new MonthlyUsageViewModel(severgyGraphViewModel.SenderMeteringResult!,
                        isUseDigitalData: AppConfig.IsUseOnlyDigitalData,
                        isUseAnalogData: AppConfig.IsUseOnlyAnalogData,
                        isApplyForConsiderUsageRangeForSubWindows: AppConfig.IsApplyForConsiderUsageRangeForSubWindows,
                        totalMinLimitUsage: totalMinLimitUsage,
                        todayMinLimitUsage: todayMinLimitUsage,
                        totalMaxLimitUsage: totalMaxLimitUsage,
                        todayMaxLimitUsage: todayMaxLimitUsage,
                        isUseOnlyNormalData: isUseOnlyNormalData
                    ),
                    null
                ),
                ObjectSevergyGraphViewType.UsageHourlyChart =>
                    MeteringResultForApplyGraph_ListView_UsageChart_HourlyUsageChart.SelectedItem is not ObjectGraphCombinedItemViewModel selectedItem
                        ? (null,null)
                        : (
                            selectedItem.XorYAxisObjects!.MonthUsageInfo,
                            selectedItem.XorYAxisObjects!
                    ),
                _ => (null,null),
            };

            // Without a selected day item, nothing opens: the result is (false, no-data message)
            // and the message is shown if requested.
            if (selectUsageData is null)
            {
                result = (false, Res.AppMsg_NoDataExist);
                if (showMessagePopup == true)
                {
                    BeginInvoke_AsyncAction(() => LogStr = Res.AppMsg_NoDataExist.AddParticles(subWindowTitleOnHitmapUsage, postposition: PostpositionType.을));
                    BeginInvoke_AsyncAction(() => DialogManager.DisplayMessage(Overlay, LogStr));


                }
                return result;
            }

            // The window opens through ExecAsyncGuiTask with the page-busy and service-ready
            // checks. Its callbacks overwrite result with success or with the error message.
            await ExecAsyncGuiTask(GuiAction(subWindowTitleOnHitmapUsage, monthlyUsageList, selectUsageData),
                    blockActionByExecutingPageMessage: Res.AppMsg_PageOpBlockedByActiveJob,
                    blockActionByServiceNotReadyMessage: Res.AppMsg_ServiceDisabled,
                    onSuccessAction: GuiOnSuccessAction,
                    onErrorAction: GuiOnErrorAtion);
        }
        return result;

        #region ===	함수 ========================================================

        // Returns a delegate that opens the window owned by this view model. The title combines
        // the caption, Env.MBRMNO and the month's FsrId, and the day item and month data are
        // passed as extra view-model input.
        Func<SubWindowHitmapUsage> GuiAction(string subWindowTitleOnHitmapUsage, MonthlyUsageViewModel? monthlyUsageList, DailyUsageViewModel? selectUsageData) => () =>
        {
            return MainWindowBrowser.PopupThisViewInOwnedWindow(
                this,
                windowsTitle: $"{subWindowTitleOnHitmapUsage} : {Env.MBRMNO}, {monthlyUsageList!.FsrId}",
                viewModelExtra: (selectUsageData, monthlyUsageList));
        };

        Task GuiOnSuccessAction(SubWindowHitmapUsage subWindow) => Task.Run(() => result = (true, null));

        Task GuiOnErrorAtion(QuarelixExecuteMainTryActExceptionEventArgs e) => Task.Run(() => result = (false, e.ErrorMessage));

        #endregion ===============================================================
    }
    #endregion ===============================================================

}
