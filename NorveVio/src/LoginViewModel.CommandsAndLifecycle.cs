/*
 * The login dialog's view model: the command handlers for authentication retry, close, minimize,
 * links and the web manual, and the load sequence that fills the form. LoadAsync reads the shared
 * MainVM state (saved config, customer list, manual configs) and then sets this dialog's
 * properties, focus flags and messages. After that it starts an update check and may shut the app
 * down when the config has expired. The handlers work through Overlay for menus, toasts and
 * confirmations. Every handler catches its own exceptions and sends them to LogUtil at ERROR
 * level.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

using LanvoRix;

using FensaTia;
using FensaTia.Localization;

using DorleZo;

namespace NorveVio
{
    public partial class LoginViewModel : DialogViewModel
    {
        #region [.field.]
        #endregion


        #region [.constructor.]
        #endregion


        #region [.command method.]
        /// <summary>
        /// Only IsBusy blocks a retry; the object parameter is ignored.
        /// </summary>
        private bool CanAuthenticationRetry(object obj)
        {
            if (IsBusy) return false;
            return true;
        }

        /// <summary>
        /// This is async void, so nothing awaits it; any exception from the awaited menu request
        /// has to be caught by the try below, or it would escape to the caller's context.
        /// </summary>
        private async void OnAuthenticationRetry(object obj)
        {
            // The handler repeats the CanExecute check, so a direct call while busy also does
            // nothing.
            if (!CanAuthenticationRetry(obj)) return;
            try
            {
                LogUtil.AddLog("Authentication Retry Start..");

                var authRes = await Overlay.RequestMenu(MenuType.AUTHENTICATION);
                // Whatever the authentication menu returns replaces MainVM.AuthWnd, so readers of
                // that property see the latest retry's result.
                MainVM.AuthWnd = authRes;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanClose(object obj)
        {
            return true;
        }

        private void OnClose(object obj)
        {
            try
            {
                if (!CanClose(obj)) return;

                LogUtil.AddLog($"Shutdown .");
                BeginInvoke(() =>
                {
                    // If ExtraShutdownMessage is null, empty or whitespace, only the localized
                    // exit question is shown; otherwise the extra text comes first, on a line
                    // above the question.
                    string confirmMsg;
                    if (string.IsNullOrWhiteSpace(MainVM.ExtraShutdownMessage))
                        confirmMsg = Res.common_ExitAsk;
                    else
                        confirmMsg = $"{MainVM.ExtraShutdownMessage}\r\n{Res.common_ExitAsk}";

                    var ret = DialogManager.Confirm(Overlay, confirmMsg);
                    // Any answer other than YES leaves the app running and leaves both timestamps
                    // unchanged.
                    if (ret == DialogReturnType.YES)
                    {
                        // The off time is stamped before UpTime is computed, and OnCloseRequested
                        // is raised only after both are set. For example, an on time of 09:00 and
                        // an off time of 17:30 give an UpTime of 8 h 30 min.
                        MainVM.MachineOffTime = DateTime.Now;
                        MainVM.UpTime = MainVM.MachineOffTime - MainVM.MachineOnTime;
                        OnCloseRequested();
                    }
                });

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMinimize(object obj)
        {
            return true;
        }

        private void OnMinimize(object obj)
        {
            try
            {
                if (!CanMinimize(obj)) return;

                LogUtil.AddLog($"Minimize .");
                // Minimizing has no confirmation; it logs and raises the request directly.
                OnMinimizeRequested();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanFileOpen(object obj)
        {
            return true;
        }

        private bool CanFileDownload(object obj)
        {
            return true;
        }

        private bool CanCopyConnectionInfo(object obj)
        {
            return true;
        }

        private void OnHomepageLink(object obj)
        {
            try
            {
                Util.OpenUrl("www.meter-vendor.example");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // A failed open is both logged and shown as a warning box, so the user knows the
                // link did not open.
                MessageBox.Show(Res.common_OpenHomepageFail, Res.common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool CanExcuteOpenReleaseNoteCommand(object obj)
        {
            // The command is enabled only for a non-blank string; null, a non-string value or
            // whitespace disables it.
            if (obj is not string releaseNoteUrl) return false;
            if (string.IsNullOrWhiteSpace(releaseNoteUrl)) return false;
            return true;
        }

        private void OnExcuteOpenReleaseNoteCommand(object obj)
        {
            try
            {
                if (!CanExcuteOpenReleaseNoteCommand(obj)) return;

                // The pattern match is repeated only to get the typed variable; the check above
                // already ensures it matches.
                if (obj is string releaseNoteUrl)
                {
                    Util.OpenUrl(releaseNoteUrl);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                MessageBox.Show(Res.common_OpenHomepageFail, Res.common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void OnRemoteSupport(object obj)
        {
            try
            {
                Util.OpenUrl("http://remote-support.example/vendor");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The failure message here differs from the homepage and release-note handlers.
                MessageBox.Show(Res.common_OpenRemoteSupportFail, Res.common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool CanExcuteShowManualByWebCommand(object obj)
        {
            // The parameter must be a boxed bool; its value is not checked here, only its type.
            if (obj is not bool isNotMobileStyle) return false;
            return true;
        }

        private void OnExcuteShowManualByWebCommand(object obj)
        {
            try
            {
                if (!CanExcuteShowManualByWebCommand(obj)) return;

                string manualPageUrl = null;
                if (obj is bool isNotMobileStyle)
                {
                    // true selects the PC manual config and false the mobile one. Either config is
                    // null when LoadAsync found no "LOGIN" entry, and then the URL is null and the
                    // toast path runs.
                    manualPageUrl = isNotMobileStyle
                        ? LoginManualConfigByPc?.ManualLinkUrl
                        : LoginManualConfigByMobile?.ManualLinkUrl;
                    if (string.IsNullOrWhiteSpace(manualPageUrl))
                    {
                        LogUtil.AddLog("WebManual url is NULL: ", LogType.ERROR);
                        Overlay.ToastAsync("WebManual url is NULL", NotiLevel.NORMAL);
                        return;
                    }
                }

                // The returned task is not awaited, so a failure after the call returns is not
                // caught by the catch below.
                Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, manualPageUrl);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region [.private method.]
        #endregion


        #region [.public method.]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            LogUtil.AddLog($"[Window Loaded+]");

            // The manual dictionaries are built first so the "LOGIN" lookups can find entries; a
            // missing key leaves the previous property value in place.
            MainVM.CreateTotalManualConfigInfo();
            if (MainVM.TotalManualConfigDictByPc.TryGetValue("LOGIN", out var loginMCI))
                LoginManualConfigByPc = loginMCI;
            if (MainVM.TotalManualConfigDictByMobile.TryGetValue("LOGIN", out var loginMCI2))
                LoginManualConfigByMobile = loginMCI2;

            VpnGuideMessage = Res.common_NeedVPN;

            // The password is cleared on every load, while the last user id and server code are
            // copied only when AppConfig exists.
            UserPassword = null;
            if (MainVM.AppConfig != null)
            {
                LastUserId = MainVM.AppConfig.UserInfo?.UserID;
                LastServerCode = MainVM.AppConfig.LastServerCode;
            }

            var userInfo = MainVM.AppConfig?.UserInfo;
            var selectedCustomerInfo = MainVM.AppConfig?.SelectedCustomerInfo;
            // The saved customer is restored only when authentication is completed, a saved
            // selection exists and the list contains a matching CustomerSite. For example, a saved
            // site equal to one list entry makes that entry both MainVM.CustomerInfoVM and
            // CustomerInfo.
            if (MainVM.AppConfig?.IsAuthenticationCompleted == true && selectedCustomerInfo != null && !MainVM.CustomerInfoList.IsNullOrEmpty()
                && MainVM.CustomerInfoList.Any(i => i.CustomerSite == selectedCustomerInfo.CustomerSite))
            {
                MainVM.CustomerInfoVM = MainVM.CustomerInfoList.Where(i => i.CustomerSite == selectedCustomerInfo.CustomerSite).FirstOrDefault();
                CustomerInfo = MainVM.CustomerInfoVM;
            }
            else if (MainVM.CustomerInfoVM != null)
            {
                // Otherwise the current MainVM.CustomerInfoVM is reused only when the list has
                // exactly one entry or the user is not in the developer role. In any other case
                // CustomerInfo keeps its previous value.
                if (!MainVM.CustomerInfoList.IsNullOrEmpty() && MainVM.CustomerInfoList.Count() == 1)
                {
                    CustomerInfo = MainVM.CustomerInfoVM;
                }
                else if (userInfo != null && !userInfo.AsDeveloperRole)
                {
                    CustomerInfo = MainVM.CustomerInfoVM;
                }
            }

            MainVM.CreateDataGridColumnFilterListViewModel();

            if (CustomerInfo != null)
            {
                #region [.예약서버는 로고 준비되어 있기에, 결측에 대한 UI화면 변경 로직 대응 필요없음.]
                // For sites NONE, ALL, 901 or above 901, the logo is copied from
                // MainVM.CustomerInfoVM, which can be null. When CustomerInfo is that same object,
                // the assignment leaves it unchanged.
                if (CustomerInfo.CustomerSite == ServerCode.NONE
                    || (int)CustomerInfo.CustomerSite == 901
                    || (int)CustomerInfo.CustomerSite == 902
                    || CustomerInfo.CustomerSite == ServerCode.ALL
                    || (int)CustomerInfo.CustomerSite > 901)
                { 
                    CustomerInfo.CustomerLogoImageSource = MainVM.CustomerInfoVM?.CustomerLogoImageSource;
                }
                #endregion
            }

            // With RememberMe set, the saved user id fills the field. Focus then goes to the
            // password if an id is present, otherwise to the id box.
            if (RememberMe) UserId = MainVM.AppConfig?.UserInfo?.UserID;
            if (!string.IsNullOrWhiteSpace(UserId))
            {
                IsPasswordFocused = true;
            }
            else
            {
                IsUserIdFocused = true;
            }

            // A RunResult passed as the load parameter reports an earlier failure. Only a failed
            // result sets messages, and a successful one shows nothing and still skips
            // NoticeQuery.
            var runResult = loadParam as RunResult;
            if (runResult != null)
            {
                if (!runResult.IsSuccess)
                {
                    string log = null;
                    // Without an ErrorLog, the guide message is only the Reason. With one, the
                    // ErrorLog comes first on its own line, and the log text gains the same
                    // prefix.
                    if (string.IsNullOrWhiteSpace(runResult.ErrorLog))
                    {
                        log = $"{runResult.Reason}\r\n-ResultErrorCode:{runResult.ResultErrorCodeDisplay}\r\n-ResultCode:{runResult.ResultCode}";
                        LoginGuideMessage = runResult.Reason;
                    }
                    else
                    {
                        log = $"{runResult.ErrorLog}\r\n{runResult.Reason}\r\n-ResultErrorCode:{runResult.ResultErrorCodeDisplay}\r\n-ResultCode:{runResult.ResultCode}";
                        LoginGuideMessage = runResult.ErrorLog + "\r\n" + runResult.Reason;
                    }
                    LogUtil.AddLog(log, LogType.ERROR);
                    // The result message is a fixed text plus both codes, while the detailed
                    // reason goes to the guide message and the log.
                    log = $"포털 서비스에 접속할수 없습니다! 개발사에 문의하세요!\r\n-ResultErrorCode:{runResult.ResultErrorCodeDisplay}\r\n-ResultCode:{runResult.ResultCode}";
                    LoginResultMessage = log;
                }
            }
            else
            {
                // NoticeQuery runs only when no RunResult was passed.
                NoticeQuery();
            }


            // The wait happens before topmost is cleared and the update check starts; the URL
            // falls back to a built-in address when the config has none.
            await Task.Delay(600);
            UpdateManager.Instance.SetIsTopMost(false);
            UpdateManager.Instance.UpdateCheck(MainVM.AppConfig.UpdateServerUrl ?? "https://www.meter-vendor.example:5120/appUpdate", "UpdateInfo.xml", null, null, null, true);
            // The expiry check runs only when IsIntact is false.
            if (!MainVM.AppConfig.IsIntact)
            {
                _ = MainVM.AppConfig.ConfigFileValidDayCount;

                // The check also needs a recorded server update time. Remaining time under one
                // second, including an already past date, counts as expired. For example, an
                // expiration at 10:00 and a current time of 10:00:00.5 give 0.5 s, which is below
                // 1 s, so the app shuts down.
                if (MainVM.AppConfig.ServerUpdateTime > DateTime.MinValue && (MainVM.AppConfig.ConfigFileExpirationDate - DateTime.Now) < TimeSpan.FromSeconds(1))
                {
                    // The shutdown flag is set before the message is shown, and the return ends
                    // the load once AppShutdown is requested.
                    MainVM.IsAppToShutdown = true;

                    var msg = $"  {Res.common_ExpirationDate}\r\n"
                            + $"{Res.common_ExitApplication}";

                    LogUtil.AddLog(msg, LogType.ERROR);
                    DialogManager.DisplayMessage(Overlay, msg);
                    App.Current.AppShutdown(ExitCode.Expiration);
                    return;
                }
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The messaging service is assigned after the base setup runs.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // This object is disposed before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
            base.Dispose(disposing);
        }
        #endregion


        #region [.NotificationCenter.]
        private void NoticeQuery(ServerCode serverCode = ServerCode.ALL)
        {
        }
        #endregion
    }
}
