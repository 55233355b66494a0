using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// A telecom charge contract row. Each data property has an IsChangedBy flag that callers set
    /// to mark whether that column differs from its comparison value. Setting a data property does
    /// not update its flag.
    /// </summary>
    public class CommChargeInfoDtoViewModel : ServiceBaseViewModel
    {
        #region Fields
        /// <summary>
        /// 대상 서버코드
        /// </summary>
        private ServerCode _customerSite;
        private string? _customerSiteName;
        /// <summary>
        /// 요금 ID
        /// </summary>
        private int _commChargeId;
        /// <summary>
        /// Every change flag starts as false, meaning the column is treated as unchanged until a
        /// caller sets the flag.
        /// </summary>
        private bool _isChangedByCommChargeId = false;
        /// <summary>
        /// 요금 명칭 키
        /// </summary>
        private string? _commChargeKey = "";
        private bool _isChangedByCommChargeKey = false;
        /// <summary>
        /// ISP 타입
        /// </summary>
        private IspType _ispType;
        private bool _isChangedByIspType = false;
        /// <summary>
        /// 통신 종류
        /// </summary>
        private CommType _commType;
        private bool _isChangedByCommType = false;
        /// <summary>
        /// ISP회사-통신방식 조합
        /// </summary>
        private IspCommType _ispCommType;
        private bool _isChangedByIspCommType = false;
        /// <summary>
        /// 요금 제목
        /// </summary>
        private string? _contractName = "";
        private bool _isChangedByContractName = false;
        /// <summary>
        /// 요금
        /// </summary>
        private int _commCharge;
        private bool _isChangedByCommCharge = false;
        /// <summary>
        /// 계약 시작일자
        /// </summary>
        private DateTime _contractPeriodStartDate;
        private bool _isChangedByContractPeriodStartDate = false;
        /// <summary>
        /// 계약 종료일자
        /// </summary>
        private DateTime _contractPeriodEndDate;
        private bool _isChangedByContractPeriodEndDate = false;
        /// <summary>
        /// 담당자 정보
        /// </summary>
        private PersonInChargeViewModel? _managerInfo;
        private bool _isChangedByManagerInfo = false;
        /// <summary>
        /// 출처
        /// </summary>
        private string? _source;
        private bool _isChangedBySource = false;
        /// <summary>
        /// 비고
        /// </summary>
        private string? _note;
        private bool _isChangedByNote = false;
        /// <summary>
        /// 카운트
        /// </summary>
        private int _remoteUnitCount;
        private bool _isChangedByRemoteUnitCount = false;
        /// <summary>
        /// 변경일시
        /// </summary>
        private DateTime _changeDateTime;
        private bool _isChangedByChangeDateTime = false;
        /// <summary>
        /// 관리주체
        /// </summary>
        private MngType _mngType;
        private bool _isChangedByMngType = false;
        /// <summary>
        /// 변경카운트
        /// </summary>
        private int _changeCount;
        private bool _isChangedByChangeCount = false;
        #endregion

        #region Constructor
        public CommChargeInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "요금 정보 DTO VM";
        }
        #endregion

        #region Properties
        /// <summary>
        /// 대상 서버코드
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // The display name is recomputed only when the site code changes.
                if (SetProperty(ref _customerSite, value))
                {
                    // The name is taken from the display attribute on the ServerCode enum member.
                    this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo();
                }
            }
        }

        /// <summary>
        /// This is derived from CustomerSite, but it is also publicly settable, so it can be
        /// overwritten independently.
        /// </summary>
        public string? CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        /// <summary>
        /// 요금 ID
        /// </summary>
        public int CommChargeId
        {
            get => _commChargeId;
            set => SetProperty(ref _commChargeId, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByCommChargeId
        {
            get => _isChangedByCommChargeId;
            set => SetProperty(ref _isChangedByCommChargeId, value);
        }

        /// <summary>
        /// 요금 명칭 키
        /// </summary>
        public string? CommChargeKey
        {
            get => _commChargeKey;
            set => SetProperty(ref _commChargeKey, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>TRUE: 변경됨, FALSE: 동일</remarks>
        public bool IsChangedByCommChargeKey
        {
            get => _isChangedByCommChargeKey;
            set => SetProperty(ref _isChangedByCommChargeKey, value);
        }
        /// <summary>
        /// ISP 타입
        /// </summary>
        public IspType IspType
        {
            get => _ispType;
            set => SetProperty(ref _ispType, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>TRUE: 변경됨, FALSE: 동일</remarks>
        public bool IsChangedByIspType
        {
            get => _isChangedByIspType;
            set => SetProperty(ref _isChangedByIspType, value);
        }
        /// <summary>
        /// 통신 종류
        /// </summary>
        public CommType CommType
        {
            get => _commType;
            set => SetProperty(ref _commType, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByCommType
        {
            get => _isChangedByCommType;
            set => SetProperty(ref _isChangedByCommType, value);
        }
        /// <summary>
        /// ISP회사-통신방식 조합
        /// </summary>
        public IspCommType IspCommType
        {
            get => _ispCommType;
            set => SetProperty(ref _ispCommType, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByIspCommType
        {
            get => _isChangedByIspCommType;
            set => SetProperty(ref _isChangedByIspCommType, value);
        }
        /// <summary>
        /// 요금 제목
        /// </summary>
        public string? ContractName
        {
            get => _contractName;
            set => SetProperty(ref _contractName, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByContractName
        {
            get => _isChangedByContractName;
            set => SetProperty(ref _isChangedByContractName, value);
        }
        /// <summary>
        /// 요금
        /// </summary>
        public int CommCharge
        {
            get => _commCharge;
            set => SetProperty(ref _commCharge, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByCommCharge
        {
            get => _isChangedByCommCharge;
            set => SetProperty(ref _isChangedByCommCharge, value);
        }
        /// <summary>
        /// 계약 시작일자
        /// </summary>
        public DateTime ContractPeriodStartDate
        {
            get => _contractPeriodStartDate;
            set => SetProperty(ref _contractPeriodStartDate, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByContractPeriodStartDate
        {
            get => _isChangedByContractPeriodStartDate;
            set => SetProperty(ref _isChangedByContractPeriodStartDate, value);
        }
        /// <summary>
        /// 계약 종료일자
        /// </summary>
        public DateTime ContractPeriodEndDate
        {
            get => _contractPeriodEndDate;
            set => SetProperty(ref _contractPeriodEndDate, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByContractPeriodEndDate
        {
            get => _isChangedByContractPeriodEndDate;
            set => SetProperty(ref _isChangedByContractPeriodEndDate, value);
        }
        /// <summary>
        /// 담당자 정보
        /// </summary>
        public PersonInChargeViewModel? ManagerInfo
        {
            get => _managerInfo;
            set => SetProperty(ref _managerInfo, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary> 
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByManagerInfo
        {
            get => _isChangedByManagerInfo;
            set => SetProperty(ref _isChangedByManagerInfo, value);
        }
        /// <summary>
        /// 출처
        /// </summary>
        public string? Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedBySource
        {
            get => _isChangedBySource;
            set => SetProperty(ref _isChangedBySource, value);
        }
        /// <summary>
        /// 비고
        /// </summary>
        public string? Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByNote
        {
            get => _isChangedByNote;
            set => SetProperty(ref _isChangedByNote, value);
        }
        /// <summary>
        /// 카운트
        /// </summary>
        public int RemoteUnitCount
        {
            get => _remoteUnitCount;
            set => SetProperty(ref _remoteUnitCount, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByRemoteUnitCount
        {
            get => _isChangedByRemoteUnitCount;
            set => SetProperty(ref _isChangedByRemoteUnitCount, value);
        }
        /// <summary>
        /// 변경일시
        /// </summary>
        public DateTime ChangeDateTime
        {
            get => _changeDateTime;
            set => SetProperty(ref _changeDateTime, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByChangeDateTime
        {
            get => _isChangedByChangeDateTime;
            set => SetProperty(ref _isChangedByChangeDateTime, value);
        }
        /// <summary>
        /// 관리주체
        /// </summary>
        public MngType MngType
        {
            get => _mngType;
            set => SetProperty(ref _mngType, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByMngType
        {
            get => _isChangedByMngType;
            set => SetProperty(ref _isChangedByMngType, value);
        }

        /// <summary>
        /// 변경카운트
        /// </summary>
        public int ChangeCount
        {
            get => _changeCount;
            set => SetProperty(ref _changeCount, value);
        }
        /// <summary>
        /// 조건문 분기에 대한 해당 컬럼 데이터 변화유무
        /// </summary>
        /// <remarks>True: 변경됨, False: 동일</remarks>
        public bool IsChangedByChangeCount
        {
            get => _isChangedByChangeCount;
            set => SetProperty(ref _isChangedByChangeCount, value);
        }
        #endregion

        #region Methods Overrides
        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
