/*
 * Backs a dialog that shows an example picture for a company, found by company name among the
 * application's packed image resources. Choosing a company sets off a chain: setting
 * TargetCompanyInfo copies its CompanyName into TargetCompanyName, whose setter builds a pack URI,
 * records it in OriginFilePath and loads PhotoExample from it, while a blank name clears both.
 * LoadAsync starts this chain from its parameter, which can be either a company info object or a
 * bare name. A parameter of any other type is reported as an error alert on the dialog's overlay.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace NorveVio
{
    public class PhotoExampleByWiringAndResetViewModel : DialogViewModel
    {
        #region Fields

        /// <summary>
        /// Backing store for TargetCompanyInfo; its setter keeps TargetCompanyName in step with it.
        /// </summary>
        private ProjectCompanyInfoDtoViewModel _targetCompanyInfo = null;
        private string _targetCompanyName = null;
        #endregion

        #region duplicated field

        private BitmapImage _photoExample = null;
        #endregion

        #region Commands



        #endregion

        #region Properties
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 대상 업체 정보
        /// </summary>
        public ProjectCompanyInfoDtoViewModel TargetCompanyInfo
        {
            get
            { return _targetCompanyInfo; }
            set
            {
                // The derived name is recomputed only when SetProperty reports a change, so
                // assigning the same instance again does not reload the image.
                if (SetProperty(ref _targetCompanyInfo, value))
                {
                    if (_targetCompanyInfo != null)
                    {
                        TargetCompanyName = _targetCompanyInfo.CompanyName;
                    }
                    else
                    {
                        // A null company clears the name, and clearing the name also clears the
                        // path and the image.
                        TargetCompanyName = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// 대상 업체명
        /// </summary>
        public string TargetCompanyName
        {
            get
            { return _targetCompanyName; }
            set
            { 
                if (SetProperty(ref _targetCompanyName, value))
                {
                    // Empty and whitespace-only names count as no company, so no resource lookup
                    // is attempted.
                    if (string.IsNullOrWhiteSpace(_targetCompanyName))
                    {
                        OriginFilePath = null;
                        PhotoExample = null;
                    }
                    else
                    {
                        // The company name becomes a single folder segment between fixed folder
                        // and file names. Each company therefore needs its own subfolder holding
                        // the same-named image.
                        var url = $"pack://application:,,,/Assets/Images/결선리셋방법예시/{_targetCompanyName}/결선리셋방법예시.png";
                        OriginFilePath = url;
                        PhotoExample = new BitmapImage(new Uri(url));
                    }
                }
            }
        }

        /// <summary>
        /// Resource address of the example photo shown (what RequestMenu(파일다운로드) saves).
        /// </summary>
        public string OriginFilePath { get; private set; }

        /// <summary>
        /// 결선/리셋방법 예시 이미지
        /// </summary>
        public BitmapImage PhotoExample
        {
            get { return _photoExample; }
            set { SetProperty(ref _photoExample, value); }
        }
        #endregion

        #region Constructors

        public PhotoExampleByWiringAndResetViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // The constructor reads from the ViewModelMain.Instance singleton rather than from the
            // parent argument. It dereferences AppConfig, so the singleton and its config must
            // already exist before this view model is created.
            WhoAmI = "결선/리셋방법예시 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "결선/리셋방법 예시";
        }
        #endregion

        #region Methods

        public override async void Ok(object obj)
        {
            // Ok and Cancel just delegate to the base class and add no extra checks or logging.
            base.Ok(obj);
        }
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }


        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 먼저(동기) 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void Init([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
        }

        /// <summary>
        /// 코드기반의 비동기 초기화
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            try
            {
                // A company info object is checked first. A string sets the name directly and
                // leaves TargetCompanyInfo null.
                if (loadParam is ProjectCompanyInfoDtoViewModel tci)
                {
                    TargetCompanyInfo = tci;
                }
                else if (loadParam is string iCompanyName)
                {
                    TargetCompanyName = iCompanyName;
                }
                else
                {
                    // A null parameter also ends up here, because type patterns never match null;
                    // the message then ends after the colon with nothing following it.
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // LogStr is an inherited member, so any non-blank text in it at this point, not
                // only the mismatch message, is logged as an error and shown as an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown by the setter chain while building the URI or loading the
                // image is caught and logged here, and the dialog stays open.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 화면 리로드 수행
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // This runs after the base setup, so the MessagingManager singleton replaces any
            // messaging service the base class assigned.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion
    }
}
