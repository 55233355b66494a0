using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using static LanvoRix.Util;

namespace NorveVio
{
    /// <summary>
    /// 사용자 알람 수신 설정 정보  DTO VM
    /// </summary>
    public class UserAlarmReceiveInfoDtoViewModel : ServiceBaseViewModel
    {
        #region [Constructors]

        /// <summary>
        /// A user's alarm receiving window and options, one instance per UserSeqId.
        /// </summary>
        public UserAlarmReceiveInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사용자 알람 수신 설정 정보  DTO VM";
        }

        #endregion [Constructors]

        #region [Properties]

        private int _userSeqId;
        /// <summary> 사용자 시퀀스Id </summary>
        public int UserSeqId
        {
            get { return _userSeqId; }
            set { SetProperty(ref _userSeqId, value); }
        }

        /// <summary>
        /// Defaults to 0 while the end defaults to 24, so a new setting covers the whole day, 0 to
        /// 24.
        /// </summary>
        private int _rcvStartHour;
        /// <summary> 수신 시작 시간 </summary>
        public int RcvStartHour
        {
            get { return _rcvStartHour; }
            set { SetProperty(ref _rcvStartHour, value); }
        }

        /// <summary>
        /// 24 is used as the end of day, so these hours are not limited to the 0 to 23 range of a
        /// clock hour; nothing here checks that start is less than end.
        /// </summary>
        private int _rcvEndHour = 24;
        /// <summary> 수신 종료 시간 </summary>
        public int RcvEndHour
        {
            get { return _rcvEndHour; }
            set { SetProperty(ref _rcvEndHour, value); }
        }

        private bool _isHoliday;
        /// <summary> 공휴일 수신 여부 </summary>
        public bool IsHoliday
        {
            get { return _isHoliday; }
            set { SetProperty(ref _isHoliday, value); }
        }

        private bool _isBulkRcv;
        /// <summary> 알람 통합 수신 여부 </summary>
        public bool IsBulkRcv
        {
            get { return _isBulkRcv; }
            set { SetProperty(ref _isBulkRcv, value); }
        }

        #endregion [Properties]

        #region [Methods]

        /// <summary>
        /// 문자열 변환
        /// </summary>
        /// <returns>문자열</returns>
        public override string ToString()
        {
            // For example "UserSeqId:7 / RcvStartHour:0 / RcvEndHour:24 / IsHoliday:False /
            // IsBulkRcv:False".
            return $"UserSeqId:{UserSeqId} / RcvStartHour:{RcvStartHour} / RcvEndHour:{RcvEndHour} / IsHoliday:{IsHoliday} / IsBulkRcv:{IsBulkRcv}";
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 비동기 로드 
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        public override System.Threading.Tasks.Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion [Methods]
    }
}
