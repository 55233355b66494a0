/*
 * Implements the view model behind the authentication dialog. It holds the code the user types,
 * copies it into the shared AppConfig on MainVM, and enables the authentication command only when
 * that code is not blank. Running the command calls MainVM.RunAuthenticate inside a progress
 * wrapper. On success it resets the failure counters, saves the config, switches the main window
 * to the one the overlay returns for the login menu, and closes itself. On failure it records the
 * time and count, builds a multi-line report, saves and displays it. The close command shuts the
 * application down after a confirmation, and the lifecycle overrides mostly forward to the base
 * class.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 인증윈도우 뷰모델 클래스
    /// </summary>
    public class AuthenticationViewModel : DialogViewModel, IEncrypt
    {
        #region 필드

        private int _authenticationRetryChanceCount = 5;
        /// <summary>
        /// Backs AuthenticationDisableTimeSpan and starts at 60; nothing in this class reads it.
        /// </summary>
        private int _authenticationDisableTimeSpan = 60;
        private DateTime _configFileExpirationDate;
        private DateTime _authenticationFailTime;
        private DateTime _authenticationLockReleaseTime;
        private TimeSpan _authenticationLockReleaseTimeSpan;
        /// <summary>
        /// Starts as an empty string, which CanAuthentication treats as blank, so the command is
        /// disabled until the user types a code.
        /// </summary>
        private string _authenticationCode = "";
        private string _authenticatioHardwareUniqueCode;
        private string _authenticationGuideMessage = Res.common_AuthenticationGuideMessage; // 최초 로딩시 'Builtin' 영역이 표시되는 이슈 방지로 초기화
        /// <summary>
        /// A one-element sequence holding the auth-code resource text, naming the word to highlight
        /// inside the guide message.
        /// </summary>
        private IEnumerable<string> _authenticationGuideMessageHighlightKeyword = Enumerable.Repeat(Res.common_AuthCode, 1);
        private bool _isAuthenticationSuccess;
        private string _authenticationResultMessage;
        private IEnumerable<string> _authenticationResultMessageHighlightKeyword;
        private ProductInfoViewModel _productInfo;
        private CustomerInfoViewModel _customerInfo;
        private ObservableCollection<CustomerInfoViewModel> _customerInfoList;
        private CustomerSupportViewModel _customerSupportInfo;

        private bool _isBusy;

        private bool _isAuthenticationCodeFocused = false;


        /// <summary>
        /// Created on first read of AuthenticationCommand; until then the AuthenticationCode
        /// setter's null-conditional notify does nothing.
        /// </summary>
        private RelayCommand<object> _authenticationCommand;
        private RelayCommand<object> _closeCommand;
        #endregion

        #region 생성자

        /// <summary>
        /// 생성자 
        /// </summary>
        /// <param name="parent">부모 뷰모델</param>
        public AuthenticationViewModel(ViewModelBase parent = null) : base(parent)
        {
            // Takes the shared main view model instance, through which this class reaches
            // AppConfig, RunAuthenticate and AuthWnd.
            MainVM = ViewModelMain.Instance;

        }
        #endregion

        #region 속성
        #endregion

        /// <summary>
        /// 속성 ViewModelMain 인스턴스
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 속성 ConfigFileExpirationDate: 설정파일 만료 날짜
        /// </summary>
        public DateTime ConfigFileExpirationDate
        {
            get => _configFileExpirationDate;
            set
            {
                SetProperty(ref _configFileExpirationDate, value);

            }
        }

        /// <summary>
        /// 속성 AuthenticationRetryChanceCount 재시도 횟수만 사용 기준 : AuthenticationFailCount > AuthenticationRetryChanceCount 
        /// </summary>
        public int AuthenticationRetryChanceCount
        {
            get => _authenticationRetryChanceCount;
            set
            {
                SetProperty(ref _authenticationRetryChanceCount, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationDisableTimeSpan
        /// </summary>
        public int AuthenticationDisableTimeSpan
        {
            get => _authenticationDisableTimeSpan;
            set
            {
                SetProperty(ref _authenticationDisableTimeSpan, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationFailTime
        /// </summary>
        public DateTime AuthenticationFailTime
        {
            get => _authenticationFailTime;
            set
            {
                SetProperty(ref _authenticationFailTime, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationLockReleaseTime : 잠금 해제 가능 일시
        /// </summary>
        public DateTime AuthenticationLockReleaseTime
        {
            get => _authenticationLockReleaseTime;
            set
            {
                SetProperty(ref _authenticationLockReleaseTime, value);

            }
        }

        /// <summary>
        /// 속성 AuthenticationLockReleaseTimeSpan
        /// </summary>
        public TimeSpan AuthenticationLockReleaseTimeSpan
        {
            get => _authenticationLockReleaseTimeSpan;
            set
            {
                SetProperty(ref _authenticationLockReleaseTimeSpan, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationCode
        /// </summary>
        public string AuthenticationCode
        {
            get => _authenticationCode;
            set
            {
                SetProperty(ref _authenticationCode, value);

                // Every assignment is mirrored into AppConfig.AuthenticationCode, so the config
                // saved after an attempt holds the typed code; this copy and the notify below run
                // even when SetProperty finds the value unchanged.
                this.MainVM.AppConfig.AuthenticationCode = _authenticationCode; // 설정 속성에 바인딩
                // Makes bound controls re-query CanAuthentication, so the command turns on or off
                // as the text becomes blank or not.
                _authenticationCommand?.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// 속성 AuthenticatioHardwareUniqueCode
        /// </summary>
        public string AuthenticatioHardwareUniqueCode
        {
            get => _authenticatioHardwareUniqueCode;
            set
            {
                SetProperty(ref _authenticatioHardwareUniqueCode, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationGuideMessage
        /// </summary>
        public string AuthenticationGuideMessage
        {
            get => _authenticationGuideMessage;
            set
            {
                SetProperty(ref _authenticationGuideMessage, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationGuideMessageHighlightKeyword
        /// </summary>
        public IEnumerable<string> AuthenticationGuideMessageHighlightKeyword
        {
            get => _authenticationGuideMessageHighlightKeyword;
            set
            {
                SetProperty(ref _authenticationGuideMessageHighlightKeyword, value);
            }
        }

        /// <summary>
        /// 속성 IsAuthenticationSuccess
        /// </summary>
        public bool IsAuthenticationSuccess
        {
            get => _isAuthenticationSuccess;
            set
            {
                SetProperty(ref _isAuthenticationSuccess, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationResultMessage
        /// </summary>
        public string AuthenticationResultMessage
        {
            get => _authenticationResultMessage;
            set
            {
                SetProperty(ref _authenticationResultMessage, value);
            }
        }

        /// <summary>
        /// 속성 AuthenticationResultMessageHighlightKeyword
        /// </summary>
        public IEnumerable<string> AuthenticationResultMessageHighlightKeyword
        {
            get => _authenticationResultMessageHighlightKeyword;
            set
            {
                SetProperty(ref _authenticationResultMessageHighlightKeyword, value);
            }
        }

        /// <summary>
        /// 속성 ProductInfo
        /// </summary>
        public ProductInfoViewModel ProductInfo
        {
            get => _productInfo;
            set
            {
                SetProperty(ref _productInfo, value);
            }
        }

        /// <summary>
        /// 속성 CustomerInfo
        /// </summary>
        public CustomerInfoViewModel CustomerInfo
        {
            get => _customerInfo;
            set
            {
                SetProperty(ref _customerInfo, value);
            }
        }

        /// <summary>
        /// 속성 CustomerInfoList
        /// </summary>
        public ObservableCollection<CustomerInfoViewModel> CustomerInfoList
        {
            get => _customerInfoList;
            set
            {
                SetProperty(ref _customerInfoList, value);
            }
        }

        /// <summary>
        /// 속성 CustomerSupportInfo
        /// </summary>
        public CustomerSupportViewModel CustomerSupportInfo
        {
            get => _customerSupportInfo;
            set
            {

                SetProperty(ref _customerSupportInfo, value);

            }
        }

        /// <summary>
        /// 속성 IsBusy
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                SetProperty(ref _isBusy, value);
            }
        }

        /// <summary>
        /// Set to true by InitiaizeVM when the code is blank at initialization; nothing here sets
        /// it back to false.
        /// </summary>
        public bool IsAuthenticationCodeFocused
        {
            get => _isAuthenticationCodeFocused;
            set
            {
                SetProperty(ref _isAuthenticationCodeFocused, value);
            }
        }




        /// <summary>
        /// 명령 AuthenticationCommand
        /// </summary>
        public System.Windows.Input.ICommand AuthenticationCommand => _authenticationCommand ?? (_authenticationCommand = new RelayCommand<object>(OnAuthentication, CanAuthentication));
        /// <summary>
        /// Returns false for a null, empty or whitespace-only code and true otherwise; the argument
        /// is ignored and the code is not trimmed, so "   " gives false while " A1 " gives true.
        /// </summary>
        private bool CanAuthentication(object obj)
        {
            if (string.IsNullOrWhiteSpace(AuthenticationCode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Being async void, this handler has no caller to receive exceptions, so the whole body
        /// sits in the try below; it repeats the CanAuthentication check because Execute can be
        /// invoked without consulting CanExecute first.
        /// </summary>
        private async void OnAuthentication(object obj)
        {
            try
            {
                if (!CanAuthentication(obj))
                {
                    return;
                }

                LogUtil.AddLog("Authentication Start..");
                // IsBusy is cleared again on every path after this point: the success branch, the
                // failure branch and the catch block.
                IsBusy = true;

                // Declared outside the lambda so the result captured inside
                // RunActionInProgressAsync can be read after it completes.
                RunResult runResult = null;
                await RunActionInProgressAsync(async (progress) => {

                    // In debug builds, asserts that the lambda runs on a foreground thread; the
                    // log line records the thread id and background flag in every build.
                    Debug.Assert(!Thread.CurrentThread.IsBackground);
                    LogUtil.AddLog(" (" + $"ThreadId: { Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground}" + ")", logType: LogType.INFO);

                    // Reports the begin text, waits a fixed 400 ms, runs the authentication, then
                    // reports the end text; the null-coalescing turns a missing resource into an
                    // empty report.
                    progress?.Report(Res.common_Begin ?? "");
                    await Task.Delay(400);

                    runResult = await MainVM.RunAuthenticate();
                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery, true, false, false, true);

                // The chained assignment sets IsAuthenticationSuccess and the config's completion
                // flag from the same result; the customer list and selection are cleared before
                // branching, whatever the outcome.
                this.MainVM.AppConfig.IsAuthenticationCompleted = IsAuthenticationSuccess = runResult.IsSuccess;
                this.MainVM.AppConfig.CustomerInfoList = Enumerable.Empty<CustomerInfoViewModel>();
                this.MainVM.AppConfig.SelectedCustomerInfo = null;

                if (runResult.IsSuccess)
                {
                    this.MainVM.AppConfig.AuthenticationFailCount = 0;
                    // Resets the failure time to DateTime.UnixEpoch (1970-01-01, Kind Utc)
                    // together with a zero count, so the lock logic starts fresh.
                    this.MainVM.AppConfig.AuthenticationFailTime = DateTime.UnixEpoch; // 성공시 반드시 0으로

                    // Saving before the window switch means the reset counters are already
                    // persisted if any later step throws into the catch.
                    App.Current.AppSaveConfig();

                    IsBusy = false;

                    LogUtil.AddLog("AuthenticationWindow Closing... LoginWindow Calling....");
                    // If AuthWnd exists it becomes MainWindow first; MainWindow is then replaced
                    // by the window the overlay returns for the login menu, and only after that
                    // does this dialog request its close.
                    var authWnd = MainVM.AuthWnd;
                    if (authWnd != null)
                    {
                        Application.Current.MainWindow = authWnd;
                    }

                    Application.Current.MainWindow = await Overlay.RequestMenu(MenuType.LOGIN);
                    this.OnCloseRequested(); // 인증창 닫기

                }
                else
                {
                    // The failure time is local time, and the count grows by one per failed
                    // attempt; for example 5 becomes 6, which IsAuthenticationLocked treats as
                    // over a limit of 5.
                    this.MainVM.AppConfig.AuthenticationFailTime = DateTime.Now;

                    this.MainVM.AppConfig.AuthenticationFailCount += 1;


                    // Builds the report in order: the failure text, a "- reason" line only if a
                    // reason is present, a result-code line with its display form, and a separator
                    // plus error log only if a log is present.
                    LogStr = Res.common_AuthenticationFailed ?? "";
                    if (string.IsNullOrWhiteSpace(runResult.Reason) == false)
                    {
                        LogStr += "\r\n- " + runResult.Reason;
                    }
                    LogStr += $"\r\n- {runResult.ResultCode}({runResult.ResultErrorCodeDisplay})";
                    if (string.IsNullOrWhiteSpace(runResult.ErrorLog) == false)
                    {
                        LogStr += "\r\n-----------------------";
                        LogStr += "\r\n- " + runResult.ErrorLog;
                    }

                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);

                    // The same text is kept as the result message, written to the saved config
                    // step's log, and shown in a dialog on the overlay after IsBusy is cleared.
                    AuthenticationResultMessage = LogStr;
                    App.Current.AppSaveConfig();

                    IsBusy = false;

                    DialogManager.DisplayMessage(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                // Reports the exception type, message and stack trace; this path neither saves the
                // config nor changes the failure counters.
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                DialogManager.DisplayMessage(Overlay, LogStr);
            }

            return;
        }





        /// <summary>
        /// 명령 CloseCommand
        /// </summary>
        public System.Windows.Input.ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand<object>(OnClose));

        /// <summary>
        /// Asks for confirmation on the overlay, writes the result to the console, and calls
        /// Application.Current.Shutdown only when the answer is YES.
        /// </summary>
        private void OnClose(object obj)
        {
            try
            {
                LogUtil.AddLog("Shutdown Try...");
                // Shutdown happens only on an explicit Yes. Any other dialog result leaves the
                // application running.
                var msgResult = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2, null, false, false, false, MessageBoxIconType.INFO);

                Console.WriteLine($"확인메시지 결과={msgResult}");
                if (msgResult is DialogReturnType.YES)
                {
                    LogUtil.AddLog("AppShutdown", logType: LogType.INFO);
                    Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged; nothing is shown to the user and the
                // application keeps running.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }



        /// <summary>
        /// 평문을 암호문으로 변환
        /// </summary>
        /// <param name="plainText">평문</param>
        /// <returns>암호문</returns>
        public string Encrypt(string plainText)
        {
            // Part of the IEncrypt implementation; passes the text straight to Util.EncryptString
            // and returns its result.
            return Util.EncryptString(plainText);
        }

        /// <summary>
        /// 암호문을 평문으로 변환
        /// </summary>
        /// <param name="cipherText">암호문</param>
        /// <returns>평문</returns>
        public string Decrypt(string cipherText)
        {
            // The counterpart of Encrypt; passes the text straight to Util.DecryptString and
            // returns its result.
            return Util.DecryptString(cipherText);
        }



        #region 뷰모델 동작 관련 메서드 (뷰모델에서 오버라이딩해서 사용함)

        #region 초기화 메서드 InitiaizeVM()
        /// <summary>
        /// 뷰모델 초기화 메서드 : 뷰모델 인스턴스가 생성되고 뷰와 바인딩 직후에 한번 호출해 줌
        /// <para>패킹화된 싱글톤 리소스파일 내부에 저장된 뷰모델 XAML 내에서 DataContext로 바인딩 된 경우에 최초 1회 호출됨</para>
        /// <para>(예, <local:LoginViewModel/> )</para>
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Runs base initialization first, then requests focus for the code input only when no
            // code is present yet.
            base.InitiaizeVM(caller);

            if (string.IsNullOrWhiteSpace(AuthenticationCode))
            {
                IsAuthenticationCodeFocused = true;
            }

        }
        #endregion

        #region 전달 파라미터로 부터 로딩 메서드 LoadAsync()
        /// <summary>
        /// 전달 파라미터로 부터 로딩 메서드
        /// </summary>
        /// <param name="loadParam">로딩 항목</param>
        /// <param name="caller">호출자</param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Runs the base loading with the given parameter and caller; nothing else here acts on
            // the parameter.
            await base.LoadAsync(loadParam, caller);

            var loadParamType = loadParam?.GetType();

        }
        #endregion

        #region 다시 로딩 메서드 ReLoadAsync

        /// <summary>
        /// 다시 로딩 메서드
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region 메시징 초기화 메서드 InitMessaging
        /// <summary>
        /// 메시지 서비스 준비 설정 / 내부 상태 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // Runs base setup first; the statement that follows then sets the messaging service to
            // the shared MessagingManager instance, so that instance is what remains after this
            // call.
            base.InitMessaging(caller);

            // WPF용 IMessagingService 인터페이스 구현 메시지 전송서비스 사용
            base.MessagingService = MessagingManager.Instance;
        }
        #endregion

        #region 소멸 시 동작 메서드 Destroyed
        /// <summary>
        /// 뷰모델 소멸 시 동작 메서드
        /// 하위 뷰가 소멸될 때 마지막에 호출됨
        /// </summary>
        public override void Destroyed()
        {
            // Only forwards to the base class; this class has nothing of its own to release.
            base.Destroyed();

        }
        #endregion

        #endregion
        /// <summary>
        /// Reports a lock only when UseAuthenticationDisableLock is on and the config's fail count
        /// is strictly greater than its retry limit. With a limit of 5, a count of 5 is not locked
        /// and a count of 6 is. When locked it builds the message, logs it, stores it as the result
        /// message, and returns true.
        /// </summary>
        private bool IsAuthenticationLocked()
        {

            if (this.MainVM.AppConfig.UseAuthenticationDisableLock)
            {
                if (this.MainVM.AppConfig.AuthenticationFailCount > this.MainVM.AppConfig.AuthenticationRetryChanceCount)
                {

                    // Remaining time is the release time minus now; for a release at 14:30 checked
                    // at 13:10 this is 1:20, and the message below then reads "1 hours 20 minutes"
                    // using the span's Hours and Minutes parts.
                    AuthenticationLockReleaseTimeSpan = this.MainVM.AppConfig.AuthenticationLockReleaseTime - DateTime.Now;
                    LogStr = Res.common_CanNotUseAuthentication + "\r\n" + "- " + Res.common_ExceedsRetryChanceCount + "(" + Res.common_LockOnUI + ")" +
                         "\r\n" + "- " + Res.common_ReleaseLockOnUI + " at " + this.MainVM.AppConfig.AuthenticationLockReleaseTime.ToString("yyyy년MM월dd일HH시mm분")
                         + " \r\n" + "- " + $"{AuthenticationLockReleaseTimeSpan.Hours} {Res.common_Hours} {AuthenticationLockReleaseTimeSpan.Minutes} {Res.common_Minute} {Res.common_After}{Res.common_CanRetry}";
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                    AuthenticationResultMessage = LogStr;
                    return true;
                }
            }

            return false;
        }

    }
}
