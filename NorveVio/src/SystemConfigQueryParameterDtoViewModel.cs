/*
 * Holds the filter values that the system configuration screens bind to: the target, authority,
 * user, division, company, device and communication types, common codes, database query settings,
 * log files and cache types. Almost every property wraps a backing field and sets it through
 * SetProperty, so bound views are told of changes. There are three exceptions. UserPassword also
 * recomputes UserPasswordEncrypted, and QueryCommand and ExcelExportCommand copy themselves into
 * the child QueryFilterVM. The constructor creates QueryFilterVM before any command is assigned,
 * so commands set later reach it. Field initializers and the constructor set the defaults, such as
 * the year range, the one-day log window and the full enum lists used by the combo boxes.
 */
using FensaTia;
using System.Runtime.CompilerServices;
using System.Windows;
using static LanvoRix.Util;
using static LanvoRix.UtilExtensions;

using LanvoRix;

using System.Windows.Input;
namespace NorveVio;
/// <summary>
/// 시스템 설정 기본 조회 파라미터 필터 DTO Viewmodel
/// </summary>
public class SystemConfigQueryParameterDtoViewModel: ServiceBaseViewModel
{
    #region Properties
    #region 항상 생성되는 Property
    /// <summary>
    /// ViewModelMain 객체를 가져온다.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    #endregion

