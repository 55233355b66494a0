/*
 * Holds one SNS notification history record for AS request status as a bindable view model:
 * customer site, send-date filters that correct each other, company details with derived display
 * text, recipient name and number lists capped at five items, a 24-slot hour toggle list derived
 * from SendConfigTime, and send results. Every setter stores its value through the base
 * SetProperty, and several setters also set IsDirty when that call reports a change. The
 * constructor fills the hour toggles, sets the start date and then the end date, and only then
 * clears IsDirty, so a new instance starts out clean.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// AS접수현황 SNS 알림 발송 이력 DTO용 뷰모델
    /// </summary>
    public class AsRequestStatusSnsNotificationHistoryInfoDtoViewModel : ServiceBaseViewModel
    {

        //사용 고객사
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set
            {

                if (SetProperty(ref _customerSite, value))
                {
                    // The display name is refreshed only when SetProperty reports a change, so
                    // assigning the same site again leaves CustomerSiteName as it is.
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo();
                }
            }
        }

        //사용 고객사 명 [Display 용도 속성]
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set
            {
                SetProperty(ref _customerSiteName, value);
            }
        }

        /// <summary>
        /// Starts at today's date; SendEndDate's setter compares against this value, so the start
        /// must be set before the end.
        /// </summary>
        private DateTime _sendStartDate = DateTime.Today;
        public DateTime SendStartDate
        {
            get { return _sendStartDate; }
            set 
            {

                if (SetProperty(ref _sendStartDate, value))
                {


                    // TimeSpan.Days truncates toward zero, so only an end at least one full day
                    // before the start counts as negative. Example: start on the 10th and end on
                    // the 8th gives -2, so the end becomes the 11th. Equal dates give 0 and
                    // nothing changes.
                    if ((SendEndDate - _sendStartDate).Days < 0)
                    {
                        // The new end passes SendEndDate's own check because it is one day after
                        // the start.
                        SendEndDate = _sendStartDate.AddDays(1);
                    }

                }

            }
        }

        private DateTime _sendStartDateTimeRangeStart = DateTime.Today;
        public DateTime SendStartDateTimeRangeStart
        {
            get { return _sendStartDateTimeRangeStart; }
            set
            {

                SetProperty(ref _sendStartDateTimeRangeStart, value);

                // The result of SetProperty is not checked here, so this comparison also runs when
                // the same value is assigned again. The same truncated-day rule applies: the end
                // range start moves to start + 1 day only when it lies at least a full day
                // earlier.
                if ((SendEndDateTimeRangeStart - _sendStartDateTimeRangeStart).Days < 0)
                {
                    SendEndDateTimeRangeStart = _sendStartDateTimeRangeStart.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Has no initializer, so it starts at default(DateTime), unlike the range-start fields,
        /// which start at today.
        /// </summary>
        private DateTime _sendStartDateTimeRangeEnd;
        public DateTime SendStartDateTimeRangeEnd
        {
            get { return _sendStartDateTimeRangeEnd; }
            set
            {
                SetProperty(ref _sendStartDateTimeRangeEnd, value);
            }
        }

        //알림 발송 종료일
        private DateTime _sendEndDate = DateTime.Today;
        public DateTime SendEndDate
        {
            get { return _sendEndDate; }
            set
            {

                // This setter uses a plain comparison that includes the time of day, not the
                // truncated day count used by the start setters. Example: with the start on the
                // 10th, assigning the 9th stores the 11th instead.
                if (value < SendStartDate)
                {
                    SetProperty(ref _sendEndDate, SendStartDate.AddDays(1));
                }
                else
                {
                    SetProperty(ref _sendEndDate, value);
                }
            }
        }

        private DateTime _sendEndDateTimeRangeStart = DateTime.Today;
        public DateTime SendEndDateTimeRangeStart
        {
            get { return _sendEndDateTimeRangeStart; }
            set
            {

                // Has no ordering check of its own; it is moved forward only when
                // SendStartDateTimeRangeStart is set.
                SetProperty(ref _sendEndDateTimeRangeStart, value);
            }
        }

        private DateTime _sendEndDateTimeRangeEnd;
        public DateTime SendEndDateTimeRangeEnd
        {
            get { return _sendEndDateTimeRangeEnd; }
            set
            {

                SetProperty(ref _sendEndDateTimeRangeEnd, value);
            }
        }

        //company 행의 Primary Key
        private int _companyId;
        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                SetProperty(ref _companyId, value);
            }
        }

        //서버 코드 [CompanyId 의 Navigation 프로퍼티임 - CompanyInfo.CompanyId 에 대응]
        private CompanyInfoDtoViewModel _companyInfo;
        public CompanyInfoDtoViewModel CompanyInfo
        {
            get { return _companyInfo; }
            set
            {
                if (SetProperty(ref _companyInfo, value))
                {

                    // A cleared company also clears both derived display strings, so no stale name
                    // stays visible.
                    if (_companyInfo is null)
                    {
                        DeviceTypeDisplay = null;
                        CompanyNameDisplay = null;
                    }
                    else
                    {
                        // DeviceTypeDisplay must be computed first because the next line reads it.
                        DeviceTypeDisplay = _companyInfo.DeviceType.GetDisplayAttributeInfo();                      
                        // Example: with company name "A" and device display "X", the result is "A
                        // (X)".
                        CompanyNameDisplay = $"{_companyInfo.CompanyName} ({DeviceTypeDisplay})";

                    }
              
                }
            }
        }

        //장치 종류 Display
        private string _deviceTypeDisplay;
        public string DeviceTypeDisplay
        {
            get { return _deviceTypeDisplay; }
            set { SetProperty(ref _deviceTypeDisplay, value); }
        }

        //회사 명 Display [명 + 사용 장치 종류 Display]
        private string _companyNameDisplay;
        public string CompanyNameDisplay
        {
            get { return _companyNameDisplay; }
            set { SetProperty(ref _companyNameDisplay, value); }
        }

        //알림 발신 전화번호(보내는 사람)
        private string _sender;
        public string Sender
        {
            get { return _sender; }
            set
            {
                SetProperty(ref _sender, value);
            }
        }

        //사용 여부
        private bool? _isUseYN;
        public bool? IsUseYN
        {
            get { return _isUseYN; }
            set
            {
                if (SetProperty(ref _isUseYN, value))
                {
                    // Marks the record as edited only when the value actually changed; all three
                    // states of the nullable flag count as distinct values.
                    IsDirty = true;
                }
            }
        }

        //수신대상유저이름
        private string _receiveUserName;
        public string ReceiveUserName
        {
            get { return _receiveUserName; }
            set
            {
                SetProperty(ref _receiveUserName, value);
            }
        }

        //수신대상유저이름 사용자입력용
        private string _receiveUserNameUserInput;
        public string ReceiveUserNameUserInput
        {
            get { return _receiveUserNameUserInput; }
            set
            {
                SetProperty(ref _receiveUserNameUserInput, value);
            }
        }

        //수신대상유저 목록
        private IEnumerable<string> _receiveTargetUserList;
        public IEnumerable<string> ReceiveTargetUserList
        {
            get { return _receiveTargetUserList; }
            set
            {
                if (SetProperty(ref _receiveTargetUserList, value))
                {
                    // Any change, including null or an oversized list, marks the record dirty
                    // before the cap below is applied.
                    IsDirty = true;

                    if (!_receiveTargetUserList.IsNullOrEmpty())
                    {
                        int receiveUserListCount = _receiveTargetUserList.Count();

                        // Example: 7 names are logged with the count 7, the first five are kept in
                        // their original order, and the count becomes 5.
                        if (receiveUserListCount > 5) //무조건 5개까지만 허용
                        {
                            LogUtil.AddLog($"ReceiveTargetUserList Count is Exceed 5! -> Excess Items Removing..: {receiveUserListCount}", LogType.ERROR, LogSrcType.PC);

                            // Take is a deferred LINQ query, so the stored sequence is a view over
                            // the first five items of the assigned sequence and is enumerated
                            // again on every read.
                            var excessRemovedList = _receiveTargetUserList.Take(5);
                            // Runs a second SetProperty inside the same setter, so bindings see
                            // the trimmed sequence replace the one that was just assigned.
                            SetProperty(ref _receiveTargetUserList, excessRemovedList);
                            ReceiveTargetUserListCount = excessRemovedList.Count();
                        }
                        else
                        {
                            ReceiveTargetUserListCount = receiveUserListCount;
                        }

                    }
                    else
                    {
                        // A null or empty list, as judged by IsNullOrEmpty, sets the count to 0
                        // instead of calling Count().
                        ReceiveTargetUserListCount = 0;
                    }

                }
            }
        }

        //수신대상유저 목록 개수
        private int _receiveTargetUserListCount;
        public int ReceiveTargetUserListCount
        {
            get { return _receiveTargetUserListCount; }
            set
            {
                SetProperty(ref _receiveTargetUserListCount, value);
            }
        }

        //수신대상자 핸드폰 번호 목록
        private IEnumerable<string> _receiveTargetNumberList;
        public IEnumerable<string> ReceiveTargetNumberList
        {
            get { return _receiveTargetNumberList; }
            set
            {
                if (SetProperty(ref _receiveTargetNumberList, value))
                {
                    // Follows the same rule as the user list: mark dirty, keep at most five items,
                    // and keep the count property in step.
                    IsDirty = true;

                    if (!_receiveTargetNumberList.IsNullOrEmpty())
                    {
                        int receiveNumberListCount = _receiveTargetNumberList.Count();

                        if (receiveNumberListCount > 5) //무조건 5개까지만 허용
                        {
                            // The logged count is the original count, taken before trimming.
                            LogUtil.AddLog($"ReceiveTargetNumberList Count is Exceed 5! -> Excess Items Removing..: {receiveNumberListCount}", LogType.ERROR, LogSrcType.PC);

                            var excessRemovedList = _receiveTargetNumberList.Take(5);
                            SetProperty(ref _receiveTargetNumberList, excessRemovedList);
                            ReceiveTargetNumberListCount = excessRemovedList.Count();
                        }
                        else
                        {
                            ReceiveTargetNumberListCount = receiveNumberListCount;
                        }

                    }
                    else
                    {
                        ReceiveTargetNumberListCount = 0;
                    }

                }
            }
        }

        //수신대상자 핸드폰 번호 개수
        private int _receiveTargetNumberListCount;
        public int ReceiveTargetNumberListCount
        {
            get { return _receiveTargetNumberListCount; }
            set
            {
                SetProperty(ref _receiveTargetNumberListCount, value);
            }
        }

        //수신대상자 -> 전화번호(사람이름) 형태의 리스트
        private IEnumerable<string> _receiveTargetNumberDisplayList;
        public IEnumerable<string> ReceiveTargetNumberDisplayList
        {
            get { return _receiveTargetNumberDisplayList; }
            set { SetProperty(ref _receiveTargetNumberDisplayList, value); }
        }


        //수신대상자 -> 전화번호(사람이름) 형태의 문자열
        private string _receiveTargetNumberListDisplay;
        public string ReceiveTargetNumberListDisplay
        {
            get { return _receiveTargetNumberListDisplay; }
            set { SetProperty(ref _receiveTargetNumberListDisplay, value); }
        }

        //수신대상자 -> 전화번호(사람이름) 형태의 리스트 사용자입력용
        private IEnumerable<string> _receiveTargetNumberDisplayListUserInput;
        public IEnumerable<string> ReceiveTargetNumberDisplayListUserInput
        {
            get { return _receiveTargetNumberDisplayListUserInput; }
            set { SetProperty(ref _receiveTargetNumberDisplayListUserInput, value); }
        }


        //수신대상자 -> 전화번호(사람이름) 형태의 문자열 사용자입력용
        private string _receiveTargetNumberListDisplayUserInput;
        public string ReceiveTargetNumberListDisplayUserInput
        {
            get { return _receiveTargetNumberListDisplayUserInput; }
            set { SetProperty(ref _receiveTargetNumberListDisplayUserInput, value); }
        }

        //수신대상자 핸드폰번호
        private string _receiveTargetNumber;
        public string ReceiveTargetNumber
        {
            get { return _receiveTargetNumber; }
            set
            {
                SetProperty(ref _receiveTargetNumber, value);
            }
        }

        //수신대상자번호 사용자입력용
        private string _receiveTargetNumberUserInput;
        public string ReceiveTargetNumberUserInput
        {
            get { return _receiveTargetNumberUserInput; }
            set
            {
                SetProperty(ref _receiveTargetNumberUserInput, value);
            }
        }

        //설정된 발송 시간 Toggle Button 리스트
        private ObservableCollection<bool> _sendConfigTimeToggleList;
        public ObservableCollection<bool> SendConfigTimeToggleList
        {
            get { return _sendConfigTimeToggleList; }
            set
            {
                if(SetProperty(ref _sendConfigTimeToggleList, value))
                {
                    // Marks the record dirty only when a different collection instance is
                    // assigned; toggling items inside the existing collection does not go through
                    // this setter.
                    IsDirty = true;
                }

            }
        }

        //설정된 발송 시간 
        private IEnumerable<int> _sendConfigTime;
        public IEnumerable<int> SendConfigTime
        {
            get { return _sendConfigTime; }
            set
            {

                //컬렉션 객체 참조가 다르다고 가정하고 Setter 가 호출됨
                if (SetProperty(ref _sendConfigTime, value))
                {

                    // When there are no hours, the existing toggles are set to false in place, so
                    // the same collection instance stays bound and IsDirty is not raised through
                    // SendConfigTimeToggleList.
                    if (_sendConfigTime.IsNullOrEmpty())
                    {
                        if (SendConfigTimeToggleList != null)
                        {
                            for (int i = 0; i < SendConfigTimeToggleList.Count; i++)
                            {
                                SendConfigTimeToggleList[i] = false;
                            }
                        }
                        // Returning here skips building a new toggle list.
                        return;
                    }


                    // A new 24-slot list is built so that hours from a previous value do not stay
                    // switched on.
                    var tmpList = new ObservableCollection<bool>();
                    tmpList.AddRange(Enumerable.Repeat(false, 24));

                    foreach (var id in _sendConfigTime)
                    {
                        // Each value is used directly as a slot index, so values must lie between
                        // 0 and 23. A value outside that range makes the collection indexer throw
                        // ArgumentOutOfRangeException. Duplicates simply set the same slot again.
                        // Example: {9, 18} switches on slots 9 and 18 only.
                        tmpList[id] = true;
                    }                 

                    // Assigning the new collection through the property raises its change
                    // notification and sets IsDirty through that setter.
                    SendConfigTimeToggleList = tmpList;
                }
            }
        }

        public string SendConfigTimeAsString
        {
            // Has no backing field; the text is produced from SendConfigTime through
            // AggregatedPrint on every read.
            get { return SendConfigTime.AggregatedPrint(true); }
        }

        //발송설정시간의 값이 없는 지 여부
        public bool IsSendConfigTimeNotSet
        {
            // Recomputed from SendConfigTime on every read, so it always reflects the current
            // hours.
            get { return SendConfigTime.IsNullOrEmpty(); }
        }

        private bool _isHoliday;
        public bool IsHoliday
        {
            get { return _isHoliday; }
            set
            {
                if(SetProperty(ref _isHoliday, value))
                {
                    IsDirty = true;
                }

            }
        }

        DateTime _registerDateTime;
        public DateTime RegisterDateTime
        {
            get { return _registerDateTime; }
            set
            {
                SetProperty(ref _registerDateTime, value);
            }
        }

        private UserItemInfo _registerUser;
        public UserItemInfo RegisterUser
        {
            get { return _registerUser; }
            set
            {
                if (SetProperty(ref _registerUser, value))
                {
                    // Replacing the registering user counts as an edit; RegisterDateTime, by
                    // contrast, does not touch IsDirty.
                    IsDirty = true;
                }

            }
        }

        //SNS 알림 이력 DTO -> 부속 SNS 알림 DTO
        private AsRequestStatusSnsNotificationInfoDtoViewModel _snsNotiInfo;
        public AsRequestStatusSnsNotificationInfoDtoViewModel SnsNotiInfo
        {
            get { return _snsNotiInfo; }
            set
            {
                SetProperty(ref _snsNotiInfo, value);
            }
        }

        //전송 결과
        private string _sendResult;
        public string SendResult
        {
            get { return _sendResult; }
            set
            {
                SetProperty(ref _sendResult, value);
            }
        }

        //SNS 결과 Display
        private string _messageBySendResult;
        public string MessageBySendResult
        {
            get { return _messageBySendResult; }
            set
            {
                SetProperty(ref _messageBySendResult, value);
            }
        }

        //검침일자 기준 실제사용량
        private double? _meteringValue;
        public double? MeteringValue
        {
            get { return _meteringValue; }
            set
            {
                SetProperty(ref _meteringValue, value);
            }
        }

        //전송 메시지
        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                SetProperty(ref _message, value);
            }
        }


        /// <summary>
        /// 생성자
        /// </summary>
        public AsRequestStatusSnsNotificationHistoryInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Identifies this view model instance through the base WhoAmI property.
            WhoAmI = "AS접수현황 SNS 알림 이력 정보 DTO VM";

            // Creates the hour toggles before any SendConfigTime is assigned, so the in-place
            // reset loop in that setter has 24 slots to clear.
            SendConfigTimeToggleList = new();
            // One false entry is added per hour, giving indexes 0 through 23.
            SendConfigTimeToggleList.AddRange(Enumerable.Repeat(false, 24));

            // Set before the end date because the SendEndDate setter compares against
            // SendStartDate.
            SendStartDate = DateTime.Today;
            // Example: if today is the 10th of a month, the end date becomes the 10th of that
            // month three years later, which passes the end setter's check.
            SendEndDate = SendStartDate.AddYears(3);

            // Assigning the toggle list above set IsDirty, so it is cleared here and a new
            // instance does not start out marked as edited.
            IsDirty = false;

        }

        /// <summary>
        /// VM 초기화 - prop="", Load는 Require 에서 로드한다.
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing of its own; initialization is left entirely to the base class.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Lookup Data를 로드하는 VM의 경우 호출되는 세팅 함수
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Delegates loading to the base class without any extra lookup data.
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 뷰모델이 소멸된 경우
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before the base teardown, so this view model's own disposal happens
            // first.
            Dispose();
            base.Destroyed();
        }

        #region 명시적 메모리 해제

        /// <summary>
        /// 명시적 메모리 해제 메서드
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
            // The disposing flag is passed on unchanged, so the base class performs its own
            // cleanup.
            base.Dispose(disposing);
        }
        #endregion


    }
}
