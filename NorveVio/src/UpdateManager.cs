/*
 * Configures the AutoUpdater.NET library from the main view model and starts update checks against
 * a URL built from a server address, an app name and an info file name. A single lazily created
 * instance reads the app name, installed version and download and extract folders from
 * ViewModelMain. UpdateCheck must run first: it stores the settings and the info URL in shared
 * properties, registers OnCheckForUpdateEvent and starts a check, while UpdateCheckOnRunning later
 * restarts the library with the stored URL. Check results arrive in OnCheckForUpdateEvent, which
 * logs them, blinks a notification and shows a message box or the update info dialog. Both check
 * methods record LastUpdateCheckTime even when the check fails.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using System.Diagnostics;
using System.Windows;
using static AutoUpdaterDotNET.AutoUpdater;

namespace NorveVio
{
    /// <summary>
    /// AutoUpdater.NET 기반의 프로그램 업데이트 메니저입니다.
    /// 싱글톤 패턴을 사용합니다.
    /// </summary>
    public class UpdateManager
    {
        #region 싱글턴 패턴
        /// <summary>
        /// Main view model captured once in the constructor; it supplies the app name, software
        /// version, update folders and the notification blink.
        /// </summary>
        private ViewModelMain MainVM { get; set; }
        /// <summary>
        /// Lazy defers construction until Instance is first read, so ViewModelMain.Instance must be
        /// usable by then; the default Lazy mode builds the instance only once even under
        /// concurrent access.
        /// </summary>
        private static readonly Lazy<UpdateManager> _instance = new(() => new UpdateManager());

        /// <summary>
        /// 현 싱글톤 인스턴스를 반환합니다.
        /// </summary>
        public static UpdateManager Instance
        {
            get
            {
                return _instance.Value;
            }

        }

        private UpdateManager()
        {
            MainVM = ViewModelMain.Instance;
            // Default app name, which a non-blank appName argument to UpdateCheck replaces.
            AppName = MainVM.AppName;
        }
        #endregion

        #region 속성
        /// <summary>
        /// 업데이트 확인 주기입니다(minute 단위).
        /// </summary>
        public int UpdateCheckPeriod { get; set; } = 60;

        /// <summary>
        /// 부모 윈도우 핸들입니다.
        /// </summary>
        public IntPtr ParentWndHandle { get; set; } = IntPtr.Zero;

        /// <summary>
        /// 업데이트 확인 URL입니다.
        /// </summary>
        public string? UpdateInfoUrl { get; set; }

        /// <summary>
        /// 검사하고자 하는 앱의 이름입니다.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 검사하고자 하는 앱의 서버 베이스 주소입니다.
        /// </summary>
        public string UpdateServerBaseAddress { get; set; }

        /// <summary>
        /// 최신 검사 정보 파일입니다.
        /// </summary>
        public string UpdateInfoFileName { get; set; }

        /// <summary>
        /// 최근 업데이트 확인 시간입니다.
        /// </summary>
        public DateTime LastUpdateCheckTime { get; set; }
        #endregion

        /// <summary>
        /// 항상 위에 표시되게 할지 설정합니다.
        /// </summary>
        /// <param name="isTopMost"></param>
        public void SetIsTopMost(bool isTopMost)
        {
            // AutoUpdater settings are static, so this affects every later check started by either
            // check method.
            AutoUpdater.TopMost = isTopMost;
        }

        private static Window? OwnerWindow
        {
            get
            {
                // Prefers the currently active WPF window and falls back to the main window; the
                // result is null when there is no Application or no window.
                return System.Windows.Application.Current?
                    .Windows
                    .OfType<Window>()
                    .FirstOrDefault(w => w.IsActive)
                    ?? System.Windows.Application.Current?.MainWindow; // 백업
            }
        }

        /// <summary>
        /// 업데이트 확인을 동기 실행합니다.
        /// 이 명령은 PROC 수행시 1회 실행합니다.
        /// </summary>
        /// <param name="updateServerBaseAddress"></param>
        /// <param name="updateInfoFileName"></param>
        /// <param name="appName"></param>
        /// <param name="id"></param>
        /// <param name="password"></param>
        /// <param name="asSyncJob"></param>
        public void UpdateCheck(string updateServerBaseAddress = "https://updates.example:5120/appUpdate",
                string updateInfoFileName = "UpdateInfo.xml", string? appName = null,
                string? id = null, string? password = null, bool asSyncJob = true
            )
        {
            try
            {
                // Stored before validation, so these values change even if the method returns
                // early for a blank AppName.
                UpdateServerBaseAddress = updateServerBaseAddress;
                UpdateInfoFileName = updateInfoFileName;
                if(string.IsNullOrWhiteSpace(appName) == false)
                {
                    AppName = appName;
                }

                // Without an app name the URL would lack its middle path segment, so the check
                // stops here and UpdateInfoUrl keeps any earlier value.
                if (string.IsNullOrWhiteSpace(AppName))
                {
                    LogUtil.AddLog("AppName is NULL! Exit!", LogType.ERROR, LogSrcType.CLIENT);
                    return;
                }

                // For example, base "B", app "App" and file "UpdateInfo.xml" give
                // "B/App/UpdateInfo.xml".
                UpdateInfoUrl = $"{this.UpdateServerBaseAddress}/{this.AppName}/{this.UpdateInfoFileName}";

                // The fifth tuple element is ignored; Version throws if any part is negative,
                // which the catch below logs.
                var (major, minor, build, revision, _) = MainVM.SwVer;
                AutoUpdater.InstalledVersion = new Version(major, minor, build, revision);
                AutoUpdater.HttpUserAgent = "QuarelixAutoUpdateAgent";
                AutoUpdater.ClearAppDirectory = true;     // setup.bat 파일이 Delete되는 이슈가 있음.
                AutoUpdater.DownloadPath = MainVM.UpdateDownloadFolderPath;
                AutoUpdater.InstallationPath = MainVM.UpdateExtractFolderPath;
                AutoUpdater.ExecutablePath = "setup.bat";
                AutoUpdater.RunUpdateAsAdmin = true;
                // The settings file path uses the current working directory at call time, so it
                // moves if the process changes directories.
                AutoUpdater.PersistenceProvider = new AutoUpdaterDotNET.JsonFilePersistenceProvider(System.IO.Path.Combine(Environment.CurrentDirectory, "autoUpdateSettings.json"));
                // With true, the library runs the check on the calling thread instead of in the
                // background, so the finally block runs after the check has been made.
                AutoUpdater.Synchronous = asSyncJob;
                AutoUpdater.AppTitle = "[관망천하(원격).v1]";
                AutoUpdater.ReportErrors = true;

                // Removing before adding keeps exactly one subscription when UpdateCheck is called
                // repeatedly; otherwise each call would add another handler and every result would
                // be shown several times.
                AutoUpdater.CheckForUpdateEvent -= OnCheckForUpdateEvent;
                AutoUpdater.CheckForUpdateEvent += OnCheckForUpdateEvent;

                // The ticks query value differs on every call, so intermediate caches cannot
                // return an older copy of the info file.
                AutoUpdater.Start($"{UpdateInfoUrl}?nochache={DateTime.Now.Ticks}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
            }
            finally
            {
                // Runs after the early return for a blank AppName too, so the time is updated even
                // when no check started.
                LastUpdateCheckTime = DateTime.Now;
            }

        }

        /// <summary>
        /// 업데이트 확인을 동기 실행합니다.
        /// 이 명령은 PROC 수행 도중 주기적으로 실행합니다.
        /// </summary>
        public void UpdateCheckOnRunning()
        {
            // Captured before Start, so the recorded time marks the beginning of this attempt
            // rather than its end.
            DateTime now = DateTime.Now;
            try
            {
                // UpdateInfoUrl is set only by UpdateCheck; before that call this method just logs
                // a warning and updates the time. All other library settings are reused from the
                // last UpdateCheck.
                if (string.IsNullOrWhiteSpace(UpdateInfoUrl) == false)
                {
                    // A check is started only while a main window exists; otherwise it is skipped
                    // with a warning.
                    if (System.Windows.Application.Current?.MainWindow != null)
                    {
                        AutoUpdater.Start($"{UpdateInfoUrl}?nochache={DateTime.Now.Ticks}");
                    }
                    else
                    {
                        LogUtil.AddLog("Application.Current.MainWindow is NULL", LogType.WARN, LogSrcType.CLIENT);
                    }
                }
                else
                {
                    LogUtil.AddLog("UpdateInfoUrl is NULL", LogType.WARN, LogSrcType.CLIENT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
            }
            finally
            {
                LastUpdateCheckTime = now;
            }

        }



        /// <summary>
        /// Receives each check result; the branches run in order: no response, response with error,
        /// update available, already up to date.
        /// </summary>
        public void OnCheckForUpdateEvent(UpdateInfoEventArgs args)
        {
            string? errMsg = null;
            // Resolved once so both error branches parent their message box to the same window, or
            // show an ownerless box when none is found.
            Window? owner = OwnerWindow;

            // 1) 아예 응답이 없을 때 (예: 서버 미연결, 타임아웃, 404 등)
            if (args == null)
            {
                // The blink happens in the three notable outcomes but not when the installed
                // version is already current.
                MainVM.BlinkNoti(10);
                errMsg = "업데이트 확인 실패: 업데이트 서버에 연결하는 중 오류가 발생했습니다. 네트워크 연결을 확인하세요.";
                LogUtil.AddLog(errMsg, LogType.ERROR, LogSrcType.CLIENT);

                // ex) 서버 연결 에러
                if(owner != null)
                {
                    System.Windows.MessageBox.Show(owner, errMsg,
                        "업데이트 확인 실패", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    System.Windows.MessageBox.Show(errMsg,
                        "업데이트 확인 실패", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                return;
            }

            // 2) args는 있는데 에러가 포함돼 있을 때(서버가 붙어 답은 했지만 내부적으로 에러)
            if (args.Error != null)
            {
                MainVM.BlinkNoti(10);
                errMsg = "업데이트 오류: " + args.Error.Message;
                LogUtil.AddLog(errMsg, LogType.ERROR, LogSrcType.CLIENT);

                if (owner != null)
                {
                    System.Windows.MessageBox.Show(owner, errMsg,
                        "업데이트 오류", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    System.Windows.MessageBox.Show(errMsg,
                        "업데이트 오류", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                return;
            }

            // 3) 정상 응답 - 새 버전이 있을 때
            if (args.IsUpdateAvailable)
            {
                MainVM.BlinkNoti(10);
                LogUtil.AddLog($"새 버전 발견: {args.CurrentVersion}", LogType.WARN, LogSrcType.CLIENT);

                // 변경사항 기타 정보 표시
                UpdateInfoViewModel uvm = new UpdateInfoViewModel(args, null)
                {
                    ChangeLogURL = args.ChangelogURL,
                    IsOkButtonVisible = false
                };
                // Owned by the main window rather than by the resolved owner; ShowDialog blocks
                // until the user closes it.
                UpdateInfoDialog dlg = new UpdateInfoDialog()
                {
                    DataContext = uvm,
                    Owner = System.Windows.Application.Current.MainWindow
                };

                dlg.ShowDialog();
            }
            else
            {
                // 3-2) 최신 버전일 때 (UpdateInfoEventArgs 가 null이 아니지만 업데이트 없음)
                LogUtil.AddLog($"현재 최신 버전입니다.", LogType.INFO, LogSrcType.CLIENT);
            }

        }

        /// <summary>
        /// Alternative handler that prompts in English text and downloads the update itself.
        /// </summary>
        public async void AutoUpdater_CheckForUpdateEvent(UpdateInfoEventArgs args)
        {
            LogUtil.AddLog("AutoUpdater Event Handler", LogType.INFO, LogSrcType.CLIENT);
            // Returns before any message when no update is available.
            if (args.IsUpdateAvailable == false)
            {
                return;
            }

            if (args.Error == null)
            {
                MessageBoxResult dialogResult;
                // A mandatory update shows the info dialog and then an OK-only box, so the user
                // cannot decline; the check at 318 accepts OK and Yes alike.
                if (args.Mandatory.Value)
                {
                    string message =
                        $@"There is new version {args.CurrentVersion} available. 
You are using version {args.InstalledVersion}. 
Update required. 
Press Ok to begin updating the application.";

                    LogUtil.AddLog(message, LogType.INFO, LogSrcType.CLIENT);

                    // 변경사항 기타 정보 표시
                    UpdateInfoViewModel uvm = new UpdateInfoViewModel(args, null);
                    UpdateInfoDialog dlg = new UpdateInfoDialog()
                    {
                        DataContext = uvm,
                        Owner = System.Windows.Application.Current.MainWindow
                    };

                    dlg.ShowDialog();

                    dialogResult =
                        System.Windows.MessageBox.Show(message, "Update Available", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    string message =
                    $@"There is new version {args.CurrentVersion} available. 
You are using version {args.InstalledVersion}. 
Do you want to update the application now?";
                    LogUtil.AddLog(message, LogType.INFO, LogSrcType.CLIENT);

                    dialogResult =
                        System.Windows.MessageBox.Show(message, "Update Available", MessageBoxButton.YesNo, MessageBoxImage.Information);
                }

                if (dialogResult.Equals(MessageBoxResult.Yes) || dialogResult.Equals(MessageBoxResult.OK))
                {
                    try
                    {
                        LogUtil.AddLog($"Begin Update...", LogType.INFO, LogSrcType.CLIENT);

                        // The application shuts down only when DownloadUpdate returns true,
                        // letting the downloaded update run; on false it keeps running with no
                        // further message.
                        if (DownloadUpdate(args))
                        {
                            App.Current.Shutdown();
                        }
                    }
                    catch (Exception exception)
                    {
                        var exceptionMessage = exception.Message;
                        LogUtil.AddLog($"{exceptionMessage}", LogType.ERROR, LogSrcType.CLIENT);
                        System.Windows.MessageBox.Show(exceptionMessage, exception.GetType().ToString(),
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            else if (args.Error is System.Net.WebException)
            {
                // Network-level failures get a fixed connection message, while any other error
                // shows its own message with its type name as the caption.
                LogUtil.AddLog($"There is a problem reaching update server.Please check your internet connection and try again later.", LogType.ERROR, LogSrcType.CLIENT);
                System.Windows.MessageBox.Show(
                    @"There is a problem reaching update server.Please check your internet connection and try again later.",
                    @"Update Check Failed", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                string messageError = args.Error.Message;

                LogUtil.AddLog($"{messageError}", LogType.ERROR, LogSrcType.CLIENT);
                System.Windows.MessageBox.Show(messageError, args.Error.GetType().ToString(), MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }
    }
}