    #region 조회 파라미터

    
    /// <summary>
    /// 패고급 필터 타입(Target을 Center, Area, District, Install 선택가능)
    /// </summary>
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set
        {
            // SetProperty stores the value and raises change notification for the bound view. Its
            // boolean result, used by UserPassword and the two command setters, tells whether the
            // stored value actually changed.
            SetProperty(ref _targetFilter, value);
        }
    }

    /// <summary>
    /// Starts as 미지정, so no target kind is chosen until a screen sets one.
    /// </summary>
    private TargetFilterType _targetFilter = TargetFilterType.미지정;

    /// <summary>
    /// 조회 Target(Center, Area, District, Install) 목록
    /// </summary>
    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set
        {
            SetProperty(ref _targetIdList, value);
        }
    }
    /// <summary>
    /// Starts as an empty sequence rather than null, so callers can enumerate TargetIdList before
    /// any target is picked. Assigning null through the setter removes that guarantee.
    /// </summary>
    private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
    /// <summary>
    /// 조회 필터
    /// </summary>
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set
        {
            SetProperty(ref _queryFilterVM, value);
        }
    }

    /// <summary>
    /// Declared nullable, but the constructor fills it, so it holds a value after construction
    /// unless the setter is later given null. The command setters check it for null before
    /// forwarding.
    /// </summary>
    private QueryFilterViewModel? _queryFilterVM;
    /// <summary>
    /// 선택된 Menu
    /// </summary>
    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set
        {
            // Starts at 환경설정, taken from the _selectedMenuType initializer further down.
            SetProperty(ref _selectedMenuType, value);
        }
    }

    /// <summary>
    /// 단순 숫자 검색
    /// </summary>
    public int SearchInt
    {
        get => _searchInt;
        set
        {
            SetProperty(ref _searchInt, value);
        }
    }

    /// <summary>
    /// 단순 문자 검색
    /// </summary>
    public string? SearchText
    {
        get => _searchText;
        set
        {
            SetProperty(ref _searchText, value);
        }
    }
    /// <summary>
    /// 활성여부 관계없이 전부 조회
    /// </summary>
    public bool IsContainInActive
    {
        get => _isContainInActive;
        set
        {
            SetProperty(ref _isContainInActive, value);
        }
    }
    /// <summary>
    /// 권한 조회 Type
    /// </summary>
    public AuthoritySearchType AuthoritySearchType
    {
        get => _authoritySearchType;
        set
        {
            // No initializer backs this field, so it starts at the enum's zero value.
            SetProperty(ref _authoritySearchType, value);
        }
    }
    /// <summary>
    /// 권한 대상
    /// </summary>
    public AuthorityTarget AuthorityTarget
    {
        get => _authorityTarget;
        set
        {
            // Starts at 고객사 through the _authorityTarget initializer.
            SetProperty(ref _authorityTarget, value);
        }
    }
    /// <summary>
    /// 권한 Type
    /// </summary>
    public AuthorityType AuthorityType
    {
        get => _authorityType;
        set
        {
            // Starts at ALL through the _authorityType initializer.
            SetProperty(ref _authorityType, value);
        }
    }

    /// <summary>
    /// 권한 이름
    /// </summary>
    public string? AuthorityName
    {
        get => _authorityName;
        set
        {
            SetProperty(ref _authorityName, value);
        }
    }

    /// <summary>
    /// 권한 Seq
    /// </summary>
    public int AuthorityId
    {
        get => _authorityId;
        set
        {
            SetProperty(ref _authorityId, value);
        }
    }

    /// <summary>
    /// 노드(단지/동/호/사용자/미터) 형식
    /// </summary>
    public LanvoRix.NodeType NodeType
    {
        get => _nodeType;
        set
        {
            SetProperty(ref _nodeType, value);
        }
    }
    /// <summary>
    /// 사용자 조회 Type
    /// </summary>
    public UserSearchType UserSearchType
    {
        get => _userSearchType;
        set
        {
            // Starts at 사용자ID, so searches go by user id unless a screen changes the type.
            SetProperty(ref _userSearchType, value);
        }
    }
    /// <summary>
    /// 사용자 객체
    /// </summary>
    public UserItemInfo UserInfo
    {
        get => _userInfo;
        set
        {
            SetProperty(ref _userInfo, value);
        }
    }
    /// <summary>
    /// 사용자 아이디(아이디로 조회시.)
    /// </summary>
    public string UserId
    {
        get => _userId;
        set
        {
            SetProperty(ref _userId, value);
        }
    }
    /// <summary>
    /// 사용자 Seq(사용자 Seq로 조회시)
    /// </summary>
    public int UserSeqId
    {
        get => _userSeqId;
        set
        {
            SetProperty(ref _userSeqId, value);
        }
    }
    /// <summary>
    /// 사용자 비밀번호
    /// </summary>
    public string UserPassword
    {
        get => _userPassword;
        set
        {
            // Encryption runs only when SetProperty reports a change, so assigning the same
            // password again leaves UserPasswordEncrypted untouched.
            if (SetProperty(ref _userPassword, value))
            {
                // Null, empty or whitespace-only input clears the encrypted form to an empty
                // string and skips encryption. For example, a value of three spaces gives
                // UserPasswordEncrypted == "".
                if (string.IsNullOrWhiteSpace(_userPassword))
                {
                    UserPasswordEncrypted = "";
                    return;
                }
                // Any other text is passed to EncryptKeyAndConvertToBase64 with 64 and a fixed key
                // string. The Base64 result goes through the UserPasswordEncrypted setter, so that
                // property raises its own change notification too.
                UserPasswordEncrypted = EncryptKeyAndConvertToBase64(_userPassword, 64, "<encryption-key>");
            }
        }
    }
    /// <summary>
    /// 사용자 비밀번호 확인
    /// </summary>
    public string UserPasswordConfirm
    {
        get => _userPasswordConfirm;
        set
        {
            // Stored on its own; nothing in this class compares it with UserPassword.
            SetProperty(ref _userPasswordConfirm, value);
        }
    }
    /// <summary>
    /// 사용자 암호화된 패스워드
    /// </summary>
    public string UserPasswordEncrypted
    {
        get => _userPasswordEncrypted;
        set
        {
            // Assigning this directly does not touch UserPassword, so the plain and encrypted
            // values can disagree when this one is set from elsewhere.
            SetProperty(ref _userPasswordEncrypted, value);
        }
    }
    /// <summary>
    /// 사용자 명
    /// </summary>
    public string UserName
    {
        get => _userName;
        set
        {
            SetProperty(ref _userName, value);
        }
    }
    /// <summary>
    /// 사용자 전화번호
    /// </summary>
    public string PhoneNumber
    {
        get => _phoneNumber;
        set
        {
            SetProperty(ref _phoneNumber, value);
        }
    }
    /// <summary>
    /// 사용자 핸드폰번호
    /// </summary>
    public string CellPhoneNumber
    {
        get => _cellPhoneNumber;
        set
        {
            SetProperty(ref _cellPhoneNumber, value);
        }
    }
    /// <summary>
    /// 사용자 Email
    /// </summary>

    public string EMail
    {
        get => _eMail;
        set
        {
            SetProperty(ref _eMail, value);
        }
    }
    
    /// <summary>
    /// 검침원 Id
    /// </summary>
    public int MeterManId
    {
        get => _meterManId;
        set
        {
            SetProperty(ref _meterManId, value);
        }
    }

    /// <summary>
    /// 관 검색 Type
    /// </summary>
    public DivisionSearchType DivisionSearchType
    {
        get => _divisionSearchType;
        set
        {
            SetProperty(ref _divisionSearchType, value);
        }
    }

    /// <summary>
    /// 관단위
    /// </summary>
    public int DivisionId
    {
        get => _divisionId;
        set
        {
            SetProperty(ref _divisionId, value);
        }
    }

    /// <summary>
    /// 관리 이름
    /// </summary>
    public string DivisionName
    {
        get => _divisionName;
        set
        {
            SetProperty(ref _divisionName, value);
        }
    }

    /// <summary>
    /// 업체 검색 Type
    /// </summary>
    public CompanySearchType CompanySearchType
    {
        get => _companySearchType;
        set
        {
            // Starts at 장비타입 through the _companySearchType initializer.
            SetProperty(ref _companySearchType, value);
        }
    }
    /// <summary>
    /// 업체 Seq ID
    /// </summary>
    public int CompanyId
    {
        get => _companyId;
        set
        {
            SetProperty(ref _companyId, value);
        }
    }

    /// <summary>
    /// 단말기 종류(기지국 통신 등)
    /// </summary>
    public DeviceType DeviceType
    {
        get => _deviceType;
        set
        {
            SetProperty(ref _deviceType, value);
        }
    }

    /// <summary>
    /// 업체 종류 검색 Type
    /// </summary>
    public CompanyTypeSearchType CompanyTypeSearchType
    {
        get => _companyTypeSearchType;
        set
        {
            SetProperty(ref _companyTypeSearchType, value);
        }
    }
    /// <summary>
    /// 업체 이름
    /// </summary>
    public string CompanyName
    {
        get => _companyName;
        set
        {
            SetProperty(ref _companyName, value);
        }
    }

    /// <summary>
    /// 업체 종류
    /// </summary>
    public int CompanyTypeId
    {
        get => _companyTypeId;
        set
        {
            SetProperty(ref _companyTypeId, value);
        }
    }
    /// <summary>
    /// ISP 종류
    /// </summary>
    public IspType IspType
    {
        get => _ispType;
        set
        {
            SetProperty(ref _ispType, value);
        }
    }
    /// <summary>
    /// 통신 종류
    /// </summary>
    public CommType CommType
    {
        get => _commType;
        set
        {
            SetProperty(ref _commType, value);
        }
    }

    /// <summary>
    /// 프로토콜 종류
    /// </summary>
    public ProtocolType ProtocolType
    {
        get => _protocolType;
        set
        {
            SetProperty(ref _protocolType, value);
        }
    }
    /// <summary>
    /// ISP 와  통신 Combination 형태
    /// </summary>
    public IspCommType IspCommType
    {
        get => _ispCommType;
        set
        {
            SetProperty(ref _ispCommType, value);
        }
    }

    /// <summary>
    /// 공통 코드 검색 타입
    /// </summary>
    public CommonCodeSearchType CommonCodeSearchType
    {
        get => _commonCodeSearchType;
        set
        {
            // Starts at 항목코드 through the _commonCodeSearchType initializer.
            SetProperty(ref _commonCodeSearchType, value);
        }
    }

    /// <summary>
    /// 공통코드 그룹
    /// </summary>
    public string MstCode
    {
        get => _mstCode;
        set
        {
            SetProperty(ref _mstCode, value);
        }
    }
    /// <summary>
    /// 공통코드 Index
    /// </summary>
    public CommonIndex CommonIndex
    {
        get => _commonIndex;
        set
        {
            // Starts at ALL through the _commonIndex initializer.
            SetProperty(ref _commonIndex, value);
        }
    }

    /// <summary>
    /// 공통코드 원본 값
    /// </summary>
    public string CommonIndexOriginValue
    {
        get => _commonIndexOriginValue;
        set
        {
            SetProperty(ref _commonIndexOriginValue, value);
        }
    }
    /// <summary>
    /// 공통코드 인너 값
    /// </summary>
    public string CommonCodeInnerType
    {
        get => _commonCodeInnerType;
        set
        {
            SetProperty(ref _commonCodeInnerType, value);
        }
    }
    /// <summary>
    /// 공통코드 값
    /// </summary>
    public string Code
    {
        get => _code;
        set
        {
            SetProperty(ref _code, value);
        }
    }
    /// <summary>
    /// 공통코드 이름
    /// </summary>
    public string CodeName
    {
        get => _codeName;
        set
        {
            SetProperty(ref _codeName, value);
        }
    }
    /// <summary>
    /// 공통코드 화면 출력용 이름
    /// </summary>
    public string CodeDisplayName
    {
        get => _codeDisplayName;
        set
        {
            SetProperty(ref _codeDisplayName, value);
        }
    }
    /// <summary>
    /// 공통코드 설명
    /// </summary>
    public string CodeDesc
    {
        get => _codeDesc;
        set
        {
            SetProperty(ref _codeDesc, value);
        }
    }
    /// <summary>
    /// 공통코드 Type
    /// </summary>
    public MstType CodeMstType
    {
        get => _codeMstType;
        set
        {
            SetProperty(ref _codeMstType, value);
        }
    }
    /// <summary>
    /// 공통코드 수정가능여부
    /// </summary>
    public bool IsCodeReadOnly
    {
        get => _isCodeReadOnly;
        set
        {
            SetProperty(ref _isCodeReadOnly, value);
        }
    }
    /// <summary>
    /// 라이선스 검색기간 Type
    /// </summary>
    public LicenseSearchType SearchPeriodType
    {
        get => _searchPeriodType;
        set
        {
            SetProperty(ref _searchPeriodType, value);
        }
    }

    
    /// <summary>
    /// 시험성적서 시작년도
    /// </summary>
    public int StartYear
    {
        get => _startYear;
        set
        {
            // The constructor sets this to the year before the current one, and EndYear to the
            // current year, so the default range covers two calendar years.
            SetProperty(ref _startYear, value);
        }
    }
    /// <summary>
    /// 시험성적서 끝년도
    /// </summary>
    public int EndYear
    {
        get => _endYear;
        set
        {
            SetProperty(ref _endYear, value);
        }
    }
    /// <summary>
    /// 데이터베이스명 콤보박스목록
    /// </summary>
    public IEnumerable<DatabaseSelectType> DatabaseSelectType
    {
        get => _databaseSelectType;
        set
        {
            // Defaults to every DatabaseSelectType value from Enum.GetValues, so the combo box
            // lists all of them until the list is replaced.
            SetProperty(ref _databaseSelectType, value);
        }
    }

    /// <summary>
    /// 선택된 데이터베이스명
    /// </summary>
    public DatabaseSelectType SelectedDatabaseSelectType
    {
        get => _selectedDatabaseSelectType;
        set
        {
            // Starts at DB_MAIN.
            SetProperty(ref _selectedDatabaseSelectType, value);
        }
    }

    /// <summary>
    /// SELECT쿼리 여부
    /// </summary>
    public bool IsGetQuery
    {
        get => _isGetQuery;
        set
        {
            // Starts as true.
            SetProperty(ref _isGetQuery, value);
        }
    }

    /// <summary>
    /// 쿼리 문구
    /// </summary>
    public string? QueryText
    {
        get => _queryText;
        set
        {
            SetProperty(ref _queryText, value);
        }
    }

    /// <summary>
    /// 쿼리 조회 최대값
    /// </summary>
    public int MaxLimit
    {
        get => _maxLimit;
        set
        {
            // Starts at 1000 through the _maxLimit initializer.
            SetProperty(ref _maxLimit, value);
        }
    }

    /// <summary>
    /// 초과 카운트수
    /// </summary>
    public int OverflowCount
    {
        get => _overflowCount;
        set
        {
            // Starts at 10000 through the _overflowCount initializer.
            SetProperty(ref _overflowCount, value);
        }
    }
    /// <summary>
    /// time out
    /// </summary>
    public int SetTimeOut
    {
        get => _setTimeOut;
        set
        {
            // Starts at 60 through the _setTimeOut initializer.
            SetProperty(ref _setTimeOut, value);
        }
    }

    /// <summary>
    /// 데이터베이스 조회 콤보박스 선택 위치
    /// </summary>
    public int DatabaseSelectedIdx
    {
        get => _databaseSelectedIdx;
        set
        {
            // Starts at 0. Nothing in this class keeps it in step with SelectedDatabaseSelectType,
            // so any link between the two must come from the bindings.
            SetProperty(ref _databaseSelectedIdx, value);
        }
    }
    
    
    
    #endregion
    

    #endregion
    #region Fields

    
    
    
    /// <summary>
    /// Fields without initializers start at their type defaults: ints at 0, bools at false, enums
    /// at their zero value, and strings and references at null. Strings such as _userId are
    /// therefore null until set, even though their properties are declared non-nullable.
    /// </summary>
    private int _searchInt;
    private string? _searchText;
    private bool _isContainInActive;
    private AuthoritySearchType _authoritySearchType;
    private string? _authorityName;
    private int _authorityId;
    private LanvoRix.NodeType _nodeType;
    private UserItemInfo _userInfo;
    private string _userId;
    private int _userSeqId;
    private string _userPassword;
    private string _userPasswordConfirm;
    private string _userPasswordEncrypted;
    private string _userName;
    private string _phoneNumber;
    private string _cellPhoneNumber;
    private string _eMail;
    private int _meterManId;
    private DivisionSearchType _divisionSearchType;
    private int _divisionId;
    private string _divisionName;
    private int _companyId;
    private DeviceType _deviceType;
    private CompanyTypeSearchType _companyTypeSearchType;
    private string _companyName;
    private int _companyTypeId;
    private IspType _ispType;
    private CommType _commType;
    private ProtocolType _protocolType;
    private IspCommType _ispCommType;
    private string _mstCode;
    private string _commonIndexOriginValue;
    private string _commonCodeInnerType;
    private string _code;
    private string _codeName;
    private string _codeDisplayName;
    private string _codeDesc;
    private MstType _codeMstType;
    private bool _isCodeReadOnly;
    private LicenseSearchType _searchPeriodType;
    private int _startYear;
    private int _endYear;

    /// <summary>
    /// Enum.GetValues builds the array of all declared values once, when the object is created;
    /// later changes come only through the property setter.
    /// </summary>
    private IEnumerable<DatabaseSelectType> _databaseSelectType = Enum.GetValues<DatabaseSelectType>();

    
    private DatabaseSelectType _selectedDatabaseSelectType = LanvoRix.DatabaseSelectType.DB_MAIN;
    private bool _isGetQuery = true;

    private string? _queryText;

    private int _maxLimit = 1000;

    private int _overflowCount = 10000;

    private int _setTimeOut = 60;
    private MenuType _selectedMenuType = MenuType.환경설정;

    private int _databaseSelectedIdx;
    /// <summary>
    /// Authority searches start with 고객사 as the target and AllMenu as the type.
    /// </summary>
    private AuthorityTarget _authorityTarget = AuthorityTarget.고객사;
    private AuthorityType _authorityType = AuthorityType.ALL;
    private UserSearchType _userSearchType = UserSearchType.사용자ID;
    private CompanySearchType _companySearchType = CompanySearchType.장비타입;
    private CommonCodeSearchType _commonCodeSearchType = CommonCodeSearchType.항목코드;
    private CommonIndex _commonIndex = CommonIndex.ALL;

    /// <summary>
    /// DateTime.Today carries a midnight time, so the default log window runs from midnight
    /// yesterday to midnight today, exactly one day long.
    /// </summary>
    private DateTime _logStartDate = DateTime.Today.AddDays(-1);
    private DateTime _logEndDate = DateTime.Today;

    /// <summary>
    /// Like the database list, these enum lists are filled with every declared value when the
    /// object is created and serve as combo box sources.
    /// </summary>
    private IEnumerable<LogSelectType> _logSelectTypeList = Enum.GetValues<LogSelectType>();
    private LogSelectType _selectedLogSelectType = LogSelectType.LOG_MAIN;
    private string? _logFileNameText;
    private IEnumerable<CachingDataType> _cachingDataTypeList = Enum.GetValues<CachingDataType>();
    /// <summary>
    /// Starts at Setting_GisLayerMap, the preselected caching data type.
    /// </summary>
    private CachingDataType _selectedCachingDataType = CachingDataType.Setting_GisLayerMap;

    /// <summary>
    /// Both commands start null and are assigned from outside. Their setters then forward them to
    /// QueryFilterVM.
    /// </summary>
    private ICommand? _excelExportCommand;
    private ICommand? _queryCommand;

    #endregion
    #region Constructor
    /// <summary>
    /// parentViewModel goes straight to the base constructor, and null is the default when there is
    /// no parent.
    /// </summary>
    public SystemConfigQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "환경설정 기본 조회 파라미터 필터  DTO VM";

        // Taken from the shared ViewModelMain.Instance. Because MainVM is init-only, an object
        // initializer can still replace it right after construction.
        this.MainVM = ViewModelMain.Instance;
        
        // QueryFilterVM must exist before QueryCommand or ExcelExportCommand is assigned, because
        // their setters forward only when it is not null. new(this) passes this view model to the
        // child as its parent.
        this.QueryFilterVM = new(this);

        // Only the Year part of this value is used. For a current year Y, StartYear becomes Y - 1
        // and EndYear becomes Y, both set through the properties so notifications fire.
        var nowDt = DateTime.Now.StartOfDay();
        StartYear = nowDt.Year - 1;
        EndYear = nowDt.Year;
    }
    #endregion

    #region Command
    /// <summary>
    /// 쿼리 조회 Command
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            // Forwarding happens only when the command actually changes, which keeps the child's
            // QueryCommand the same as this one. Replacing QueryFilterVM later does not copy the
            // current command into the new instance.
            if (SetProperty(ref _queryCommand, value))
            {
                // When QueryFilterVM is null, the command is kept here only and the child is left
                // as it was.
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }
    /// <summary>
    /// 엑셀 Export Command
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get { return _excelExportCommand; }
        set
        {
            // Same forwarding rule as QueryCommand: on a real change, the new export command is
            // pushed to QueryFilterVM if one exists.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }

    #endregion

    #region 로그 조회 관련

    /// <summary>
    /// 시작일
    /// </summary>
    public DateTime LogStartDate
    {
        get => _logStartDate;
        set
        {
            // Nothing here checks that LogStartDate stays before LogEndDate, so either date can be
            // set freely.
            SetProperty(ref _logStartDate, value);
        }
    }

    /// <summary>
    /// 종료일
    /// </summary>
    public DateTime LogEndDate
    {
        get => _logEndDate;
        set
        {
            SetProperty(ref _logEndDate, value);
        }
    }
    /// <summary>
    /// log 콤보박스 검색 Type
    /// </summary>
    public IEnumerable<LogSelectType> LogSelectTypeList
    {
        get => _logSelectTypeList;
        set
        {
            // Assigning null here leaves the combo box without a source; the initializer gives
            // every LogSelectType value.
            SetProperty(ref _logSelectTypeList, value);
        }
    }

    /// <summary>
    /// 선택된 LOG 파일명 검색 가능
    /// </summary>
    public LogSelectType SelectedLogSelectType
    {
        get => _selectedLogSelectType;
        set
        {
            // Starts at LOG_MAIN.
            SetProperty(ref _selectedLogSelectType, value);
        }
    }
    /// <summary>
    /// log 파일 이름
    /// </summary>
    public string? LogFileNameText
    {
        get => _logFileNameText;
        set
        {
            // Free text with no validation here, and it may be null.
            SetProperty(ref _logFileNameText, value);
        }
    }
    #endregion

    #region 캐시 관리

    /// <summary>
    /// 캐싱 데이터 Type
    /// </summary>
    public IEnumerable<CachingDataType> CachingDataTypeList
    {
        get => _cachingDataTypeList;
        set
        {
            SetProperty(ref _cachingDataTypeList, value);
        }
    }

    /// <summary>
    /// 선택된 데이터 Type
    /// </summary>
    public CachingDataType SelectedCachingDataType
    {
        get => _selectedCachingDataType;
        set
        {
            // Starts at Setting_GisLayerMap, one entry of CachingDataTypeList.
            SetProperty(ref _selectedCachingDataType, value);
        }
    }

    #endregion
    #region Method
    /// <summary>
    /// VM 초기화
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Adds nothing to the base initialization. CallerMemberName fills caller with the name of
        // the invoking member when no argument is given.
        base.InitiaizeVM(caller);
    }
    /// <summary>
    /// 비동기로 데이터 불판. 세부구현을 자식에서 구현하도록 한다.
    /// </summary>
    /// <param name="caller"></param>
    /// <returns></returns>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Passes loadParam and caller straight to the base, so loading behaves exactly as
        // ServiceBaseViewModel defines it for this class.
        await base.LoadAsync(loadParam, caller);
    }


    #endregion
}
