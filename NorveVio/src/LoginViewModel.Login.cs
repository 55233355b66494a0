/*
 * Handles the login command of the login dialog. It checks the dialog's inputs, may rewrite the
 * password for two server codes, sends the request through RunLogIn, and then either builds the
 * application state or reports why login failed. On success it fills MainVM step by step with
 * division, model, caliber, user, code and filter data, shows each step in LoginGuideMessage and
 * its outcome in LoginResultMessage, and then opens the main window and closes the dialog. The
 * core queries stop login at the first failure after saving the config, while the later device,
 * layer and filter steps only record a failure and go on. IsBusy, IsJobSuccess and
 * IsOverlayVisible are shared dialog state, and the finally block resets the busy and overlay
 * state on every exit.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    public partial class LoginViewModel : DialogViewModel
    {
        /// <summary>
        /// As an async void handler, no caller can await it or see its exceptions. That is why the
        /// whole body sits in one try, whose catch shows any failure to the user, including the
        /// exception thrown for too many divisions further down. The obj window is passed only to
        /// CanLogin.
        /// </summary>
        private async void OnLogin(Window obj)
        {
            try
            {
                // When CanLogin refuses, the method leaves before IsBusy or any message is
                // touched, but the finally block still runs, clearing LogStr and hiding the
                // overlay.
                if (!CanLogin(obj)) return;
                // Logs which thread runs the handler; the rest of the method sets dialog
                // properties between awaits.
                LogUtil.AddLog($"OnLogin:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                // GuideMessage 초기화
                LoginGuideMessage = null;
                // Both messages are cleared so that text from an earlier attempt is not shown
                // while this one runs.
                LoginResultMessage = null;

                LogUtil.AddLog("Login Start..", LogType.INFO, LogSrcType.PC);

                // IsBusy goes up before validation, so each validation failure below sets it back
                // to false together with IsJobSuccess before showing its alert; the finally block
                // resets it as well.
                IsBusy = true;
                IsJobSuccess = true;


                #region 입력값 확인 (ID/PW 길이체크 등)
                // 서버 선택, ID, PW 확인
                if (CustomerInfo == null)
                {
                    // The presence checks run in order (server, then ID, then password), so only
                    // the first missing value is reported. Input made only of whitespace counts as
                    // missing.
                    IsJobSuccess = false;
                    IsBusy = false;
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_SelectConnectionServer);
                    return;
                }
                else if (string.IsNullOrWhiteSpace(UserId))
                {
                    IsJobSuccess = false;
                    IsBusy = false;
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_EnterUesrID);
                    return;
                }
                else if (string.IsNullOrWhiteSpace(UserPassword))
                {
                    IsJobSuccess = false;
                    IsBusy = false;
                    DialogManager.Alert(Overlay, FensaTia.Localization.Res.common_EnterPassword);
                    return;
                }

                // The length error text is built before the check: a leading space, the localized
                // invalid-length text, a line break, and the range formatted with 2 and 80. On
                // failure the field label is put in front of it, so the alert reads as the user-ID
                // label followed by that text.
                string _err = $" {FensaTia.Localization.Res.common_InvalidLength}{Environment.NewLine}{string.Format(FensaTia.Localization.Res.common_MinMaxRange, 2, 80)}";
                // The bounds are inclusive and apply to the untrimmed length: an ID of 2
                // characters passes, 1 fails, 80 passes and 81 fails. Leading and trailing spaces
                // count toward the length.
                if (!Util.BetweenInclusive(UserId.Length, 2, 80))
                {
                    IsJobSuccess = false;
                    IsBusy = false;
                    _err = FensaTia.Localization.Res.common_UserId + _err;
                    DialogManager.Alert(Overlay, _err);
                    return;
                }

                // The same text is rebuilt for the password with the range 4 to 80, replacing the
                // ID version.
                _err = $" {FensaTia.Localization.Res.common_InvalidLength}{Environment.NewLine}{string.Format(FensaTia.Localization.Res.common_MinMaxRange, 4, 80)}";
                // The bounds are inclusive again: a password of 3 characters fails and one of 4
                // passes. This check applies to the password as typed, before any rewrite below.
                if (!Util.BetweenInclusive(UserPassword.Length, 4, 80))
                {
                    IsJobSuccess = false;
                    IsBusy = false;
                    _err = FensaTia.Localization.Res.common_Password + _err;
                    DialogManager.Alert(Overlay, _err);
                    return;
                }
                #endregion


                #region 검침원앱 로그인
                // Only for the Syvevo and Zenvovia server codes, and only when ID and password
                // match the pattern below, the typed password is replaced by a generated one
                // before it is sent.
                if (MainVM.CustomerSite == ServerCode.Syvevo || MainVM.CustomerSite == ServerCode.Zenvovia)
                {
                    // Trimmed copies are used here, while the length checks above used the raw
                    // values.
                    var _idStr = UserId.Trim();
                    var countId = _idStr.CountOfDigits();
                    //사번/사원코드 = 7~8자리인지?
                    if (countId >= 7 && countId <= 8)
                    {
                        var _pwStr = UserPassword.Trim();
                        var countPw = _pwStr.CountOfDigits();   //비밀번호 = 7~8자리인지?
                        //사번/사원코드(7~8자리) = 휴대전화번호(집전화번호)(7~8자리)
                        //+ 7~8자리는 숫자여야함
                        if ((countPw >= 7 && countPw <= 8) && countPw == countId && _idStr.Contains(_pwStr))
                        {
                            // Worked case: ID 1234567 and password 1234567, where CountOfDigits
                            // returns 7 for both and the ID contains the password, so _new becomes
                            // 0101234567 and GeneratePasswordFromCellPhoneNumber turns it into the
                            // password that is sent. With ID 12345678 and password 1234567 the
                            // counts differ and the typed password is kept.
                            var _new = $"010{_pwStr}"; // 항상 010으로 시작!
                            var _nPw = _new.GeneratePasswordFromCellPhoneNumber("a!b", true);
                            // UserPassword itself is overwritten, so RunLogIn below receives the
                            // generated value and not the typed one.
                            UserPassword = _nPw;
                        }
                    };
                }
                #endregion


                //로그인요청
                App.Current.CommunicationService.UserID = UserId;
                // The communication service gets the ID as typed for the request; after a
                // successful login it is replaced by the ID from the stored user info. LogStr
                // serves as the staging string for each message shown in the dialog.
                LogStr = FensaTia.Localization.Res.common_OnLoginRequest ?? "";
                LoginGuideMessage = LogStr;
                IsJobSuccess = true;

                // The overlay becomes visible only from here. The validation exits above never
                // show it, and the finally block hides it again on every path.
                IsOverlayVisible = true;

                // Cached menus are cleared when the user changes, the last server is Ralneren, or
                // the server code differs from the saved config, so menus from another account or
                // server are never reused. The same condition appears again before the starting
                // menu is chosen, and the two must stay in step.
                if (LastUserId != UserId || LastServerCode == ServerCode.NONE || LastServerCode != MainVM.AppConfig.LastServerCode)
                {
                    // The four lists are set to empty sequences rather than null, so AppConfig
                    // still holds enumerable values after the reset.
                    MainVM.AppConfig.MenuList = Enumerable.Empty<MenuItemInfo<MenuType>>();
                    MainVM.AppConfig.BookmarkMenuList = Enumerable.Empty<MenuItemInfo<MenuType>>();
                    MainVM.AppConfig.MenuByMobileList = Enumerable.Empty<MenuItemInfo<MenuTypeMobile>>();
                    MainVM.AppConfig.BookmarkMenuByMobileList = Enumerable.Empty<MenuItemInfo<MenuTypeMobile>>();
                }

                // CancellationToken.None means the request cannot be cancelled from here. Any
                // timeout or cancellation that does surface in the result's ExceptionObject is
                // turned into a message in the failure branch.
                var result = await RunLogIn(UserId, UserPassword, LoginToken, CancellationToken.None);
                var runResult = result.QueryResult;
                var resultData = result.ResultData;

                // The status fields start at their defaults so the failure branch can use them
                // even when the server sent no status. In that case loginStatus stays null, which
                // decides between the lock handling and the VPN check there.
                UserLoginStatusInfo? loginStatus = null;
                int sUserSeqId = 0;
                string sLoginToken = null;
                DateTime sLoginDateTime = default;
                LanvoRix.NodeType sNodeType = default;
                int sLoginTryCnt = 0;
                int sLoginLockMinute = 0;
                LoginStatusCode sLoginStatusCode = default;
                string sNote = null;
                DateTime sLockClearDateTime = default;
                if (resultData != null)
                {
                    // resultData can be present without a status. In that case the fields keep
                    // their defaults and nothing is logged here.
                    loginStatus = resultData.UserLoginStatus;
                    if (loginStatus != null)
                    {
                        sUserSeqId = loginStatus.UserSeqId;
                        sLoginToken = loginStatus.LoginToken;
                        sLoginDateTime = loginStatus.LoginDateTime;
                        sNodeType = loginStatus.NodeType;
                        sLoginTryCnt = loginStatus.LoginTryCnt;
                        sLoginLockMinute = loginStatus.LoginLockMinute;
                        sLoginStatusCode = loginStatus.LoginStatusCode;
                        sNote = loginStatus.Note;
                        sLockClearDateTime = loginStatus.LockClearDateTime;

                        // One debug line carries the whole status. The login token is written as
                        // **** when present and as an empty string when missing, so its value does
                        // not reach the log or the dialog.
                        LogStr = $"Login Result: LoginStatusCode={sLoginStatusCode}/NodeType={sNodeType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}/UserSeqId ={sUserSeqId}/LoginToken={(string.IsNullOrEmpty(sLoginToken) ? "" : "****")}/LoginDateTime={sLoginDateTime:yyyy-MM-dd HH:mm:ss}/LoginTryCnt={sLoginTryCnt}/LoginLockMinute={sLoginLockMinute}/LockClearDateTime={sLockClearDateTime:yyyy-MM-dd HH:mm:ss}/Note={sNote}";
                        LogUtil.AddLog(LogStr, LogType.DEBUG, LogSrcType.PC);

                        // The same text is shown as the result message, then LogStr is cleared for
                        // the next step.
                        LoginResultMessage = LogStr;
                        LogStr = null;
                    }
                }


                // The chained assignment copies the request outcome into
                // AppConfig.IsLoginCompleted, IsLoginSuccess and IsJobSuccess at once. Later query
                // failures change only IsJobSuccess, so the other two keep the request outcome.
                MainVM.AppConfig.IsLoginCompleted = IsLoginSuccess = IsJobSuccess = runResult.IsSuccess;

                if (runResult.IsSuccess)
                {
                    // When a VPN is required, a successful login means the server was reached, so
                    // the VPN flag is set without a separate check; the failure branch tests
                    // reachability itself.
                    if (CustomerInfo.IsUseVpn) IsVpnConnected = true;
                    // The fail count is reset to 0, and the fail time is set to the Unix epoch,
                    // which serves here as the empty time.
                    MainVM.AppConfig.LoginFailCount = 0;
                    MainVM.AppConfig.LoginFailTime = DateTime.UnixEpoch;
                    // UserID and LoginToken are taken from AppConfig after RunLogIn has returned,
                    // so later requests use these values rather than the typed ID.
                    App.Current.CommunicationService.UserID = MainVM.AppConfig.UserInfo.UserID;
                    App.Current.CommunicationService.LoginToken = MainVM.AppConfig.LoginToken;

                    // 운영업체 정보 임시 추가
                    /// 2025-12-08 운영업체 정보 안받음-> 임시로 채워넣어줌
                    ProjectCompanyInfoDtoViewModel _operationCompany = new ProjectCompanyInfoDtoViewModel(MainVM?.IsFileSizeShrinkDisabled ?? false, this)
                    {
                        CompanyId = 0,
                        CompanyName = FensaTia.Localization.Res.common_Quarelix,
                        CompanyAddress = FensaTia.Localization.Res.common_QuarelixAddress,
                        CompanyDesc = "스마트 미터링 시스템 운영 프로그램 개발사",
                        DeviceType = DeviceType.운영SW,
                    };
                    // The operation company list is replaced by a list holding only this locally
                    // built entry with CompanyId 0; anything it held before is dropped.
                    MainVM.CompanyByOperationSWList = new List<ProjectCompanyInfoDtoViewModel>() { _operationCompany };

                    // From here the guide and result messages move on from the login request to
                    // the initialization steps.
                    LogStr = FensaTia.Localization.Res.common_LoginRequestSuccess ?? "";
                    LoginResultMessage = LogStr;

                    // _error is filled only on the missing-customer path below.
                    string? _error = null;

                    LogStr = FensaTia.Localization.Res.common_OnInit ?? "";
                    LoginGuideMessage = LogStr;

                    // userInfo keeps the reference taken here for the rest of the method, where
                    // its DivisionID, AsCompanyRole and UserSeqId are read.
                    var userInfo = MainVM.AppConfig.UserInfo;

                    // A customer-side user who is not a super admin must have a positive
                    // DivisionID; a value of 0 or below ends login here. Super admins, and users
                    // with any other authority target, pass regardless of DivisionID.
                    if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.고객사 && MainVM.AppConfig.AuthorityType != AuthorityType.슈퍼관리자 && userInfo.DivisionID <= 0)
                    {
                        IsJobSuccess = false;
                        LogStr = $"사용자 사업소ID 비정상! \r\nDivisionID = {userInfo.DivisionID} / AuthorityType = {MainVM.AppConfig.AuthorityType} / AuthorityTarget = {MainVM.AppConfig.AuthorityTarget}";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        LoginResultMessage = LogStr;
                        // The config is saved before each early return after the request, so
                        // AppConfig changes made so far, such as the reset fail count, are stored
                        // even though the main window is never opened.
                        App.Current.AppSaveConfig();
                        IsBusy = false;
                        return;
                    }

                    // Column filter data is refreshed before the main view models are created
                    // below.
                    RefreshColumnFilterData();

                    IsJobSuccess = true;

                    // This begin message pairs with the end message set after the last query.
                    LogStr = $"{FensaTia.Localization.Res.common_QueryFundamentalInfo} {FensaTia.Localization.Res.common_Begin}";
                    LoginGuideMessage = LogStr;

                    // The steps run in order: the overall and sub-panel view models are built for
                    // the current site, the config is saved, and the function menus are awaited.
                    // Only after all of this is the selected customer node read below.
                    MainVM.CreateOverallVM();
                    MainVM.CreateSubPanelVM(MainVM.CustomerSite);
                    App.Current.AppSaveConfig();
                    await MainVM.CreateFunctionMenuViewModel();

                    // Each ?. in the chain turns a missing view model, node or payload into null,
                    // and any of these ends login in the branch below.
                    var customerInfo = MainVM.HierarchicalCustomerInfoVM?.SelectedCustomerNode?.Payload;

                    if (customerInfo == null)
                    {
                        IsJobSuccess = false;

                        _error = $"지자체 정보 없음:" +
                                       $"MainVM.HierarchicalCustomerInfoVM.CustomerList is NULL or EMPTY!" +
                                       $"\r\n진입불가: CreateCommonViewModels() 호출 실패의 경우!! (MainVM.Ini~ 에서)";
                        LogStr = _error ?? "";
                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                        LoginResultMessage = LogStr;
                        App.Current.AppSaveConfig();

                        IsBusy = false;
                        return;


                    }
                    else if (CustomerInfo.CustomerSite != customerInfo.CustomerSite)
                    {
                        // A mismatch between the dialog's chosen server and the selected node's
                        // site is logged, shown and raised as an urgent toast. There is no return
                        // on this path, so the division query below still runs with the node's
                        // customer code.
                        var _msg = $"고객사 정보 불일치! 고객사를 다시 선택해 주세요! " +
                                           $"\r\nCustomerInfo.CustomerSite={CustomerInfo.CustomerSite} / MainVM.HierarchicalCustomerInfoVM.SelectedCustomerNode={customerInfo.CustomerSite}";
                        LogUtil.AddLog(_msg, LogType.ERROR, LogSrcType.PC);
                        IsJobSuccess = false;
                        LoginResultMessage = _msg;
                        Overlay.ToastAsync(_msg, NotiLevel.URGENT);

                    }



                    #region 사업소 정보
                    {
                        // From here each core query follows one pattern: set the guide message,
                        // await the refresh, and on success show the step's success text with
                        // IsJobSuccess true. On failure it shows ErrorLog, clears IsJobSuccess and
                        // IsBusy, saves the config and returns, so no step runs after a failed
                        // one. This holds through the interest group query.
                        LoginGuideMessage = "사업소 조회";
                        // The division query uses the node's CustomerCode. On failure the result
                        // reads as the error log, then "on", then the site name with the code in
                        // parentheses.
                        runResult = await MainVM.RefreshDivisionInfo(customerInfo.CustomerCode);
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_DivisionInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = $"{runResult.ErrorLog} on {customerInfo.CustomerSiteName}({customerInfo.CustomerCode})";
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();
                            return;
                        }

                    }
                    #endregion 사업소 정보


                    #region 미터기 모델명 
                    {
                        // The filter type is set first, then the division nodes under the selected
                        // customer are counted.
                        MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType = TargetFilterType.사업소_검침원;
                        var divisionCount = MainVM.HierarchicalCustomerInfoVM.SelectedCustomerNode.ChildrenNodeItems.Count();
                        // Users outside the developer target who are neither super admin nor admin
                        // may see only one division. More than one throws, and the outer catch
                        // shows the message with its stack trace. One division, or none, passes
                        // this check.
                        if (MainVM.AppConfig.AuthorityTarget != AuthorityTarget.개발사
                        && MainVM.AppConfig.AuthorityType != AuthorityType.슈퍼관리자
                        && MainVM.AppConfig.AuthorityType != AuthorityType.관리자 && divisionCount > 1)
                        {
                            throw new Exception($"슈퍼관리자/관리자 권한아님! 사업소 숫자가 1보다 큼! 단일 사업소만 조회가능해야함!: " +
                                $"AuthorityType = {MainVM.AppConfig.AuthorityType} / AuthorityTarget = {MainVM.AppConfig.AuthorityTarget} / divisionCount={divisionCount}");
                        }

                        // With more than one division the id is 0; with exactly one it is that
                        // division's DivisionId. With no children, First throws and the catch
                        // reports it. If the child is not a TreeViewItemByDivisionInfoViewModel,
                        // the as cast yields null and reading Payload throws.
                        var divisionId = divisionCount > 1 ?
                            0 : (MainVM.HierarchicalCustomerInfoVM.SelectedCustomerNode.ChildrenNodeItems.First() as TreeViewItemByDivisionInfoViewModel).Payload.DivisionId;
                        // QueryDivisionId is read by the meter-man, block, SiGunGu,
                        // administrative-area and per-division user queries below, so it must be
                        // set before them.
                        MainVM.QueryDivisionId = divisionId;

                        LoginGuideMessage = "계량기 모델/제조사 조회";
                        runResult = await MainVM.RefreshMeterUnitModelInfo();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_ModelInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }

                    }
                    #endregion 미터기 모델명 

                    #region 미터기 제조사 
                    LoginGuideMessage = "계량기 구경 조회";
                    // The caliber query takes no arguments and ends login on failure, like the
                    // model query before it.
                    runResult = await MainVM.RefreshMeterCaliberInfo();
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"{FensaTia.Localization.Res.common_CaliberInfoQuery} {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;

                        IsBusy = false;
                        App.Current.AppSaveConfig();
                        return;
                    }
                    #endregion 미터기 제조사


                    #region 통신비
                    {
                        // This line holds two statements: the guide message is set, then the
                        // charge query is awaited.
                        LoginGuideMessage = "단말기 단가 조회"; runResult = await MainVM.RefreshCommChargeInfo();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"단말기 단가 조회 {FensaTia.Localization.Res.common_Success}";
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }
                    }
                    #endregion 통신비


                    #region 검침원 정보
                    {
                        LoginGuideMessage = "검침원 조회";
                        // From this step on, a success can still carry text in ErrorLog, which is
                        // then appended to the success message on a new line instead of being
                        // dropped.
                        runResult = await MainVM.RefreshMeterManInfo(MainVM.QueryDivisionId, true);
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_MeterManInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }
                        #endregion 검침원 정보
                    }


                    #region 블록 정보
                    {
                        LoginGuideMessage = "블록 조회";
                        runResult = await MainVM.RefreshBlockInfo(MainVM.QueryDivisionId);
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_BlockInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }
                        #endregion 블록 정보
                    }



                    #region 시군구 정보(관리번호, 지번, 명칭)
                    LoginGuideMessage = "시군구 조회";
                    runResult = await MainVM.RefreshSiGunGuCode(MainVM.QueryDivisionId);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"{FensaTia.Localization.Res.common_SiGunGuInfoQuery} {FensaTia.Localization.Res.common_Success}";
                        if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                        {
                            LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                        }
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;

                        IsBusy = false;
                        App.Current.AppSaveConfig();

                        return;
                    }
                    #endregion 시군구 정보



                    #region 행정구역(sido/sigungu/ritilee/bunji1/bunji2)
                    LoginGuideMessage = "행정구역 조회";
                    runResult = await MainVM.RefreshLogGovCode(MainVM.QueryDivisionId, "", LocGovType.전체);    //이 사업으로 커버가능한 전국으로 보낸다!
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"{FensaTia.Localization.Res.common_AdminAreaInfoQuery} {FensaTia.Localization.Res.common_Success}";
                        if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                        {
                            LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                        }
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;

                        IsBusy = false;
                        App.Current.AppSaveConfig();

                        return;
                    }
                    #endregion 행정구역(sido/sigungu/ritilee/bunji1/bunji2)


                    #region 사업/업체 매핑정보
                    {

                        LoginGuideMessage = "사업/업체 매핑정보 조회";
                        // The mapping, project and company queries run in this order, and each
                        // ends login on failure.
                        runResult = await MainVM.RefreshProjectCompanyAllocationInfo();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_ProjectCompanyAllocationInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }

                    }
                    #endregion 사업/업체 매핑정보


                    #region 사업 정보
                    {
                        LoginGuideMessage = "사업 정보 조회";
                        runResult = await MainVM.RefreshProjectInfo();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_ProjectInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }
                        #endregion 사업 정보
                    }

                    #region 업체 정보
                    {
                        LoginGuideMessage = "업체정보 조회";
                        // Five device types are requested, including 운영SW, the type given to the
                        // local operation-company entry built after the login request.
                        var dt_add = new List<DeviceType> { DeviceType.미지정, DeviceType.계량기, DeviceType.단말기, DeviceType.계량기_단말기, DeviceType.운영SW };
                        runResult = await MainVM.RefreshCompanyInfo(dt_add);
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_CompanyInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }

                        #region 사업/업체 맵핑 (통신타입/프로토콜타입)
                        LoginGuideMessage = "업체 타입정보(통신타입/프로토콜타입) 조회";
                        // Company type information is queried right after the company list, inside
                        // the same block, and ends login on failure in the same way.
                        runResult = await MainVM.RefreshCompanyByTypeInfo();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_ProjectCompanyTypeInfoQuery} {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }
                        #endregion 사업/업체 맵핑

                    }
                    #endregion 업체 정보



                    #region 사용자 정보
                    {
                        LoginGuideMessage = "사용자 조회";

                        // Users are loaded four times in sequence: all users, users of
                        // QueryDivisionId, users of remote-unit companies, and users of meter-unit
                        // companies. Any failure ends login. Each success replaces the previous
                        // message, so only the latest success stays on screen.
                        runResult = await MainVM.RefreshUserListAll();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_UserInfoQuery}(전체사용자) {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }

                        // Users per division are queried with QueryDivisionId, which is 0 when the
                        // customer has more than one division.
                        runResult = await MainVM.RefreshUserListByDivision(MainVM.QueryDivisionId);
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_UserInfoQuery}(지자체 사용자) {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }

                        runResult = await MainVM.RefreshUserListByRemoteUnitCompany();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_UserInfoQuery}(단말기 업체 사용자) {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }

                        runResult = await MainVM.RefreshUserListByMeterUnitCompany();
                        if (runResult.IsSuccess)
                        {
                            LoginResultMessage = $"{FensaTia.Localization.Res.common_UserInfoQuery}(계량기 업체 사용자) {FensaTia.Localization.Res.common_Success}";
                            if (!string.IsNullOrWhiteSpace(runResult.ErrorLog))
                            {
                                LoginResultMessage += $"\r\n{runResult.ErrorLog}";
                            }
                            IsJobSuccess = true;
                        }
                        else
                        {
                            LoginResultMessage = runResult.ErrorLog;
                            IsJobSuccess = false;

                            IsBusy = false;
                            App.Current.AppSaveConfig();

                            return;
                        }
                        #endregion 사용자 정보
                    }


                    #region 공통 코드
                    LoginGuideMessage = "공통 코드 조회";
                    // Unlike the steps just before it, the common code query does not append
                    // ErrorLog on success.
                    runResult = await MainVM.RefreshCommonCode();
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"{FensaTia.Localization.Res.common_CommonCodeQuery} {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;

                        IsBusy = false;
                        App.Current.AppSaveConfig();

                        return;
                    }
                    #endregion 공통 코드



                    #region 슈퍼관리자 검색(아이디 비밀번호 검색)관련

                    // Two search view models are built over the same CustomerInfo and MainVM, one
                    // for the main view and one for the mini view, and each carries the user's
                    // AsCompanyRole flag.
                    MainVM.SuyonggaSearchVM = new SuyonggaSearchViewModel(CustomerInfo, MainVM)
                    {
                        AsCompanyRole = userInfo.AsCompanyRole
                    };

                    MainVM.MiniViewSuyonggaSearchVM = new(CustomerInfo, MainVM)
                    {
                        AsCompanyRole = userInfo.AsCompanyRole,
                    };

                    // A customer found by either search goes to the customer sub panel, as a board
                    // selection does.
                    MainVM.SuyonggaSearchVM.DataItemSelected += (sender, e) => MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = e.ItemSelected as SuyonggaTotalInfoDtoViewModel;
                    // The as cast leaves SuyonggaTotalInfo null when the selected item is of
                    // another type.
                    MainVM.MiniViewSuyonggaSearchVM.DataItemSelected += (sender, e) => MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = e.ItemSelected as SuyonggaTotalInfoDtoViewModel;

                    #endregion 슈퍼관리자 검색(아이디 비밀번호 검색)관련



                    #region 관심그룹 관련
                    // The management view model is created before the interest groups are queried
                    // with the user's UserSeqId. This is the last step whose failure ends login.
                    MainVM.CreateInterestGroupManagementViewModel();

                    LoginGuideMessage = "관심그룹 조회";
                    runResult = await MainVM.RefreshInterestGroup(userInfo.UserSeqId);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"관심그룹 조회 {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;

                        IsBusy = false;
                        App.Current.AppSaveConfig();

                        return;
                    }
                    #endregion 관심그룹 관련



                    #region 장비
                    LoginGuideMessage = "장비정보 조회";
                    // From the device query on, a failure only records ErrorLog and clears
                    // IsJobSuccess. There is no return, so the remaining steps and the main window
                    // still follow.
                    runResult = await MainVM.RefreshDeviceInfo();
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"장비정보 조회 {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;

                    }
                    #endregion 장비


                    #region 레이어/레이어속성
                    LoginGuideMessage = "레이어 조회";

                    // Layers are queried first, then their attributes, and a failed layer query
                    // does not prevent the attribute query.
                    runResult = await MainVM.RefreshLayerInfo();
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"레이어 조회 {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }

                    //속성이 모든 레이어의 속성을 반환해야하기에...(서버도 호출가능이 아닌 모든 정보 반환!)
                    LoginGuideMessage = "레이어 속성 조회";
                    runResult = await MainVM.RefreshLayerAttInfo();
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"레이어 속성 조회 {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 레이어/레이어속성


                    #region 시작/종료일 
                    LoginGuideMessage = "조회 필터 초기화(시작/종료일)";
                    // Each filter initializer from here takes the dialog's CustomerInfo and
                    // records its outcome without stopping. LoginResultMessage keeps only the
                    // outcome of the latest step.
                    runResult = await MainVM.RefreshQueryFilterByCommonDateTime(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(시작/종료일) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 시작/종료일

                    #region 검색(계약)대상
                    LoginGuideMessage = "조회 필터 초기화(검침원)";

                    runResult = await MainVM.RefreshQueryFilterByDateTimeBeginEndWithDivisionAndMeterman(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(검침원) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 검색(계약)대상


                    #region 시작/종료일 + 행정구역
                    LoginGuideMessage = "조회 필터 초기화(행정구역)";
                    runResult = await MainVM.RefreshQueryFilterByDistrictAndBlock(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(행정구역) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 시작/종료일 + 행정구역


                    #region 검색(대상) 원격단말기버튼
                    LoginGuideMessage = "조회 필터 초기화(원격단말기)";
                    runResult = await MainVM.RefreshQueryFilterByRemoteUnit(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(원격단말기) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 검색(대상) 원격단말기버튼


                    #region 검색(대상) 계량기버튼
                    LoginGuideMessage = "조회 필터 초기화(계량기)";
                    runResult = await MainVM.RefreshQueryFilterByMeterUnit(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(계량기) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 검색(대상)계량기버튼



                    #region 수용가정보
                    LoginGuideMessage = "조회 필터 초기화(수용가정보)";
                    runResult = await MainVM.RefreshQueryFilterBySuyonggaInfo(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(수용가정보) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 수용가정보



                    #region 교체목록일괄등록업로드이력
                    LoginGuideMessage = "조회 필터 초기화(교체목록일괄등록업로드이력)";
                    runResult = await MainVM.RefreshQueryFilterByChangeListBatchRegisterUploadHistory(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(교체목록일괄등록업로드이력) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 교체목록일괄등록업로드이력


                    LoginGuideMessage = "조회 필터 초기화(설치변경요청관리)";
                    runResult = await MainVM.RefreshQueryFilterByInstallTransferRequestManagement(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(설치변경요청관리) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }


                    #region 수용가정보(단말기,계량기포함)
                    LoginGuideMessage = "조회 필터 초기화(설치현황 상세내역: 수용가정보+원격단말기 정보)";
                    runResult = await MainVM.RefreshQueryFilterByInstallStatusDetail(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(설치현황 상세내역: 수용가정보+원격단말기 정보) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 수용가정보



                    #region AS업체설정현황(원격단말기)
                    LoginGuideMessage = "조회 필터 초기화(AS업체설정현황-단말기)";
                    runResult = await MainVM.RefreshQueryFilterByAsCompanyStatusOnRemoteUnit(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(AS업체설정현황-단말기) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion AS업체설정현황(원격단말기)


                    #region AS업체설정현황(계량기)
                    LoginGuideMessage = "조회 필터 초기화(AS업체설정현황-계량기)";
                    runResult = await MainVM.RefreshQueryFilterByAsCompanyStatusOnMeterUnit(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(AS업체설정현황-계량기) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion AS업체설정현황(계량기)


                    #region 사업별수용가등록관리
                    LoginGuideMessage = "조회 필터 초기화(사업별수용가등록관리)";
                    runResult = await MainVM.RefreshQueryFilterByRegisterSuyongga(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(사업별수용가등록관리) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 사업별수용가등록관리


                    #region 계량기작업등록관리
                    LoginGuideMessage = "조회 필터 초기화(계량기작업등록관리)";
                    runResult = await MainVM.RefreshQueryFilterByRegisterMeterUnitWork(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(계량기작업등록관리) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 계량기작업등록관리



                    #region 과금정보
                    LoginGuideMessage = "조회 필터 초기화(과금정보)";
                    runResult = await MainVM.RefreshQueryFilterByChargeInfo(CustomerInfo);
                    if (runResult.IsSuccess)
                    {
                        LoginResultMessage = $"조회 필터 초기화(과금정보) {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        LoginResultMessage = runResult.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 과금정보




                    #region 통신 급락 감지 기준 설정
                    LoginGuideMessage = "통신현황 급락기준 설정값 조회";
                    var commDropThread = await MainVM.GetCommunicationDropThread();
                    if (commDropThread.QueryResult.IsSuccess)
                    {
                        // On success the returned value is used, or 3 when the ?. chain gives
                        // null; on failure a view model with 3 is built instead.
                        // CommStatusSharpDeclineVM is therefore assigned on both paths, each time
                        // after InitiaizeVM has run.
                        var sharpDeclineVM = new CommunicationStatusSharpDeclineViewModel(commDropThread?.ResultData.Value ?? 3d);
                        sharpDeclineVM.InitiaizeVM();
                        MainVM.CommStatusSharpDeclineVM = sharpDeclineVM;
                        LoginResultMessage = $"통신현황 급락기준 설정값 조회 {FensaTia.Localization.Res.common_Success}";
                        IsJobSuccess = true;
                    }
                    else
                    {
                        var defaultSharpDeclineVM = new CommunicationStatusSharpDeclineViewModel(3d);
                        defaultSharpDeclineVM.InitiaizeVM();
                        MainVM.CommStatusSharpDeclineVM = defaultSharpDeclineVM;
                        LoginResultMessage = commDropThread.ErrorLog;
                        IsJobSuccess = false;
                    }
                    #endregion 통신 급락 감지 기준 설정


                    // IsJobSuccess is set back to true, so failures in the recorded-only steps
                    // above do not block entry to the main window; their text stays in
                    // LoginResultMessage until it is replaced.
                    IsJobSuccess = true;


                    // This closes the base-information phase that the begin message opened.
                    LogStr = $"{FensaTia.Localization.Res.common_QueryFundamentalInfo} {FensaTia.Localization.Res.common_End}";
                    LoginGuideMessage = LogStr;

                    // The config is saved once more after all queries, before the site default
                    // below is applied.
                    App.Current.AppSaveConfig();

                    // An empty Ralneren site is replaced with the default site before the main
                    // window is created.
                    if (MainVM.CustomerSite == ServerCode.NONE)
                    {
                        MainVM.CustomerSite = ServerCode.인천;
                    }


                    // IsBusy drops before the main window is requested, and the finally block sets
                    // it false again.
                    IsBusy = false;
                    LogUtil.AddLog("LoginWindow Closing... MainWindow Calling....", LogType.INFO, LogSrcType.PC);

                    LogStr = FensaTia.Localization.Res.common_EnteringMainWindow ?? "";
                    LoginGuideMessage = LogStr;

                    #region 로그인 및 초기 데이터 쿼리 대기후 메인 창 진입
                    // The 100 ms await lets the dispatcher process the guide message update before
                    // the main window is built.
                    await Task.Delay(100);
                    // This starting value is replaced by the role rules below on every path except
                    // a kept saved menu.
                    MenuType nowMenuType = MenuType.유지관리종합정보_유지관리게시판;

                    if (LastUserId != UserId || LastServerCode == ServerCode.NONE || LastServerCode != MainVM.AppConfig.LastServerCode)
                    {
                        // When the user or server changed, the saved menu is forgotten, so the
                        // role-based default below is used.
                        MainVM.CurrentTotalMenuItem = null;
                    }

                    // With no saved menu, or a saved NONE, company-role users start on the
                    // maintenance board and all others on the installation-status menu. Otherwise
                    // the saved menu is kept unless AllMenuList is non-empty and lacks it, in
                    // which case the same role default applies. If AllMenuList is null or empty,
                    // the saved menu is kept without a check.
                    if (MainVM.CurrentTotalMenuItem == null || MainVM.CurrentTotalMenuItem.MenuID == MenuType.NONE)
                    {
                        if (userInfo.AsCompanyRole) nowMenuType = MenuType.유지관리종합정보_유지관리게시판;
                        else nowMenuType = MenuType.설치현황종합정보;
                    }
                    else
                    {
                        nowMenuType = MainVM.CurrentTotalMenuItem.MenuID;


                        if (!MainVM.AllMenuList.IsNullOrEmpty())
                        {
                            var _allMenus = MainVM.AllMenuList.Select(i => i.MenuID);
                            if (!_allMenus.IsNullOrEmpty() && !_allMenus.Contains(nowMenuType))
                            {
                                if (userInfo.AsCompanyRole) nowMenuType = MenuType.유지관리종합정보_유지관리게시판;
                                else nowMenuType = MenuType.설치현황종합정보;
                            }
                        }

                    }


                    // The main window is requested with nowMenuType as its starting menu. It
                    // becomes Application.Current.MainWindow before the dialog is closed, so the
                    // application's main window does not stay pointed at the login dialog.
                    var window = await Overlay.RequestMenu(MenuType.MAIN, null, false, null, MenuType.NONE, nowMenuType);
                    Application.Current.MainWindow = window;

                    //2025-08-03 미니뷰 알림 작업 실행
                    if (MainVM.TaskMiniViewAlarm == null || MainVM.TaskMiniViewAlarm.IsCompleted)
                    {
                        // The run flag is set before Task.Run, and a new alarm task starts only
                        // when none exists or the previous one has completed, so repeated logins
                        // do not run two alarm tasks at once.
                        MainVM.IsMiniViewAlarmRun = true;
                        MainVM.TaskMiniViewAlarm = Task.Run(MainVM.ActionMiniViewAlarm);
                    }


                    // The window-closing menu is requested after the main window is open, and the
                    // dialog closes last.
                    await Overlay.RequestMenu(MenuType.CLOSE_WINDOW);

                    OnCloseRequested();

                    #endregion 로그인 및 초기 데이터 쿼리 대기후 메인 창 진입
                }
                else
                {
                    // The failure text starts as the result code with its error code display, then
                    // the reason on a second line; the branches below may replace or extend it.
                    LogStr = $"{runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";


                    // loginStatus is non-null only when the server returned a status with the
                    // result; this decides between the lock handling and the VPN check.
                    if (loginStatus != null)
                    {
                        // The fail time is the local time now, while the fail count and lock
                        // release time are copied from the server's try count and lock clear time
                        // rather than counted locally.
                        MainVM.AppConfig.LoginFailTime = DateTime.Now;
                        MainVM.AppConfig.LoginFailCount = sLoginTryCnt;
                        MainVM.AppConfig.LoginLockReleaseTime = sLockClearDateTime;

                        // The lock length in minutes becomes a TimeSpan for the message. For 90
                        // minutes, Hours is 1 and Minutes is 30, and only these two components are
                        // printed.
                        LoginLockReleaseTimeSpan = TimeSpan.FromMinutes(sLoginLockMinute);




                        LogStr = $"{sLoginStatusCode}";

                        // Only the lock (잠김) gets a custom message. Every other code keeps
                        // the bare status name set just above.
                        switch (sLoginStatusCode)
                        {
                            case LoginStatusCode.로그인:
                                break;
                            case LoginStatusCode.ID오류:
                                break;
                            case LoginStatusCode.비밀번호오류:
                                break;
                            case LoginStatusCode.권한오류:
                                break;
                            case LoginStatusCode.미허용번호:
                                break;
                            case LoginStatusCode.미허용매체:
                                break;
                            case LoginStatusCode.유효기간만료:
                                break;
                            case LoginStatusCode.세션만료:
                                break;
                            case LoginStatusCode.인증토큰오류:
                                break;
                            case LoginStatusCode.전문오류:
                                break;
                            case LoginStatusCode.미정의:
                                break;
                            case LoginStatusCode.잠김:
                                // The lock message gives the release time from AppConfig,
                                // formatted down to the minute, followed by the hours and minutes
                                // of the lock length as computed above.
                                LogStr = $"{sLoginStatusCode}\r\n{FensaTia.Localization.Res.common_CanNotLogin}\r\n- {FensaTia.Localization.Res.common_ExceedsRetryChanceCount}({FensaTia.Localization.Res.common_LockOnUI})\r\n- {FensaTia.Localization.Res.common_ReleaseLockOnUI} at {MainVM.AppConfig.LoginLockReleaseTime.ToString("yyyy년MM월dd일HH시mm분")}\r\n- {LoginLockReleaseTimeSpan.Hours} {FensaTia.Localization.Res.common_Hours} {LoginLockReleaseTimeSpan.Minutes} {FensaTia.Localization.Res.common_Minute} {FensaTia.Localization.Res.common_After}{FensaTia.Localization.Res.common_CanRetry}";
                                break;
                            default:
                                break;
                        }



                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = $"{runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        else
                        {
                            // The result code, error code display and reason are added under the
                            // status text on new lines.
                            LogStr += $"\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                    }
                    else if (CustomerInfo.IsUseVpn) //로그인 실패(교육 시연서버 포함..)
                    {
                        // This runs only when no status came back and the server needs a VPN. The
                        // first VPN server only gates the check; reachability is tested by a TCP
                        // connect to the access server's URL, with the HTTP protocol part
                        // stripped, on its port, and the result becomes IsVpnConnected.
                        var vpnServer = CustomerInfo.VpnServerList?.FirstOrDefault();
                        if (vpnServer != null)
                        {
                            var targetUrl = CustomerInfo.AccessServerUrl;
                            var port = CustomerInfo.AccessServerPort;
                            targetUrl = targetUrl.StripHttpProtocolPart();
                            var _canReach = await Util.IsNetworkReacheableByTcpConnect(targetUrl, port);
                            if (!_canReach)
                                LogUtil.AddLog($"{FensaTia.Localization.Res.common_NeedVPN} ({targetUrl})", LogType.ERROR, LogSrcType.PC);
                            IsVpnConnected = _canReach;
                        }
                        else
                        {
                            // A null or empty VPN server list skips the check and leaves
                            // IsVpnConnected unchanged.
                            LogUtil.AddLog($"IsUseVpn is TRUE. But VPN ServerList is EMPTY!", LogType.ERROR, LogSrcType.PC);
                        }

                    }


                    // An exception in the result overrides the message. An RpcException with
                    // DeadlineExceeded or Cancelled, or an OperationCanceledException, replaces
                    // LogStr with a no-response text; other RPC status codes and other exception
                    // types keep the text built above, including a lock message.
                    if (runResult.ExceptionObject != null)
                    {
                        var _rpc = runResult.ExceptionObject as RpcException;
                        if (_rpc != null)
                        {
                            //에러체크는 공통에러체크(Grpc gRPC 예외,메인서비스 응답체크 에러체크 포함), 응답 후 결과에따른 사용자 표출용 메시지는 CommandMethods쪽

                            if (_rpc.StatusCode == Grpc.Core.StatusCode.DeadlineExceeded)
                            {
                                LogStr = "메인서비스 응답이 없습니다(서버접속에 실패하였습니다).\r\n서버 구동 상태를 확인하세요(타임아웃).";
                            }
                            else if (_rpc.StatusCode == Grpc.Core.StatusCode.Cancelled)
                            {
                                LogStr = "메인서비스 응답이 없습니다(서버접속에 실패하였습니다).\r\n서버 구동 상태를 확인하세요(취소).";
                            }
                        }
                        else if (runResult.ExceptionObject is OperationCanceledException)
                        {
                            LogStr = "메인서비스 응답이 없습니다(서버접속에 실패하였습니다).\r\n서버 구동 상태를 확인하세요.";
                        }
                    }
                    // The log entry puts the localized failure heading above the final text.
                    LogUtil.AddLog($"{FensaTia.Localization.Res.common_LoginFailed}\r\n{LogStr}", LogType.ERROR, LogSrcType.PC);


                    LoginGuideMessage = FensaTia.Localization.Res.common_LoginFailed ?? "";
                    LoginResultMessage = LogStr;
                    // The config is saved after LoginFailTime, LoginFailCount and
                    // LoginLockReleaseTime may have been updated above.
                    App.Current.AppSaveConfig();

                    IsBusy = false;


                    // When a VPN is required but not connected, the guide message gets the
                    // need-VPN suffix and a fixed VPN message is shown instead of LogStr;
                    // otherwise the built failure text is shown.
                    if (CustomerInfo.IsUseVpn && !IsVpnConnected)
                    {
                        LoginGuideMessage += $" - {FensaTia.Localization.Res.common_NeedVPN}";
                        DialogManager.DisplayMessage(Overlay, "VPN 보안 로그인이 필요합니다.\r\nVPN 회선 연결 후 사용 가능합니다.");
                    }
                    else
                    {
                        DialogManager.DisplayMessage(Overlay, LogStr);
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions from anywhere in the try end here, including the division-count
                // exception. The type, message and stack trace are logged and shown to the user as
                // one text.
                IsJobSuccess = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                DialogManager.DisplayMessage(Overlay, LogStr);
            }
            finally
            {
                // This runs on every exit, including the early returns: the busy state goes off,
                // LogStr is cleared and the overlay is hidden.
                IsBusy = false;
                LogStr = null;
                IsOverlayVisible = false;
            }
        }
    }
}
