using LanvoRix;
using FensaTia;
using System;

namespace NorveVio
{
    /// <summary>
    /// 확인불가 서버수신 단말관리 - 수신 데이터 분석현황 날짜 리스트 DTO VM
    /// </summary>
    public class UnidentifiedReceiveDetailDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"
        private int _sequence;
        private DateTime _receiveDateTime;
        private string _rmUnitKey;
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 확인불가 서버수신 단말관리 - 수신 데이터 분석현황 날짜 리스트 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 ViewModel</param>
        public UnidentifiedReceiveDetailDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Needs ViewModelMain.Instance and its AppConfig at construction, so rows cannot be
            // built before the main view model is ready.
            WhoAmI = "단말기 자산관리 관리필요 단말기 현황 - 확인불가 서버수신 단말관리 - 수신 데이터 분석 현황 필터 DTO VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
        }
        #endregion

        #region "public 속성 영역"

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Sequence, ReceiveDateTime and RmUnitKey all notify through SetProperty, so a bound grid
        /// row updates when they are assigned.
        /// </summary>
        public int Sequence { get => _sequence; set => SetProperty(ref _sequence, value); }
        public DateTime ReceiveDateTime { get => _receiveDateTime; set => SetProperty(ref _receiveDateTime, value); }
        public string RmUnitKey { get => _rmUnitKey; set => SetProperty(ref _rmUnitKey, value); }
        #endregion

        #region "public 함수 영역"
        #endregion
    }
}
