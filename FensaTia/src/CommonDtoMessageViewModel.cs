using LanvoRix;

namespace FensaTia
{
    /// <summary>
    /// Dto 메세지 ViewModel
    /// </summary>
    public class CommonDtoMessageViewModel : ViewModelBase
    {
        private CommonDtoHeaderViewModel _header;
        private CommonDtoDataViewModel _data;

            /// <summary>
            /// 생성자
            /// </summary>
            /// <param name="parentViewModel">부모ViewModel</param>
            public CommonDtoMessageViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

        }

        /// <summary>
        /// Dto 헤더
        /// </summary>
        public CommonDtoHeaderViewModel Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        /// <summary>
        /// Dto 데이터
        /// </summary>
        public CommonDtoDataViewModel Data
        {
            get => _data;
            set => SetProperty(ref _data, value);
        }
        #region 초기상태 + LOAD 1

        /// <summary>
        /// 화면 초기 세팅값을 로드
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion

        #region 데이터 저장 + 데이터 불러오기 2

        /// <summary>
        /// 화면에서 필요한 정보를 로드
        /// </summary>
        /// <param name="loadParam">로드시 필요 파라미터</param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }

    /// <summary>
    /// Dto 헤더 ViewModel
    /// </summary>
    public class CommonDtoHeaderViewModel : ViewModelBase
    {
        /// <summary>
        /// The only reference field here with no initial value, so it stays null until assigned.
        /// </summary>
        private VersionInfo _versionInfo;
        private string _sendNodeKey = "";
        private string _sendUserKey = "";
        private string _sendCommKey = "";
        private string _receiveNodeKey = "";
        private string _receiveUserKey = "";
        private string _receiveCommKey = "";
        /// <summary>
        /// Same token as the login response carries, kept per message.
        /// </summary>
        private string _loginToken = "";
        private string _userId = "";
        private NodeType _nodeType;
        private string _phoneNumber = "";
        private string _nodeInfo = "";
        /// <summary>
        /// Result fields are meaningful on received messages; error code and message are set
        /// alongside the result code.
        /// </summary>
        private ResultCode _resultCode;
        private ResultErrorCode _resultErrorCode;
        private string _resultErrorMessage = "";

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모ViewModel</param>
        public CommonDtoHeaderViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

        }

        /// <summary>
        /// 보낸 Node Key
        /// </summary>
        public string SendNodeKey
        {
            get => _sendNodeKey;
            set => SetProperty(ref _sendNodeKey, value);
        }

        /// <summary>
        /// 보낸 User Key
        /// </summary>
        public string SendUserKey
        {
            get => _sendUserKey;
            set => SetProperty(ref _sendUserKey, value);
        }

        /// <summary>
        /// 보낸 Comm key
        /// </summary>
        public string SendCommKey
        {
            get => _sendCommKey;
            set => SetProperty(ref _sendCommKey, value);
        }

        /// <summary>
        /// 받은 Node Key
        /// </summary>
        public string ReceiveNodeKey
        {
            get => _receiveNodeKey;
            set => SetProperty(ref _receiveNodeKey, value);
        }

        /// <summary>
        /// 받은 User Key
        /// </summary>
        public string ReceiveUserKey
        {
            get => _receiveUserKey;
            set => SetProperty(ref _receiveUserKey, value);
        }

        /// <summary>
        /// 받은 comm Key
        /// </summary>
        public string ReceiveCommKey
        {
            get => _receiveCommKey;
            set => SetProperty(ref _receiveCommKey, value);
        }

        /// <summary>
        /// 로그인 토큰
        /// </summary>
        public string LoginToken
        {
            get => _loginToken;
            set => SetProperty(ref _loginToken, value);
        }

        /// <summary>
        /// 연결 사용자 Id
        /// </summary>
        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }

        /// <summary>
        /// 버전정보
        /// </summary>
        public VersionInfo VersionInfo
        {
            get => _versionInfo;
            set => SetProperty(ref _versionInfo, value);
        }

        /// <summary>
        /// 노드형식
        /// </summary>
        public NodeType NodeType
        {
            get => _nodeType;
            set => SetProperty(ref _nodeType, value);
        }

        /// <summary>
        /// 핸드폰번호
        /// </summary>
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>
        /// Node 상세정보(IP)
        /// </summary>
        public string NodeInfo
        {
            get => _nodeInfo;
            set => SetProperty(ref _nodeInfo, value);
        }

        /// <summary>
        /// 수신결과코드
        /// </summary>
        public ResultCode ResultCode
        {
            get => _resultCode;
            set => SetProperty(ref _resultCode, value);
        }

        /// <summary>
        /// 수신에러코드
        /// </summary>
        public ResultErrorCode ResultErrorCode
        {
            get => _resultErrorCode;
            set => SetProperty(ref _resultErrorCode, value);
        }

        /// <summary>
        /// 수신결과오류메세지
        /// </summary>
        public string ResultErrorMessage
        {
            get => _resultErrorMessage;
            set => SetProperty(ref _resultErrorMessage, value);
        }

        #region 초기상태 + LOAD 1

        /// <summary>
        /// 화면 초기 세팅값을 로드
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion

        #region 데이터 저장 + 데이터 불러오기 2

        /// <summary>
        /// 화면에서 필요한 정보를 로드
        /// </summary>
        /// <param name="loadParam">로드시 필요 파라미터</param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }

    /// <summary>
    /// Dto 데이터 ViewModel
    /// </summary>
    public class CommonDtoDataViewModel : ViewModelBase
    {
        private DtoActionType _messageActionType;
        private DtoDataType _messageDataType;
        /// <summary>
        /// Starts null; readers must handle a message with no content.
        /// </summary>
        private byte[] _dataContent;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모ViewModel</param>
        public CommonDtoDataViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

        }

        /// <summary>
        /// 수신데이터 액션타입
        /// </summary>
        public DtoActionType MessageActionType
        {
            get => _messageActionType;
            set => SetProperty(ref _messageActionType, value);

        }

        /// <summary>
        /// 수신데이터 Type
        /// </summary>
        public DtoDataType MessageDataType
        {
            get => _messageDataType;
            set => SetProperty(ref _messageDataType, value);
        }

        /// <summary>
        /// 수신데이터 컨텐츠
        /// </summary>
        public byte[] DataContent
        {
            get => _dataContent;
            // Replacing the array raises a change; editing bytes inside the current array does
            // not.
            set => SetProperty(ref _dataContent, value);
        }

        #region 초기상태 + LOAD 1

        /// <summary>
        /// 화면 초기 세팅값을 로드
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion

        #region 데이터 저장 + 데이터 불러오기 2

        /// <summary>
        /// 화면에서 필요한 정보를 로드
        /// </summary>
        /// <param name="loadParam">로드시 필요 파라미터</param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
