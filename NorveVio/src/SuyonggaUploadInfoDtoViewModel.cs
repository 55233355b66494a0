using FensaTia;

using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 수용가 업로드 정보 DTO ViewModel
    /// </summary>
    public class SuyonggaUploadInfoDtoViewModel : ServiceBaseViewModel
    {
        #region ■■■■■■■■■■ Private Memberss ■■■■■■■■■■

        /// <summary>
        /// All fields start as empty strings, so ToString never prints null for them.
        /// </summary>
        private string _siGunGuCode = "";                   /// <summary> 시군구 코드 </summary>
        private string _suyonggaManagementNumber = "";      /// <summary> 수용가 관리번호 </summary>
        private string _thingNumber = "";                   /// <summary> 물건번호 </summary>
        private string _faucetNumber = "";                  /// <summary> 수도꼭지 번호 </summary>
        private string _uploadFailReason = "";            /// <summary> 업로드 실패 사유 </summary>

        #endregion ■■■■■■■■■■ Private Memberss ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"> 부모 MV </param>
        public SuyonggaUploadInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"수용가  업로드 정보  DTO VM";
        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        /// <summary> 시군구 코드 </summary>
        public string SiGunGuCode { get => _siGunGuCode; set => SetProperty(ref _siGunGuCode, value); }

        /// <summary> 수용가 관리번호 </summary>
        public string SuyonggaManagementNumber { get => _suyonggaManagementNumber; set => SetProperty(ref _suyonggaManagementNumber, value); }

        /// <summary> 물건번호 </summary>
        public string ThingNumber { get => _thingNumber; set => SetProperty(ref _thingNumber, value); }

        /// <summary> 수도꼭지 번호 </summary>
        public string FaucetNumber { get => _faucetNumber; set => SetProperty(ref _faucetNumber, value); }

        /// <summary> 업로드 실패 사유 </summary>
        public string UploadFailReason { get => _uploadFailReason; set => SetProperty(ref _uploadFailReason, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        #region ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Used as the display text of a row; FaucetNumber is not included.
        /// </summary>
        public override string ToString()
        {
            // Blank or whitespace reasons are omitted, e.g. a row that passed shows only the three
            // codes.
            string failReason = string.IsNullOrWhiteSpace(UploadFailReason) ? string.Empty : " / 검증결과: " + UploadFailReason;
            return $"시군구 코드: {SiGunGuCode} / 수용가 관리번호: {SuyonggaManagementNumber} / 물건번호: {ThingNumber}" + failReason;
        }
        #endregion ■■■■■■■■■■ Public Methods ■■■■■■■■■■
    }
}
