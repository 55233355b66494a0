/*
 * View model for entering a rejection reason. The constructor configures the inherited text-input
 * child model (ContentsVM) with a label and a 5 to 200 character range. On Ok, it copies the
 * entered text into its own bindable Contents property before the base confirm logic runs. Manual
 * requests open the web manual through the overlay, and the lifecycle methods mostly defer to the
 * base class.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using FenteTro;
using System.Threading.Tasks;

namespace NorveVio
{
    public class RegisterRejectReasonViewModel : CommonTextContentsInputViewModel
    {
        /// <summary>
        /// Starts empty so Contents reads as non-null before Ok copies anything in.
        /// </summary>
        private string _contents = "";
        /// <summary>
        /// The main view model and user info are read from the ViewModelMain singleton, so its
        /// AppConfig must be set before this is built.
        /// </summary>
        public RegisterRejectReasonViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "거절사유등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            ContentsVM.ContentsLabel = Res.common_RejectReason;
            // The limits live on ContentsVM; this class never checks the length itself.
            ContentsVM.ContentsMaxLength = 200;
            ContentsVM.ContentsMinLength = 5;
        }

        #region 독립속성
        /// <summary>
        /// 메인뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        ///  화면 접속자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        public string Contents
        {
            get { return _contents; }
            set { SetProperty(ref _contents, value); }
        }

        #endregion 독립속성
        #region View 인터페이스

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // After base handling, requests the MANUAL_WEB menu with ManualLinkUrl as its load
            // parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl, caller: nameof(OnManualView));
        }

        public override void Ok(object obj)
        {
            // Copied before base.Ok, so Contents already holds the entered text while the base
            // confirm logic runs.
            Contents = ContentsVM.Contents;
            base.Ok(obj);
        }
        #endregion View 인터페이스

        public override void InitiaizeVM(string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging(string caller = "")
        {
            base.InitMessaging(caller);
            // Set after the base call, so the shared MessagingManager instance overrides any
            // service the base assigned.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
        }
    }
}
