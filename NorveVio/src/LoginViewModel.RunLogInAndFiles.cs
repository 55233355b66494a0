/*
 * Runs sign-in for a login dialog's view model and handles its exit, file and copy commands.
 * RunLogIn awaits the app's log-in service. On success it copies the returned user, authority and
 * token data into MainVM.AppConfig, turns four menu lists into menu item sequences and saves the
 * config. On failure it logs a resource message and can queue a popup, and any exception comes
 * back as a failed DataQueryResult instead of being thrown. The exit handler asks for confirmation
 * and records uptime before requesting close, the file handlers pass a path string, FileInfo or
 * DirectoryInfo to Util.OpenUrl, and the copy handler puts a string on the clipboard.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio // 네임스페이스 정의
{
    /// <summary>
    /// 로그인 화면의 뷰모델 (로그인 처리 및 화면 UI 제어 담당)
    /// </summary>
    public partial class LoginViewModel : DialogViewModel
    {
        /// <summary>
        /// 로그인을 수행하고 결과를 반환합니다.
        /// </summary>
        /// <param name="userID">로그인 ID</param>
        /// <param name="password">로그인 비밀번호</param>
        /// <param name="loginToken">토큰 정보</param>
        /// <param name="cancelToken">API 취소 토큰</param>
        /// <param name="showMessagePopup">실패 시 팝업 표시 여부</param>
        /// <param name="overrideReturnValue">(디버그용) 로그인 성공/실패 여부 강제 설정</param>
        /// <returns>로그인 결과 데이터</returns>
        #region 로그인 수행
        public async Task<DataQueryResult<LoginResultInfo>> RunLogIn(string userID
                        , string password
                        , string loginToken
                        , CancellationToken cancelToken
                        , bool showMessagePopup = false
                        , bool? overrideReturnValue = null)
        {
            try
            {
                // overrideReturnValue is passed straight to the service, and this same result
                // object is what the method returns on both the success and failure paths.
                var result = await App.Current.LogInOutService.LogIn(userID, password, loginToken, cancelToken, overrideReturnValue);

                var queryResult = result.QueryResult;
                var data = result.ResultData;
                var status = data?.UserLoginStatus;
                // In the success branch data, UserInfo and AuthorityItemInfo are dereferenced
                // without null checks, so a success result missing any of them throws and ends in
                // the catch below, which returns a failed result.
                if (queryResult.IsSuccess)
                {
                    // 로그인 성공 처리
                    MainVM.AppConfig.LastServerCode = MainVM.CustomerSite;
                    // Each authority field is copied into AppConfig separately, so AppConfig holds
                    // its own values for these four settings.
                    MainVM.AppConfig.UserInfo = data.UserInfo;
                    MainVM.AppConfig.AuthorityTarget = data.UserInfo.AuthorityItemInfo.AuthorityTarget;
                    MainVM.AppConfig.AuthorityType = data.UserInfo.AuthorityItemInfo.AuthorityType;
                    MainVM.AppConfig.IsPcShowPrivateInfo = data.UserInfo.AuthorityItemInfo.IsPcShowPrivateInfo;
                    MainVM.AppConfig.IsMobileShowPrivateInfo = data.UserInfo.AuthorityItemInfo.IsMobileShowPrivateInfo;

                    // AppConfig keeps the token from the response, not the loginToken argument
                    // passed in.
                    MainVM.AppConfig.LoginToken = data.LoginToken;

                    //권한이 있는 전체 메뉴 목록
                    if (LanvoRix.UtilExtensions.IsNullOrEmpty(data.AllMenuList))
                    {
                        // A null or empty list is logged as a warning and replaced with an empty
                        // sequence, so MenuList is not left null after a successful login.
                        LanvoRix.LogUtil.AddLog("AllMenuList is NULL or EMPTY!", LogType.WARN);
                        MainVM.AppConfig.MenuList = Enumerable.Empty<MenuItemInfo<MenuType>>();
                    }
                    else
                    {
                        // Select is deferred, so the MenuItemInfo objects are built each time
                        // MenuList is enumerated and each enumeration yields new instances; for
                        // example, an entry with numeric value 5 becomes MenuId 5, takes its
                        // display attribute text as MenuName and has IsUse set to true.
                        MainVM.AppConfig.MenuList = data.AllMenuList.Select(i =>
                        {
                            return new MenuItemInfo<MenuType>(i)
                            {
                                MenuId = (int)i,
                                MenuName = LanvoRix.UtilExtensions.GetDisplayAttributeInfo(i),
                                IsUse = true,
                            };
                        });
                    }

                    //즐겨찾기 대상 메뉴 목록
                    if (LanvoRix.UtilExtensions.IsNullOrEmpty(data.FavoritesMenuList))
                    {
                        LanvoRix.LogUtil.AddLog("FavoritesMenuList is NULL or EMPTY!", LogType.WARN);
                        MainVM.AppConfig.BookmarkMenuList = Enumerable.Empty<MenuItemInfo<MenuType>>();
                    }
                    else
                    {
                        // Favorites follow the same pattern as the full list: the empty case gets
                        // a warning and an empty sequence, and the rest are mapped lazily.
                        MainVM.AppConfig.BookmarkMenuList = data.FavoritesMenuList.Select(i =>
                        {
                            return new MenuItemInfo<MenuType>(i)
                            {
                                MenuId = (int)i,
                                MenuName = LanvoRix.UtilExtensions.GetDisplayAttributeInfo(i),
                                IsUse = true,
                            };
                        });
                    }

                    //모바일 권한이 있는 전체 메뉴 목록
                    if (LanvoRix.UtilExtensions.IsNullOrEmpty(data.AllMenuByMobileList))
                    {
                        LanvoRix.LogUtil.AddLog("AllMenuByMobileList is NULL or EMPTY!", LogType.WARN);
                        MainVM.AppConfig.MenuByMobileList = Enumerable.Empty<MenuItemInfo<MenuTypeMobile>>();
                    }
                    else
                    {
                        // The mobile lists repeat the mapping using MenuTypeMobile items in place
                        // of MenuType.
                        MainVM.AppConfig.MenuByMobileList = data.AllMenuByMobileList.Select(i =>
                        {
                            return new MenuItemInfo<MenuTypeMobile>(i)
                            {
                                MenuId = (int)i,
                                MenuName = LanvoRix.UtilExtensions.GetDisplayAttributeInfo(i),
                                IsUse = true,
                            };
                        });
                    }

                    //모바일 즐겨찾기 대상 메뉴 목록
                    if (LanvoRix.UtilExtensions.IsNullOrEmpty(data.FavoritesMenuByMobileList))
                    {
                        LanvoRix.LogUtil.AddLog("FavoritesMenuByMobileList is NULL or EMPTY!", LogType.WARN);
                        MainVM.AppConfig.BookmarkMenuByMobileList = Enumerable.Empty<MenuItemInfo<MenuTypeMobile>>();
                    }
                    else
                    {
                        MainVM.AppConfig.BookmarkMenuByMobileList = data.FavoritesMenuByMobileList.Select(i =>
                        {
                            return new MenuItemInfo<MenuTypeMobile>(i)
                            {
                                MenuId = (int)i,
                                MenuName = LanvoRix.UtilExtensions.GetDisplayAttributeInfo(i),
                                IsUse = true,
                            };
                        });
                    }

                    // 설정 저장
                    LogStr = data.LoginMessage;
                    // LogStr keeps the server's login message so it stays available after this
                    // method returns.
                    LogUtil.AddLog($"LoginMessage={LogStr}");
                    // The config is saved only on success, after every AppConfig field above has
                    // been set.
                    App.Current.AppSaveConfig(false);
                }
                else
                {
                    // The ?? "" fallback keeps LogStr non-null when the resource string is
                    // missing.
                    LogStr = Res.common_LoginFailed ?? "";
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // 로그인 실패 메시지 표시
                    if (showMessagePopup)
                    {
                        // BeginInvoke queues the popup, and the method returns the result without
                        // waiting for the dialog to close.
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, LogStr);
                        });
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                var err = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LanvoRix.LogUtil.AddLog(err, LogType.ERROR);
                // The failed result carries the exception type and message in RunResult, with null
                // data, while the stack trace goes only to the log.
                return new DataQueryResult<LoginResultInfo>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", ex), null, ex.Message ?? "");
            }
        }
        #endregion 로그인 수행

        #region 종료
        private void OnAppExit()
        {
            // With an ExtraShutdownMessage of "Update pending", the prompt is that text, a line
            // break, then the exit question; a blank or whitespace-only message shows only the
            // exit question.
            var msg = string.IsNullOrWhiteSpace(MainVM.ExtraShutdownMessage) ? Res.common_ExitAsk : $"{MainVM.ExtraShutdownMessage}\r\n{Res.common_ExitAsk}";
            var result = DialogManager.Confirm(Overlay, msg, useOkCancelResult: true, iconType: MessageBoxIconType.INFO);
            if (result is DialogReturnType.OK)
            {
                // The off time is set first because UpTime is computed from it; choosing cancel
                // leaves both values and the window unchanged.
                MainVM.MachineOffTime = DateTime.Now;
                MainVM.UpTime = MainVM.MachineOffTime - MainVM.MachineOnTime;

                OnCloseRequested();
            }
        }
        #endregion 종료

        #region 파일 실행
        /// <summary>
        /// 파일 또는 폴더를 엽니다.
        /// </summary>
        /// <param name="obj"></param>
        public async void OnFileOpen(object obj)
        {
            try
            {
                // The CanFileOpen guard runs before the null check, so null reaches that check
                // only if CanFileOpen accepts it.
                if (!CanFileOpen(obj))
                {
                    return;
                }
                LogUtil.AddLog($@"OnFileOpen Start: target={obj}");

                if (obj is null)
                {
                    LogUtil.AddLog($@"obj is NULL");
                    return;
                }

                // A string is passed to OpenUrl as it is, and objects of any type other than these
                // three are ignored without a log entry.
                if (obj is string directory)
                {
                    Util.OpenUrl(directory);
                }
                else if (obj is FileInfo file)
                {
                    Util.OpenUrl(file.FullName);
                }
                else if (obj is DirectoryInfo folder)
                {
                    Util.OpenUrl(folder.FullName);
                }
            }
            catch (Exception ex)
            {
                // The method is async void, so any failure is logged and swallowed here; the
                // caller gets no result or error back.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 파일 실행

        #region 파일 다운
        /// <summary>
        /// 파일 또는 폴더를 엽니다.
        /// </summary>
        /// <param name="obj"></param>
        public async void OnFileDownload(object obj)
        {
            try
            {
                // The body matches OnFileOpen; only the guard and the "OnFileManagement" log label
                // differ, and the target is opened through OpenUrl the same way.
                if (!CanFileDownload(obj))
                {
                    return;
                }
                LogUtil.AddLog($@"OnFileManagement Start: target={obj}");

                if (obj is null)
                {
                    LogUtil.AddLog($@"obj is NULL");
                    return;
                }

                if (obj is string directory)
                {
                    Util.OpenUrl(directory);
                }
                else if (obj is FileInfo file)
                {
                    Util.OpenUrl(file.FullName);
                }
                else if (obj is DirectoryInfo folder)
                {
                    Util.OpenUrl(folder.FullName);
                }
            }
            catch (Exception ex)
            {
                // As in OnFileOpen, failures are logged and not rethrown from this async void
                // handler.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 파일 다운

        #region 문자열 복사
        /// <summary>
        /// 글씨를 복사합니다.
        /// </summary>
        /// <param name="obj"></param>
        public async void OnCopyConnectionInfo(object obj)
        {
            try
            {
                // The guard runs first, so a rejected object returns before anything is logged.
                if (!CanCopyConnectionInfo(obj))
                {
                    return;
                }
                LogUtil.AddLog($@"OnCopyConnectionInfo Start: target={obj}");

                if (obj is null)
                {
                    LogUtil.AddLog($@"obj is NULL");
                    return;
                }

                if (obj is string txt)
                {
                    // Only string arguments reach the clipboard; any other non-null object passes
                    // the checks and does nothing.
                    FensaTia.UtilUI.SetClipboardText(txt);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 문자열 복사
    }
}
