using LanvoRix;
using FensaTia;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// SNS 알림관리 이력 정보 DTO용 뷰모델
    /// </summary>
    public class AsRequestStatusSnsNotificationInfoDtoViewModel : ServiceBaseViewModel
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

        //알림 전송 일자
        private DateTime _sendDateTime;
        public DateTime SendDateTime
        {
            get { return _sendDateTime; }
            set
            {
                SetProperty(ref _sendDateTime, value);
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

                    if (_companyInfo is null)
                    {
                        DeviceTypeDisplay = null;
                        CompanyNameDisplay = null;
                    }
                    else
                    {
                        DeviceTypeDisplay = _companyInfo.DeviceType.GetDisplayAttributeInfo();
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

        //AS 접수Stack (처리대기)건수
        private int _stackReadyCount;
        public int StackReadyCount
        {
            get { return _stackReadyCount; }
            set
            {
                SetProperty(ref _stackReadyCount, value);
            }
        }

        //AS 접수Stack (처리중) 건수
        private int _stackProcessingCount;
        public int StackProcessingCount
        {
            get { return _stackProcessingCount; }
            set
            {
                SetProperty(ref _stackProcessingCount, value);
            }
        }

        //AS 접수Stack (NEW) 건수
        private int _newCount;
        public int NewCount
        {
            get { return _newCount; }
            set
            {
                SetProperty(ref _newCount, value);
            }
        }

        //AS 접수Stack 알림 메시지
        private string _noticeMessage;
        public string NoticeMessage
        {
            get { return _noticeMessage; }
            set
            {
                SetProperty(ref _noticeMessage, value);
            }
        }

        //수신대상자 (핸드폰 번호)
        private string _receiveTargetNumber;
        public string ReceiveTargetNumber
        {
            get { return _receiveTargetNumber; }
            set
            {
                if (SetProperty(ref _receiveTargetNumber, value))
                {
                    // The display text is built from two properties, so a change to either one
                    // must notify the display itself.
                    OnPropertyChanged(nameof(ReceiveTargetNumberDisplay));
                }
            }
        }

        /// <summary>
        /// 수신자 (수신대상유저) Display  - 전화번호(수신대상유저)
        /// </summary>
        private string _receiveTargetNumberDisplay;
        public string ReceiveTargetNumberDisplay
        {
            get 
            {
                // The text is rebuilt on every read instead of being stored by a setter. If the
                // user is null, the result reads "number ()".
                _receiveTargetNumberDisplay = $"{ReceiveTargetNumber} ({ReceiveTargetUser})";
                return _receiveTargetNumberDisplay;
            }
        }

        /// <summary>
        /// 수신자 (수신대상유저)
        /// </summary>
        private string _receiveTargetUser;
        public string ReceiveTargetUser
        {
            get { return _receiveTargetUser; }
            set
            {
                if (SetProperty(ref _receiveTargetUser, value))
                {
                    OnPropertyChanged(nameof(ReceiveTargetNumberDisplay));
                }

            }
        }


        //알림 요청 성공 여부 : FALSE - BIZM 문자발송 대행사에 알림 요청 실패한 경우 (대행사 서버에서 보내주지 않음)
        //NULL : BIZM 문자발송 대행사로부터 알림 요청 결과를 받은 적이 없는 경우
        //TRUE : BIZM 문자발송 대행사에 알림 요청에 성공 (단, 실제 SNS 발송 성공 유무는 다른 필드로 알 수 있음)
        private bool? _noticeRequestSuccessYn;
        public bool? NoticeRequestSuccessYn
        {
            get { return _noticeRequestSuccessYn; }
            set
            {
                SetProperty(ref _noticeRequestSuccessYn, value);
            }
        }

        //알림 전송 결과 Column (SNS 발송 성공 (0) -> 문자발송대행사에 전송요청 성공  / FAIL(-1) -> 그 외 실패 상태)
        private SnsSendResult _sendResult = (SnsSendResult)(-1);
        /// <summary>
        /// The default of -1 is the failure state described above, so a new item shows as failed
        /// until a result is assigned.
        /// </summary>
        public SnsSendResult SendResult
        {
            get { return _sendResult; }
            set
            {
                SetProperty(ref _sendResult, value);
            }
        }

        //알림 전송 결과 Column -> 결과 상세 Display용 컬럼
        private string _messageBySendResult;
        public string MessageBySendResult
        {
            get { return _messageBySendResult; }
            set
            {
                if (SetProperty(ref _messageBySendResult, value))
                {
                    if (string.IsNullOrEmpty(_messageBySendResult))
                    {
                        // Null and empty both clear the display text, so the binding shows nothing
                        // instead of an empty string.
                        MessageBySendResultDisplay = null;
                    }
                    else
                    {
                        // A result that only says the request reached the sending service is shown
                        // as sent but not confirmed. Any other text is shown unchanged.
                        if (_messageBySendResult.Contains("요청 성공"))
                        {
                            MessageBySendResultDisplay = "전송 요청 후 \r\n결과 확인 안됨";
                        }
                        else
                        {
                            MessageBySendResultDisplay = _messageBySendResult;
                        }

                    }

                }
            }
        }

        //알림 전송 결과 Column -> 결과 상세 Display용 컬럼
        private string _messageBySendResultDisplay;
        public string MessageBySendResultDisplay
        {

            get { return _messageBySendResultDisplay; }
            set
            {
                SetProperty(ref _messageBySendResultDisplay, value);
            }
        }

        //메시지 ID 식별자
        private long _messageId;
        public long MessageId
        {
            get { return _messageId; }
            set
            {
                SetProperty(ref _messageId, value);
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

        //실제 전송한 메세지 ID 식별자
        private long _actualMessageId;
        public long ActualMessageId
        {
            get { return _actualMessageId; }
            set
            {
                SetProperty(ref _actualMessageId, value);
            }
        }

        //실제 전송한 메시지 유형
        private SnsAlarmMessageType? _actualMessageType;
        public SnsAlarmMessageType? ActualMessageType
        {
            get { return _actualMessageType; }
            set
            {
                SetProperty(ref _actualMessageType, value);
            }
        }


        //사업자 알림톡/ 친구톡 처리 결과
        private string _bizFinalResult;
        public string BizFinalResult
        {
            get { return _bizFinalResult; }
            set
            {
                SetProperty(ref _bizFinalResult, value);
            }
        }

        //문자 SMS/LMS/ 알림톡/ 친구톡 처리 결과 코드
        private string _bizErrorCode;
        public string BizErrorCode
        {
            get { return _bizErrorCode; }
            set
            {
                SetProperty(ref _bizErrorCode, value);
            }
        }

        //발송사업자 수신시간
        private string _bizReceiveTime;
        public string BizReceiveTime
        {
            get { return _bizReceiveTime; }
            set
            {
                SetProperty(ref _bizReceiveTime, value);
            }
        }


        /// <summary>
        /// 생성자
        /// </summary>
        public AsRequestStatusSnsNotificationInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS접수현황  SNS 알림 정보  DTO VM";
        }


        /// <summary>
        /// VM 초기화 - prop="", Load는 Require 에서 로드한다.
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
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
            return base.LoadAsync(loadParam, caller);
        }



    }
}
