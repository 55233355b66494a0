using LanvoRix;
using FensaTia;
using DorleZo;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace NorveVio
{
    /// <summary>
    /// 웹페이지  공용
    /// </summary>
    public class WebPageViewModel : DialogViewModel
    {
        /// <summary>
        /// ViewModelMain.Instance and its AppConfig must already exist, because UserInfo is read
        /// from them here.
        /// </summary>
        public WebPageViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "웹페이지 공용 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "웹페이지 기본(공용)";
        }

        #region 메인 ViewModels
        /// <summary>
        /// 메인 뷰 모델
        /// </summary>
        public ViewModelMain MainVM { get; set; } = null;
        #endregion 메인 ViewModels



        #region 공통 변수
        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo? UserInfo { get; set; } = null;


        /// <summary>
        /// 웹의 경로
        /// </summary>
        private string _webUrlPath;
        /// <summary>
        /// 웹의 경로를 가져오거나 설정합니다.
        /// </summary>
        public string WebUrlPath
        {
            get { return _webUrlPath; }
            set
            {
                // Nothing happens when the value is unchanged, null or whitespace, and WebUrl
                // keeps its previous address.
                if (SetProperty(ref _webUrlPath, value) && !string.IsNullOrWhiteSpace(_webUrlPath))
                {
                    if (Uri.TryCreate(_webUrlPath, UriKind.Absolute, out Uri webUri))
                    {
                        WebUrl = webUri;
                        return; // 프로토콜 포함된 URL 처리 후 종료
                    }

                    // 검색어로 추정되는 경우 Google 검색 URL로 변환
                    if (!_webUrlPath.IsValidURL() || !_webUrlPath.Contains("."))
                    {
                        string googleSearchUrl = $"https://www.google.com/search?q={Uri.EscapeDataString(_webUrlPath)}";
                        WebUrl = new Uri(googleSearchUrl);
                    }
                    else
                    {
                        // 도메인으로 보이는 경우 https:// 추가 후 URL 생성 시도
                        if (Uri.TryCreate($"https://{_webUrlPath}", UriKind.Absolute, out Uri tempUri))
                        {
                            WebUrl = tempUri;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 웹페이지의 경로를 가져오거나 설정합니다.
        /// </summary>
        private Uri _webUrl;
        public Uri WebUrl
        {
            get { return _webUrl; }
            set
            {
                _ = SetProperty(ref _webUrl, value);
            }
        }

        #endregion 공통 변수



        #region 주요 이벤트 핸들

        /// <summary>
        /// 확인버튼 처리
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            base.Ok(obj);
        }


        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            //@
            base.InitiaizeVM(caller);
        }

        //@ ▼ Loaded 또는 ActivatedAsync 에서 처리
        public override void Init([CallerMemberName] string caller = "")
        {
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                // A string parameter becomes the address. Any other parameter, including null,
                // falls back to the fixed default address.
                if (loadParam is string param1)
                {
                    WebUrlPath = param1;
                }
                else
                {
                    WebUrlPath = "http://www.naver.com";
                }

                // A non-empty LogStr after loading is logged as an error and shown to the user.
                // Exceptions from any step are logged and not rethrown.
                if(string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        //@ ▲ Loaded 또는 ActivatedAsync 에서 처리




        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // When no parameter is given, the stored LoadParam is used for the reload.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // After base setup, MessagingService is replaced with the MessagingManager singleton.
            base.InitMessaging(caller);

            //@ Dummy 서비스모드 (실제로 작동되지 않는 서비스로 대체해놓음)
            MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// This view model is disposed before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        #endregion 주요 이벤트 핸들


        #region 메모리 해제
        protected override void Dispose(bool disposing)
        {
            // The user info and main view model references are cleared only on the first disposing
            // call, and base.Dispose runs every time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    //@ ▼ 관리리소스(IDisposable 확장)
                    UserInfo = null;

                    MainVM = null;
                    //@ ▲ 관리리소스(IDisposable 확장)
                }
            }

            base.Dispose(disposing);
        }
        #endregion 메모리 해제
    }
}
