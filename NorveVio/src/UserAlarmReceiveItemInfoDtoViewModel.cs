/*
 * Links one user, by sequence id, to one alarm receive item type as a bindable record. A list of
 * these forms UserAlarmReceiveInfoItemList in UserItemInfoExtensionDtoViewModel. ToString prints
 * both values for logs, and the remaining overrides defer to ServiceBaseViewModel.
 */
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
    /// 사용자 알람 수신 설정 항목 정보  DTO VM
    /// </summary>
    public class UserAlarmReceiveItemInfoDtoViewModel : ServiceBaseViewModel
    {
        #region [Constructors]

        public UserAlarmReceiveItemInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사용자 알람 수신 설정 항목 정보  DTO VM";
        }

        #endregion [Constructors]

        #region [Properties]

        /// <summary>
        /// Defaults to 0 until assigned; nothing here checks it against a user record.
        /// </summary>
        private int _userSeqId;
        /// <summary> 사용자 시퀀스Id </summary>
        public int UserSeqId
        {
            get { return _userSeqId; }
            set { SetProperty(ref _userSeqId, value); }
        }

        /// <summary>
        /// Holds the enum's zero value until it is assigned.
        /// </summary>
        private AlarmRcvItemType _alarmRcvItemType;
        /// <summary> 알람 수신 항목 </summary>
        public AlarmRcvItemType AlarmRcvItemType
        {
            get { return _alarmRcvItemType; }
            set { SetProperty(ref _alarmRcvItemType, value); }
        }

        #endregion [Properties]

        #region [Methods]

        /// <summary>
        /// 문자열 변환
        /// </summary>
        /// <returns>문자열</returns>
        public override string ToString()
        {
            // For example, UserSeqId 7 prints as UserSeqId:7 / AlarmRcvItemType: followed by the
            // enum value's text.
            return $"UserSeqId:{UserSeqId} / AlarmRcvItemType:{AlarmRcvItemType}";
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // caller is forwarded explicitly so the base sees the original calling member.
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
