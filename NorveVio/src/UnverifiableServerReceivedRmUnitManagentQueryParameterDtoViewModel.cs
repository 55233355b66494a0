using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 확인불가 서버수신 단말관리 - 파라미터 - 필터 DTO VM
    /// </summary>
    public class UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 확인불가 서버수신 단말관리 - 파라미터 - 필터 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 ViewModel</param>
        public UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말기 자산관리 관리필요 단말기 현황 확인불가 서버수신 단말관리 필터 DTO VM";
            // Needs ViewModelMain.Instance with AppConfig ready, or construction throws.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
        }
        #endregion

        #region "public 속성 영역"

        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 로그인 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        #endregion

        #region "public 함수 영역"
        #endregion
    }
}
