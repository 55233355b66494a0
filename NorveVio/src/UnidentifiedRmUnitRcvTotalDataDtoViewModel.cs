using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// 확이불가 서버수신 단말관리 - 수신데이터 분석 상세 정보 리스트 DTO VM
    /// </summary>
    public class UnidentifiedRmUnitRcvTotalDataDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"

        private IspCommType _ispCommType;
        private ParseResult _parseResut;
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 확이불가 서버수신 단말관리 - 수신데이터 분석 상세 정보 리스트 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 ViewModel</param>
        public UnidentifiedRmUnitRcvTotalDataDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말기 자산관리 관리필요 단말기 현황 - 확인불가 서버수신 단말관리 - 수신데이터 분석 DTO VM";
            // Every row instance reads the shared main view model and user info, so building rows
            // needs ViewModelMain to be ready.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
        }
        #endregion

        #region "public 속성 영역"

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Both values notify only when they change, so setting the same value again does not
        /// refresh bindings.
        /// </summary>
        public IspCommType IspCommType { get => _ispCommType; set => SetProperty(ref _ispCommType, value); }
        public ParseResult ParseResult { get => _parseResut; set => SetProperty(ref _parseResut, value); }
        #endregion

        #region "public 함수 영역"
        #endregion
    }
}
