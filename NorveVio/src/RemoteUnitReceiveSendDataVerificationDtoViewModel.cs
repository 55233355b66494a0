namespace NorveVio
{
    /// ####################################################################################################
    /// <summary>
    /// 원격단말기 수신 발송 데이터 검증 뷰모델
    /// </summary>
    /// ####################################################################################################
    public class RemoteUnitReceiveSendDataVerificationDtoViewModel : FensaTia.ServiceBaseViewModel
    {
        #region ○ 생성자 - RemoteUnitReceiveSendDataVerificationDtoViewModel(parent)
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public RemoteUnitReceiveSendDataVerificationDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) :
            base(parentViewModel)
        {
            WhoAmI = "통신시험 - 지정기기 서버수신 데이터검증 DTO VM";

            // MainVM is taken from the shared ViewModelMain instance when the object is built, and
            // init-only after that.
            MainVM = ViewModelMain.Instance;
        }

        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        #endregion

        #region ○ 객체 변수 선언 - 상위 DTO 속성

        private PellaRen.ParseResult _parseResult;
        /// <summary>
        /// 파싱 결과
        /// </summary>
        public PellaRen.ParseResult ParseResult { get => _parseResult; set => SetProperty(ref _parseResult, value); }

        /// <summary>
        /// 통신사 유형 - 이미지
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage IspTypeImage
        {
            get
            {
                // With no parse result each image is null, and with one it is still null, so the
                // binding gets no image either way.
                if (ParseResult == null) return null;

                return null;
            }
        }

        /// <summary>
        /// 검침 상황 - 이미지
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GumchimStatusImage
        {
            get
            {
                if (ParseResult == null) return null;

                return null;
            }
        }

        /// <summary>
        /// 수신 상태 - 이미지
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ReceiveStatusImage
        {
            get
            {
                if (ParseResult == null) return null;

                return null;
            }
        }

        /// <summary>
        /// 파싱 상태 - 이미지
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage VerificationStatusImage
        {
            get
            {
                if (ParseResult == null) return null;

                return null;
            }
        }

        /// <summary>
        /// Nullable so that an untested state (null) stays separate from a failed one (false).
        /// </summary>
        private bool? _isGumchimSuccess;
        public bool? IsGumchimSuccess { get => _isGumchimSuccess; set => SetProperty(ref _isGumchimSuccess, value); }

        private bool? _isRcvSuccess;
        /// <summary>
        /// Null means no receive result has been set yet; true or false is the interpreted receive
        /// state.
        /// </summary>
        public bool? IsRcvSuccess { get => _isRcvSuccess; set => SetProperty(ref _isRcvSuccess, value); }  // 상태 해석 결과 (이게 결국 원격단말기의 상태를 나타내는 값임.) 원격단말기(서버에게 보낸 RTU수신결과) 서버(서버데이터 등록 프로시저 수행 결과값 DB에서 온 거)

        private bool? _isVerification;
        public bool? IsVerification { get => _isVerification; set => SetProperty(ref _isVerification, value); }
        #endregion

    }
}
