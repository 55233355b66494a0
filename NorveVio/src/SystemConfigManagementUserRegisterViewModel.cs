using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using FensaTia;
using FensaTia.Localization;

using LanvoRix;

using EldaVio;

using DorleZo;
using FenteTro;

namespace NorveVio;

/// <summary>
///     환경설정-사용자관리-등록 팝업 뷰 모델
/// </summary>
public class SystemConfigManagementUserRegisterViewModel : DialogViewModel
{
    #region Constructor

    /// <summary>
    ///     생성자
    /// </summary>
    public SystemConfigManagementUserRegisterViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "환경설정-사용자관리-등록 VM";
        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;

        TitleText = "사용자 관리";

        //유효기간 기본 설정
        DateTime now = DateTime.Now;
        // New accounts default to expiring one year after the end of today; the date is checked
        // only for External users.
        ExpirationDate = now.EndOfDay().AddYears(1);

        //서버오브젝트 초기화
        CustomerByMeterManNode = MainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode;

        //조회조건 초기화
        DivisionList = MainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems
            .Cast<TreeViewItemByDivisionInfoViewModel>();

        CompanyList = MainVM.AllCompanyList;

        // External is listed first, so new accounts start as External with Mobile type.
        AuthorityTargetList = new List<AuthorityTarget>
            { AuthorityTarget.업체, AuthorityTarget.고객사, AuthorityTarget.ALL };
        AuthorityTypeList = new List<AuthorityType>
            { AuthorityType.현장작업자, AuthorityType.운영자, AuthorityType.관리자, AuthorityType.슈퍼관리자 };

        // The fields start at Null, so these assignments run the setters and fill the type list
        // and the pattern-password visibility. QueryParameterVM is still null, so nothing is
        // pushed to it yet.
        AuthorityTargetSelected = AuthorityTargetList.FirstOrDefault();
        AuthorityTypeSelected = AuthorityTypeList.FirstOrDefault();

        SystemConfigUserInfoResultItem = new SystemConfigUserInfoResultDtoViewModel(this)
        {
            UserItem = new UserItemInfo
            {
                AuthorityItemInfo = new AuthorityItemInfo()
            },
            UserAlarmReceiveInfo = new UserAlarmReceiveInfoDtoViewModel(),
            UserAlarmReceiveInfoItemList = new List<UserAlarmReceiveItemInfoDtoViewModel>()
        };
    }

    #endregion

    #region Properties

    /// <summary>
    ///     메인 뷰 모델
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    public UserItemInfo UserInfo { get; set; }

    private EditModeType _editMode = EditModeType.NEW;

    public EditModeType EditMode
    {
        get => _editMode;
        set
        {
            // Title and button text change only when the mode actually changes. Setting Create
            // again leaves them as they are.
            if (SetProperty(ref _editMode, value))
            {
                if (_editMode == EditModeType.MODIFY)
                {
                    TitleText = "사용자 관리 (수정)";
                    OkContents = Res.common_Save;
                }
                else if (_editMode == EditModeType.VIEW)
                {
                    TitleText = "사용자 관리";
                    OkContents = Res.common_Modify;
                }
                else
                {
                    TitleText = "사용자 관리";
                    OkContents = Res.common_Save;
                }
            }
        }
    }

    private SystemConfigQueryParameterDtoViewModel _queryParameterVM;

    public SystemConfigQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    private SystemConfigUserInfoResultDtoViewModel _systemConfigUserInfoResultItem;

    public SystemConfigUserInfoResultDtoViewModel SystemConfigUserInfoResultItem
    {
        get => _systemConfigUserInfoResultItem;
        set => SetProperty(ref _systemConfigUserInfoResultItem, value);
    }

    private IEnumerable<AuthorityTarget> _authorityTargetList;

    public IEnumerable<AuthorityTarget> AuthorityTargetList
    {
        get => _authorityTargetList;
        set => SetProperty(ref _authorityTargetList, value);
    }

    private AuthorityTarget _authorityTargetSelected = AuthorityTarget.Unknown;

    public AuthorityTarget AuthorityTargetSelected
    {
        get => _authorityTargetSelected;
        set
        {
            if (SetProperty(ref _authorityTargetSelected, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.AuthorityTarget = _authorityTargetSelected;
                }

                switch (_authorityTargetSelected)
                {
                    case AuthorityTarget.ALL:
                        AuthorityTypeList = new List<AuthorityType>
                            { AuthorityType.슈퍼관리자 };
                        break;
                    case AuthorityTarget.고객사:
                        AuthorityTypeList = new List<AuthorityType>
                        {
                            AuthorityType.현장작업자, AuthorityType.운영자, AuthorityType.관리자, AuthorityType.슈퍼관리자
                        };
                        break;
                    case AuthorityTarget.업체:
                        AuthorityTypeList = new List<AuthorityType>
                            { AuthorityType.현장작업자, AuthorityType.운영자 };
                        break;
                }

                // The new list is assigned before the selection so the chosen type is always in
                // the list. For example, switching to External yields [Mobile, Viewer] and selects
                // Mobile; switching to All selects Administrator.
                AuthorityTypeSelected = AuthorityTypeList.FirstOrDefault();
                UpdateMenuPanel(_authorityTargetSelected, AuthorityTypeSelected);

                // AuthorityInfoFilter reads both the target and the type, so the view is refreshed
                // after either one changes. Otherwise the list would keep showing items for the
                // old pair.
                AuthorityInfoItemCollectionView?.Refresh();
            }
        }
    }

    private IEnumerable<AuthorityType> _authorityTypeList;

    public IEnumerable<AuthorityType> AuthorityTypeList
    {
        get => _authorityTypeList;
        set => SetProperty(ref _authorityTypeList, value);
    }

    private AuthorityType _authorityTypeSelected = AuthorityType.Unknown;

    public AuthorityType AuthorityTypeSelected
    {
        get => _authorityTypeSelected;
        set
        {
            if (SetProperty(ref _authorityTypeSelected, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.AuthorityType = _authorityTypeSelected;
                }

                UpdateMenuPanel(AuthorityTargetSelected, _authorityTypeSelected);

                AuthorityInfoItemCollectionView?.Refresh();
            }
        }
    }

    private ObservableCollection<AuthorityItemInfo> _authorityInfoList = new();

    /// <summary>
    ///     AuthorityInfo 목록
    /// </summary>
    public ObservableCollection<AuthorityItemInfo> AuthorityInfoList
    {
        get => _authorityInfoList;
        set => SetProperty(ref _authorityInfoList, value);
    }

    private ListCollectionView _authorityInfoItemCollectionView;

    public ListCollectionView AuthorityInfoItemCollectionView
    {
        get
        {
            if (_authorityInfoItemCollectionView == null)
            {
                _authorityInfoItemCollectionView =
                    CollectionViewSource.GetDefaultView(AuthorityInfoList) as ListCollectionView;
                _authorityInfoItemCollectionView.Filter = AuthorityInfoFilter;

                _authorityInfoItemCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription("AuthorityTarget"));
                _authorityInfoItemCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription("AuthorityType"));

                ((INotifyCollectionChanged)_authorityInfoItemCollectionView).CollectionChanged += (sender, e) =>
                {
                    switch (e.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            if (e.NewItems != null)
                            {
                                foreach (var addedItem in e.NewItems)
                                {
                                    var addedViewModel = (AuthorityItemInfo)addedItem;
                                }
                            }
                            break;

                        case NotifyCollectionChangedAction.Remove:
                            if (e.OldItems != null)
                            {
                                foreach (var removedItem in e.OldItems)
                                {
                                    var removedViewModel = (AuthorityItemInfo)removedItem;
                                }
                            }
                            break;

                        case NotifyCollectionChangedAction.Reset:
                            if (e.NewItems != null)
                            {
                                foreach (var addedItem in e.NewItems)
                                {
                                    var addedViewModel = (AuthorityItemInfo)addedItem;
                                }
                            }
                            break;
                    }
                };
            }

            return _authorityInfoItemCollectionView;
        }
        set => SetProperty(ref _authorityInfoItemCollectionView, value);
    }

    private AuthorityItemInfo _authorityInfoSelected;

    public AuthorityItemInfo AuthorityInfoSelected
    {
        get => _authorityInfoSelected;
        set => SetProperty(ref _authorityInfoSelected, value);
    }

    /// <summary>
    ///     사용자명 최소 글자수
    /// </summary>
    private const int _userNameMinLength = 2;

    private string _userName;

    /// <summary>
    ///     사용자 명
    /// </summary>
    public string UserName
    {
        get => _userName;
        set
        {
            if (SetProperty(ref _userName, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.UserName = _userName;
                }
            }
        }
    }

    /// <summary>
    ///     사용자 ID최소 글자수
    /// </summary>
    private const int _userIdMinLength = 3;

    private string _userId;

    /// <summary>
    ///     사용자 ID
    /// </summary>
    public string UserId
    {
        get => _userId;
        set
        {
            if (SetProperty(ref _userId, value))
            {
                IsDuplicationCheckPassed = false;

                if (QueryParameterVM != null)
                {
                    QueryParameterVM.UserId = _userId;
                }
            }
        }
    }

    private int _userSeqId;

    public int UserSeqId
    {
        get => _userSeqId;
        set
        {
            if (SetProperty(ref _userSeqId, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.UserSeqId = _userSeqId;
                }
            }
        }
    }

    /// <summary>
    ///     사용자 비밀번호 최소 글자수
    /// </summary>
    private const int _userPasswordMinLength = 4;

    /// <summary>
    ///     사용자 비밀번호 (입력값, 암호화 전)
    /// </summary>
    private string _userPassword;

    public string UserPassword
    {
        get => _userPassword;
        set
        {
            if (SetProperty(ref _userPassword, value))
            {
                if (QueryParameterVM != null)
                {
                    // The encrypted value is computed only once QueryParameterVM exists, that is,
                    // after LoadAsync has assigned it. Ok sends UserPasswordEncrypted, not the
                    // typed text, so a value typed before then would not be saved.
                    if (string.IsNullOrWhiteSpace(_userPassword))
                    {
                        UserPasswordEncrypted = "";
                    }
                    else
                    {
                        //비밀번호 암호화 처리
                        UserPasswordEncrypted = Util.EncryptKeyAndConvertToBase64(_userPassword, 64, "<encryption-key>");
                    }

                    QueryParameterVM.UserPassword = _userPassword;
                }

                // The match flag is recomputed from both sides on every change; two nulls count as
                // a match. Ok still rejects empty passwords separately.
                IsUserPasswordMatch = _userPassword == UserPasswordConfirm;
            }
        }
    }

    private string _userPasswordEncrypted;

    public string UserPasswordEncrypted
    {
        get => _userPasswordEncrypted;
        set => SetProperty(ref _userPasswordEncrypted, value);
    }

    private string _userPasswordConfirm;

    public string UserPasswordConfirm
    {
        get => _userPasswordConfirm;
        set
        {
            if (SetProperty(ref _userPasswordConfirm, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.UserPasswordConfirm = _userPasswordConfirm;
                }

                IsUserPasswordMatch = UserPassword == _userPasswordConfirm;
            }
        }
    }

    private const int _inputTextMaxLength = 16;

    private const int _orgMinLength = 2;

    private const int _orgMaxLength = 12;

    private bool _isUserPasswordMatch;

    public bool IsUserPasswordMatch
    {
        get => _isUserPasswordMatch;
        set => SetProperty(ref _isUserPasswordMatch, value);
    }

    private bool _isUserPasswordEnabled = true;

    public bool IsUserPasswordEnabled
    {
        get => _isUserPasswordEnabled;
        set => SetProperty(ref _isUserPasswordEnabled, value);
    }

    private string _userPasswordPatternByCellPhoneNumber;

    public string UserPasswordPatternByCellPhoneNumber
    {
        get => _userPasswordPatternByCellPhoneNumber;
        set => SetProperty(ref _userPasswordPatternByCellPhoneNumber, value);
    }

    private string _phoneNumber;

    public string PhoneNumber
    {
        get => _phoneNumber;
        set
        {
            if (SetProperty(ref _phoneNumber, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.PhoneNumber = _phoneNumber;
                }
            }
        }
    }

    private string _cellPhoneNumber;

    public string CellPhoneNumber
    {
        get => _cellPhoneNumber;
        set
        {
            if (SetProperty(ref _cellPhoneNumber, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.CellPhoneNumber = _cellPhoneNumber;
                }
            }
        }
    }

    private bool _isCellPhoneNumberEnabled = true;

    public bool IsCellPhoneNumberEnabled
    {
        get => _isCellPhoneNumberEnabled;
        set => SetProperty(ref _isCellPhoneNumberEnabled, value);
    }

    private string _eMail;

    public string EMail
    {
        get => _eMail;
        set
        {
            if (SetProperty(ref _eMail, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.EMail = _eMail;
                }
            }
        }
    }

    private int _divisionID;

    public int DivisionID
    {
        get => _divisionID;
        set => SetProperty(ref _divisionID, value);
    }

    private string _divisionName;

    public string DivisionName
    {
        get => _divisionName;
        set => SetProperty(ref _divisionName, value);
    }

    private string _organization;

    public string Organization
    {
        get => _organization;
        set => SetProperty(ref _organization, value);
    }

    private string _organizationSub;

    public string OrganizationSub
    {
        get => _organizationSub;
        set => SetProperty(ref _organizationSub, value);
    }

    private int _organizationSubID;

    public int OrganizationSubID
    {
        get => _organizationSubID;
        set => SetProperty(ref _organizationSubID, value);
    }

    private DateTime _expirationDate;

    public DateTime ExpirationDate
    {
        get => _expirationDate;
        set => SetProperty(ref _expirationDate, value);
    }

    private DateTime _displayDateStart = DateTime.Now;

    public DateTime DisplayDateStart
    {
        get => _displayDateStart;
        set => SetProperty(ref _displayDateStart, value);
    }

    private bool _asMeterMan;

    public bool AsMeterMan
    {
        get => _asMeterMan;
        set
        {
            if (SetProperty(ref _asMeterMan, value))
            {
                if (AsMeterMan == false)
                {
                    SelectedMeterManInfo = null;
                }

                if (AuthorityTargetSelected == AuthorityTarget.고객사 && AuthorityTypeSelected == AuthorityType.현장작업자)
                {
                    if (EditMode == EditModeType.MODIFY)
                    {
                        if (AsMeterMan)
                        {
                            if (DivisionSelected != null)
                            {
                                SearchKeywordPlaceholder = $"[{DivisionSelected.Payload.DivisionName}] 검침원을 입력하세요";
                            }
                            else
                            {
                                SearchKeywordPlaceholder = $"사업소를 먼저 선택하세요!";
                                IsPlaceholderTextHighlight = false;
                            }
                        }
                    }
                    else
                    {
                        if (AsMeterMan)
                        {
                            if (DivisionSelected != null)
                            {
                                SearchKeywordPlaceholder = $"[{DivisionSelected.Payload.DivisionName}] 검침원을 입력하세요";
                            }
                            else
                            {
                                SearchKeywordPlaceholder = $"사업소를 먼저 선택하세요!";
                                IsPlaceholderTextHighlight = false;
                            }
                        }
                    }
                }
            }
        }
    }

    private int _meterManId;

    public int MeterManId
    {
        get => _meterManId;
        set
        {
            if (SetProperty(ref _meterManId, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.MeterManId = _meterManId;
                }
            }
        }
    }

    private bool _useAlarmReceiveInfo;

    public bool UseAlarmReceiveInfo
    {
        get => _useAlarmReceiveInfo;
        set => SetProperty(ref _useAlarmReceiveInfo, value);
    }

    private ObservableCollection<UserAlarmReceiveItemInfoDtoViewModel> _userAlarmReceiveInfoItemList = new();

    /// <summary>
    ///     알람 수신 항목 목록
    /// </summary>
    public ObservableCollection<UserAlarmReceiveItemInfoDtoViewModel> UserAlarmReceiveInfoItemList
    {
        get => _userAlarmReceiveInfoItemList;
        set => SetProperty(ref _userAlarmReceiveInfoItemList, value);
    }

    private UserAlarmReceiveItemInfoDtoViewModel _selectedUserAlarmReceiveInfoItem;

    public UserAlarmReceiveItemInfoDtoViewModel SelectedUserAlarmReceiveInfoItem
    {
        get => _selectedUserAlarmReceiveInfoItem;
        set => SetProperty(ref _selectedUserAlarmReceiveInfoItem, value);
    }

    private int _userAlarmReceiveInfoItemSelectCount;

    public int UserAlarmReceiveInfoItemSelectCount
    {
        get => _userAlarmReceiveInfoItemSelectCount;
        set => SetProperty(ref _userAlarmReceiveInfoItemSelectCount, value);
    }

    private int _userAlarmReceiveInfoItemTotalCount;

    public int UserAlarmReceiveInfoItemTotalCount
    {
        get => _userAlarmReceiveInfoItemTotalCount;
        set => SetProperty(ref _userAlarmReceiveInfoItemTotalCount, value);
    }

    
    /// <summary>
    /// Range(0, 25) yields 0 through 24, so 24 can be picked as an end hour.
    /// </summary>
    private IEnumerable<int> _alarmReceiveHourBeginList = Enumerable.Range(0, 25);

    public IEnumerable<int> AlarmReceiveHourBeginList
    {
        get => _alarmReceiveHourBeginList;
        set => SetProperty(ref _alarmReceiveHourBeginList, value);
    }

    private int _alarmReceiveHourBegin = 0;
    public int AlarmReceiveHourBegin
    {
        get => _alarmReceiveHourBegin;
        set => SetProperty(ref _alarmReceiveHourBegin, value);
    }


    private IEnumerable<int> _alarmReceiveHourEndList = Enumerable.Range(0, 25);
    
    public IEnumerable<int> AlarmReceiveHourEndList
    {
        get => _alarmReceiveHourEndList;
        set => SetProperty(ref _alarmReceiveHourEndList, value);
    }

    private int _alarmReceiveHourEnd = 0;
    public int AlarmReceiveHourEnd
    {
        get => _alarmReceiveHourEnd;
        set => SetProperty(ref _alarmReceiveHourEnd, value);
    }

    private bool _isHoliday;
    public bool IsHoliday
    {
        get => _isHoliday;
        set => SetProperty(ref _isHoliday, value);
    }

    private bool _isBulkRcv;
    public bool IsBulkRcv
    {
        get => _isBulkRcv;
        set => SetProperty(ref _isBulkRcv, value);
    }
    

    private UserAlarmReceiveInfoDtoViewModel _userAlarmReceiveInfo;

    public UserAlarmReceiveInfoDtoViewModel UserAlarmReceiveInfo
    {
        get => _userAlarmReceiveInfo;
        set => SetProperty(ref _userAlarmReceiveInfo, value);
    }

    private TreeViewItemByCustomerInfoViewModel _customerByMeterManNode;

    /// <summary>
    ///     고객사 + 사업소 + 검침원 목록
    /// </summary>
    public TreeViewItemByCustomerInfoViewModel CustomerByMeterManNode
    {
        get => _customerByMeterManNode;
        set => SetProperty(ref _customerByMeterManNode, value);
    }

    private IEnumerable<TreeViewItemByDivisionInfoViewModel> _divisionList;

    /// <summary>
    ///     사업소 목록
    /// </summary>
    public IEnumerable<TreeViewItemByDivisionInfoViewModel> DivisionList
    {
        get => _divisionList;
        set => SetProperty(ref _divisionList, value);
    }

    private TreeViewItemByDivisionInfoViewModel _divisionSelected;

    public TreeViewItemByDivisionInfoViewModel DivisionSelected
    {
        get => _divisionSelected;
        set
        {
            if (SetProperty(ref _divisionSelected, value))
            {
                // The reader list is rebuilt on every division change. IsSelected is cleared on
                // the shared tree payloads, so an earlier pick does not stay checked.
                MeterManList.Clear();
                if (_divisionSelected != null)
                {
                    if (_divisionSelected.Payload != null)
                    {
                        var meterManList =
                            _divisionSelected.ChildrenNodeItems.Cast<TreeViewItemByMeterManInfoViewModel>()
                                ?.Select(i => i.Payload);
                        if (!meterManList.IsNullOrEmpty())
                        {
                            foreach (var element in meterManList)
                            {
                                element.IsSelected = false;
                            }

                            MeterManList.AddRange(meterManList);
                        }
                    }
                }

                if (AuthorityTargetSelected == AuthorityTarget.고객사 && AuthorityTypeSelected == AuthorityType.현장작업자)
                {
                    if (EditMode == EditModeType.MODIFY)
                    {
                        if (AsMeterMan)
                        {
                            if (_divisionSelected != null)
                            {
                                SearchKeywordPlaceholder = $"[{_divisionSelected.Payload.DivisionName}] 검침원을 입력하세요";
                                // The stored reader is reselected only when the user has one
                                // (MeterManId above 0) and it belongs to the new division.
                                // Otherwise the selection is cleared.
                                if (MeterManId > 0)
                                {
                                    var meterManInfo = MeterManList.Where(i => i.MeterManId == MeterManId)
                                        .FirstOrDefault();
                                    if (meterManInfo != null)
                                    {
                                        meterManInfo.IsSelected = true;
                                        SelectedMeterManInfo = meterManInfo;
                                    }
                                    else
                                    {
                                        SelectedMeterManInfo = null;
                                    }
                                }
                            }
                            else
                            {
                                SearchKeywordPlaceholder = $"사업소를 먼저 선택하세요!";
                                IsPlaceholderTextHighlight = false;
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (AsMeterMan)
                        {
                            if (_divisionSelected != null)
                            {
                                SearchKeywordPlaceholder = $"[{_divisionSelected.Payload.DivisionName}] 검침원을 입력하세요";
                                return;
                            }
                            else
                            {
                                SearchKeywordPlaceholder = $"사업소를 먼저 선택하세요!";
                                IsPlaceholderTextHighlight = false;
                            }
                        }
                    }
                }
            }
        }
    }

    private IEnumerable<CompanyInfoDtoViewModel> _companyList;

    /// <summary>
    ///     업체 목록
    /// </summary>
    public IEnumerable<CompanyInfoDtoViewModel> CompanyList
    {
        get => _companyList;
        set => SetProperty(ref _companyList, value);
    }

    private CompanyInfoDtoViewModel _companySelected;

    /// <summary>
    ///     선택한 업체 항목
    /// </summary>
    public CompanyInfoDtoViewModel CompanySelected
    {
        get => _companySelected;
        set => SetProperty(ref _companySelected, value);
    }


    private string _searchKeyword;

    public string SearchKeyword
    {
        get => _searchKeyword;
        set
        {
            if (SetProperty(ref _searchKeyword, value))
            {
                // The view is refreshed only when there are readers to filter.
                if (!MeterManList.IsNullOrEmpty())
                {
                    MeterManItemCollectionView?.Refresh();
                }
            }
        }
    }

    private string _searchKeywordPlaceholder = "검침원 이름을 입력하세요";

    public string SearchKeywordPlaceholder
    {
        get => _searchKeywordPlaceholder;
        set => SetProperty(ref _searchKeywordPlaceholder, value);
    }

    private bool? _isPlaceholderTextHighlight;

    public bool? IsPlaceholderTextHighlight
    {
        get => _isPlaceholderTextHighlight;
        set => SetProperty(ref _isPlaceholderTextHighlight, value);
    }

    private MeterManInfoDtoViewModel _selectedMeterManInfo;

    public MeterManInfoDtoViewModel SelectedMeterManInfo
    {
        get => _selectedMeterManInfo;
        set => SetProperty(ref _selectedMeterManInfo, value);
    }

    private ObservableCollection<MeterManInfoDtoViewModel> _meterManList = new();

    /// <summary>
    ///     검침원 목록
    /// </summary>
    public ObservableCollection<MeterManInfoDtoViewModel> MeterManList
    {
        get => _meterManList;
        set => SetProperty(ref _meterManList, value);
    }

    private ListCollectionView _meterManItemCollectionView;

    public ListCollectionView MeterManItemCollectionView
    {
        get
        {
            if (_meterManItemCollectionView == null)
            {
                _meterManItemCollectionView =
                    CollectionViewSource.GetDefaultView(MeterManList) as ListCollectionView;
                _meterManItemCollectionView.Filter = SearchFilter;
                _meterManItemCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription("DivisionId"));

                ((INotifyCollectionChanged)_meterManItemCollectionView).CollectionChanged += (sender, e) =>
                {
                    switch (e.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            if (e.NewItems != null)
                            {
                                foreach (var addedItem in e.NewItems)
                                {
                                    var addedViewModel = (MeterManInfoDtoViewModel)addedItem;
                                }
                            }
                            break;

                        case NotifyCollectionChangedAction.Remove:
                            if (e.OldItems != null)
                            {
                                foreach (var removedItem in e.OldItems)
                                {
                                    var removedViewModel = (MeterManInfoDtoViewModel)removedItem;
                                }
                            }
                            break;

                        case NotifyCollectionChangedAction.Reset:
                            if (e.NewItems != null)
                            {
                                foreach (var addedItem in e.NewItems)
                                {
                                    var addedViewModel = (MeterManInfoDtoViewModel)addedItem;
                                }
                            }
                            break;
                    }
                };
            }

            return _meterManItemCollectionView;
        }
        set => SetProperty(ref _meterManItemCollectionView, value);
    }

    private bool _isDuplicationCheckPassed;

    public bool IsDuplicationCheckPassed
    {
        get => _isDuplicationCheckPassed;
        set => SetProperty(ref _isDuplicationCheckPassed, value);
    }

    private bool _isMobilePatternPasswordVisible;

    public bool IsMobilePatternPasswordVisible
    {
        get => _isMobilePatternPasswordVisible;
        set
        {
            // Any assignment, even of the same value, turns pattern-password use off, so a role
            // change always starts with it unchecked.
            SetProperty(ref _isMobilePatternPasswordVisible, value);
            UseMobilePatternPassword = false;
        }
    }

    private bool _useMobilePatternPassword;

    public bool UseMobilePatternPassword
    {
        get => _useMobilePatternPassword;
        set => SetProperty(ref _useMobilePatternPassword, value);
    }

    private string _cellPhoneNumberForPatternPassword;

    public string CellPhoneNumberForPatternPassword
    {
        get => _cellPhoneNumberForPatternPassword;
        set => SetProperty(ref _cellPhoneNumberForPatternPassword, value);
    }

    private DateTime _expirationDateMax = DateTime.MaxValue;

    #endregion

    #region ICommand

    private RelayCommand<object> _resetInActiveStatusCommand;

    public ICommand ResetInActiveStatusCommand => _resetInActiveStatusCommand ??=
        new RelayCommand<object>(OnResetInActiveStatus, CanResetInActiveStatus);

    private RelayCommand<object> _checkDuplicationCommand;

    public ICommand CheckDuplicationCommand => _checkDuplicationCommand ??=
        new RelayCommand<object>(OnCheckDuplication, CanCheckDuplication);

    private RelayCommand<object> _passwordChangeCommand;

    public ICommand PasswordChangeCommand => _passwordChangeCommand ??=
        new RelayCommand<object>(OnPasswordChange, CanPasswordChange);

    private RelayCommand<object> _generatePasswordPatternCommand;

    public ICommand GeneratePasswordPatternCommand => _generatePasswordPatternCommand ??=
        new RelayCommand<object>(OnGeneratePasswordPattern, CanGeneratePasswordPattern);

    private RelayCommand<object> _useMobilePatternPasswordCommand;

    public ICommand UseMobilePatternPasswordCommand => _useMobilePatternPasswordCommand ??=
        new RelayCommand<object>(OnUseMobilePatternPassword, CanUseMobilePatternPassword);

    private RelayCommand<object> _copyPasswordPatternCommand;

    public ICommand CopyPasswordPatternCommand => _copyPasswordPatternCommand ??=
        new RelayCommand<object>(OnCopyPasswordPattern, CanCopyPasswordPattern);

    private RelayCommand<object> _userAlarmReceiveInfoItemSelectionChangedCommand;

    public ICommand UserAlarmReceiveInfoItemSelectionChangedCommand => _userAlarmReceiveInfoItemSelectionChangedCommand ??=
        new RelayCommand<object>(OnUserAlarmReceiveInfoItemSelectionChanged,
            CanUserAlarmReceiveInfoItemSelectionChanged);


    private RelayCommand<object> _meterManSelectionChangedCommand;

    public ICommand MeterManSelectionChangedCommand => _meterManSelectionChangedCommand ??=
        new RelayCommand<object>(OnMeterManSelectionChanged, CanMeterManSelectionChanged);

    #region Reset In Active Status

    private bool CanResetInActiveStatus(object obj)
    {
        // Reactivation is possible only for a loaded user whose IsUse is false.
        if (SystemConfigUserInfoResultItem == null || SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo == null
                                                   || SystemConfigUserInfoResultItem.UserItem.IsUse)
        {
            return false;
        }

        return true;
    }

    private async void OnResetInActiveStatus(object obj)
    {
        try
        {
            if (!CanResetInActiveStatus(obj))
            {
                return;
            }

            LogUtil.AddLog($"비활성 해제(복구): obj={obj}", LogType.DEBUG);

            if (SystemConfigUserInfoResultItem.UserItem.IsUse)
            {
                DialogManager.Alert(Overlay, $"이미 활성화된 사용자입니다.");
                return;
            }

            DialogReturnType? dialogResult = DialogManager.Confirm(Overlay, $"비활성 상태를 해제(복구) 하시겠습니까?");
            Console.WriteLine($"확인메시지 결과={dialogResult}");
            if (dialogResult == DialogReturnType.YES)
            {
                string errorLog = null;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, caller: "OnResetInActiveStatus");

                    progress?.Report($"{Res.common_Begin}");

                    // The activation call takes a list of sequence ids; here it holds only this
                    // user's id.
                    List<int> UserIdSeqList = [SystemConfigUserInfoResultItem.UserItem.UserSeqId];

                    //사용자 활성화 설정
                    progress?.Report($"비활성 해제(복구)");
                    var queryResult = await MainVM.DataQueryConfigSetUserInfoActivation(UserIdSeqList, true, SetType.UPDATE, showMessagePopup: false);
                    if (queryResult.QueryResult.IsSuccess)
                    {
                        var successList = queryResult.ResultData.SuccessList;
                        var failList = queryResult.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        if (failList.Any())
                        {
                            errorLog = $"비활성 해제(복구) 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                        }
                    }
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog =
                                $"{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog +=
                                $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }
                    }

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery, true);

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }

                // After reactivation both the user list and this dialog reload, so IsUse and the
                // command state are refreshed.
                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(
                    new List<MenuType> { MenuType.환경설정_사용자관리, MenuType.환경설정_사용자관리_등록수정 }));
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region Check Duplication

    private bool CanCheckDuplication(object obj)
    {
        return true;
    }

    private async void OnCheckDuplication(object obj)
    {
        try
        {
            if (!CanCheckDuplication(obj))
            {
                return;
            }

            LogUtil.AddLog($"중복 체크: obj={obj}", LogType.DEBUG);

            if (SystemConfigUserInfoResultItem == null)
            {
                DialogManager.Alert(Overlay, $"사용자정보 설정 객체가 없습니다!");
                return;
            }

            // Writing the trimmed id back through the property also updates
            // QueryParameterVM.UserId.
            UserId = UserId?.Trim();

            if (string.IsNullOrWhiteSpace(UserId))
            {
                DialogManager.Alert(Overlay, $"사용자ID를 입력하세요!");
                return;
            }

            if (_inputTextMaxLength < UserId.Length)
            {
                DialogManager.Alert(Overlay,
                    $"{FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_inputTextMaxLength}");
                return;
            }

            if (_userIdMinLength > UserId.Length)
            {
                DialogManager.Alert(Overlay,
                    $"{FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_userIdMinLength}");
                return;
            }

            QueryParameterVM.UserId = UserId;

            /* 조회 */
            string errorLog = null;
            await RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, caller: "OnCheckDuplication");

                progress?.Report($"{Res.common_Begin}");

                //중복 여부 확인
                progress?.Report($"중복 확인");
                var queryResult = await MainVM.DataQueryConfigUserInfoDuplicationCheck(QueryParameterVM);
                if (queryResult.QueryResult.IsSuccess)
                {
                    // A true result means the id already exists, and the check fails.
                    if (queryResult.ResultData == true)
                    {
                        IsDuplicationCheckPassed = false;
                        DialogManager.Alert(Overlay, $"중복 사용자ID가 존재합니다.");
                    }
                    else
                    {
                        IsDuplicationCheckPassed = true;
                        DialogManager.Alert(Overlay, $"중복 사용자ID가  없습니다.");
                    }
                }
                else
                {
                    errorLog = queryResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog =
                            $"{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                    }
                    else
                    {
                        errorLog +=
                            $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                    }

                    IsDuplicationCheckPassed = false;
                }

                progress?.Report($"{Res.common_End}");
            }, Res.common_OnQuery, true);

            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
                DialogManager.Alert(Overlay, errorLog);
                return;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region Password Change
    private bool CanPasswordChange(object obj)
    {
        return true;
    }

    private async void OnPasswordChange(object obj)
    {
        try
        {
            if (!CanPasswordChange(obj))
            {
                return;
            }

            LogUtil.AddLog($"비밀번호 수정: obj={obj}", LogType.DEBUG);

            // The password fields are unlocked before the server call, so they stay editable even
            // if the change fails.
            IsUserPasswordEnabled = true;

            /* 조회 */
            string errorLog = null;
            await RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, caller: "OnPasswordChange");

                progress?.Report($"{Res.common_Begin}");

                //비밀번호 변경
                progress?.Report($"비밀번호 변경");
                // The request sends QueryParameterVM, which the password setters fill with the
                // plain text, not UserPasswordEncrypted.
                var queryResult = await MainVM.DataQueryConfigChangeUserPassword(QueryParameterVM, SetType.UPDATE, showMessagePopup: false);
                if (queryResult.QueryResult.IsSuccess)
                {
                    DialogManager.Alert(Overlay, queryResult.ResultData?.IsSuccess == true ? $"비밀번호 변경이 성공했습니다!" : $"비밀번호 변경이 실패했습니다!\r\n{queryResult.ErrorLog}");
                }
                else
                {
                    errorLog = $"비밀번호 변경이 실패했습니다!\r\n{queryResult.ErrorLog}";
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog =
                            $"{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                    }
                    else
                    {
                        errorLog +=
                            $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                    }

                    IsDuplicationCheckPassed = false;
                }

                progress?.Report($"{Res.common_End}");
            }, Res.common_OnQuery, true);

            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
                DialogManager.Alert(Overlay, errorLog);
                return;
            }

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region Generate Password Pattern

    private bool CanGeneratePasswordPattern(object obj)
    {
        return true;
    }

    private async void OnGeneratePasswordPattern(object obj)
    {
        try
        {
            if (!CanGeneratePasswordPattern(obj))
            {
                return;
            }

            LogUtil.AddLog($"비밀번호 패턴 생성: obj={obj}", LogType.DEBUG);


            if (string.IsNullOrWhiteSpace(CellPhoneNumber))
            {
                DialogManager.Alert(Overlay, $"휴대전화번호를 입력하세요!");
                return;
            }

            if (!CellPhoneNumber.IsValidCellPhoneNumber())
            {
                DialogManager.Alert(Overlay, $"올바른 휴대전화번호를 입력하세요!");
                return;
            }

            UserPasswordPatternByCellPhoneNumber =
                CellPhoneNumber.GeneratePasswordFromCellPhoneNumber("a!b", true);

            string errorLog = null;
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
                DialogManager.Alert(Overlay, errorLog);
                return;
            }

            
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region Use Mobile Pattern Password

    private bool CanUseMobilePatternPassword(object obj)
    {
        return true;
    }

    /// <summary>
    ///     모바일 패턴 비밀번호 처리 사용
    /// </summary>
    /// <param name="obj"></param>
    private async void OnUseMobilePatternPassword(object obj)
    {
        try
        {
            if (!CanUseMobilePatternPassword(obj))
            {
                return;
            }

            LogUtil.AddLog($"모바일 패턴 비밀번호 처리 사용: obj={obj}", LogType.DEBUG);


            if (UseMobilePatternPassword)
            {
                if (string.IsNullOrWhiteSpace(CellPhoneNumberForPatternPassword))
                {
                    DialogManager.Alert(Overlay, $"휴대전화번호를 입력하세요!");
                    UseMobilePatternPassword = false;
                    return;
                }

                if (!CellPhoneNumberForPatternPassword.IsValidCellPhoneNumber())
                {
                    DialogManager.Alert(Overlay, $"올바른 휴대전화번호를 입력하세요!");
                    UseMobilePatternPassword = false;
                    return;
                }

                if (EditMode == EditModeType.NEW)
                {
                    // The user id is derived from the number only for new users; in Modify and
                    // View the existing id is kept.
                    UserId = CellPhoneNumberForPatternPassword.GenerateUserIdFromCellPhoneNumber();
                }

                UserPasswordPatternByCellPhoneNumber =
                    CellPhoneNumberForPatternPassword.GeneratePasswordFromCellPhoneNumber("a!b", true);

                // In Modify mode the pattern password is applied only after PasswordChangeCommand
                // has unlocked the password fields. Otherwise only a warning is shown.
                if (EditMode == EditModeType.NEW || (EditMode == EditModeType.MODIFY && IsUserPasswordEnabled))
                {
                    UserPassword = UserPasswordPatternByCellPhoneNumber;
                    UserPasswordConfirm = UserPasswordPatternByCellPhoneNumber;
                }
                else
                {
                    Overlay.ToastAsync($"수정모드에서는 패턴 비밀번호 사용전 비밀번호 수정 버튼을 먼저 눌러야합니다.");
                    DialogManager.Alert(Overlay,
                        $"수정모드에서는 패턴 비밀번호 사용전 비밀번호 수정 버튼을 먼저 눌러야합니다.");
                }

                // The mobile number and the lock on both fields are applied even when the pattern
                // was not copied into the password. This keeps the number used for the pattern in
                // the saved record.
                CellPhoneNumber = CellPhoneNumberForPatternPassword;
                IsUserPasswordEnabled = false;
                IsCellPhoneNumberEnabled = false;
            }
            else
            {
                UserPasswordPatternByCellPhoneNumber = null;
                // A password that is wiped here opens the fields again in Modify too, so Ok checks
                // a new password instead of saving an empty one.
                var isPasswordCleared = !string.IsNullOrEmpty(UserPassword);
                // The chained assignment clears UserPassword first, which also clears
                // UserPasswordEncrypted, and then clears the confirmation.
                UserPasswordConfirm = UserPassword = null;

                UseMobilePatternPassword = false;

                if (EditMode == EditModeType.NEW || isPasswordCleared)
                {
                    IsUserPasswordEnabled = true;
                }

                IsCellPhoneNumberEnabled = true;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region Copy Password Pattern

    private bool CanCopyPasswordPattern(object obj)
    {
        return true;
    }

    private async void OnCopyPasswordPattern(object obj)
    {
        try
        {
            if (!CanCopyPasswordPattern(obj))
            {
                return;
            }

            LogUtil.AddLog($"모바일 패턴 비밀번호 복사: obj={obj}", LogType.DEBUG);


            if (string.IsNullOrWhiteSpace(UserPasswordPatternByCellPhoneNumber))
            {
                Overlay.ToastAsync($"생성된 패턴조합 비밀번호가 없습니다");
                return;
            }

            UtilUI.SetClipboardText(UserPasswordPatternByCellPhoneNumber);
            Overlay.ToastAsync($"패턴조합 비밀번호를 클립보드에 복사했습니다");
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region User Alarm Receive Info Item Selection Changed

    private bool CanUserAlarmReceiveInfoItemSelectionChanged(object obj)
    {
        return true;
    }

    private async void OnUserAlarmReceiveInfoItemSelectionChanged(object obj)
    {
        try
        {
            if (!CanUserAlarmReceiveInfoItemSelectionChanged(obj))
            {
                return;
            }

            LogUtil.AddLog($"알람수신항목 선택: obj={obj}", LogType.DEBUG);

            if (obj is UserAlarmReceiveItemInfoDtoViewModel selectedItem)
            {
                var isSelected = selectedItem.IsSelected;

                //알람수신항목은 다중 선택
                selectedItem.IsSelected = !isSelected;

                if (!UserAlarmReceiveInfoItemList.IsNullOrEmpty())
                {
                    UserAlarmReceiveInfoItemSelectCount = UserAlarmReceiveInfoItemList?.Where(i => i.IsSelected)?.Count() ?? 0;
                }
            }
        }
        catch (Exception e)
        {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region Meter Man Selection Changed

    private bool CanMeterManSelectionChanged(object obj)
    {
        return true;
    }

    private void OnMeterManSelectionChanged(object obj)
    {
        try
        {
            if (!CanMeterManSelectionChanged(obj))
            {
                return;
            }

            LogUtil.AddLog($"검침원 선택: obj={obj}", LogType.DEBUG);

            if (obj is MeterManInfoDtoViewModel selectedItem)
            {
                var isSelected = selectedItem.IsSelected;
                // Meter readers are single-select. Clicking the current reader clears it; clicking
                // another one deselects all others.
                SelectedMeterManInfo = null; //기존 선택값 초기화

                foreach (var element in MeterManList)
                {
                    if (element == selectedItem)
                    {
                        element.IsSelected = !isSelected;

                        if (element.IsSelected)
                        {
                            SelectedMeterManInfo = selectedItem;
                        }
                    }
                    else
                    {
                        element.IsSelected = false; //기존 선택값 초기화
                    }
                }
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #endregion

    #region Method

    public override async void Ok(object obj)
    {
        try
        {
            LogUtil.AddLog($" {OkContents}");

            var now = DateTime.Now;

            if (SystemConfigUserInfoResultItem == null)
            {
                DialogManager.Alert(Overlay, $"사용자정보 설정 객체가 없습니다!");
                return;
            }

            //권한 항목 유효성 검사
            if (AuthorityTargetSelected == AuthorityTarget.Unknown)
            {
                DialogManager.Alert(Overlay, $"권한대상이 선택되지 않았습니다.");
                return;
            }

            if (AuthorityTypeSelected == AuthorityType.Unknown)
            {
                DialogManager.Alert(Overlay, $"권한타입이 선택되지 않았습니다.");
                return;
            }

            if (AuthorityInfoSelected == null)
            {
                DialogManager.Alert(Overlay, $"권한정보가 선택되지 않았습니다.");
                return;
            }

            UserId = UserId?.Trim();

            if (string.IsNullOrWhiteSpace(UserId))
            {
                DialogManager.Alert(Overlay, $"사용자ID를 입력하세요!");
                return;
            }

            if (_inputTextMaxLength < UserId.Length)
            {
                DialogManager.Alert(Overlay,
                    $"사용자ID: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_inputTextMaxLength}");
                return;
            }

            if (_userIdMinLength > UserId.Length)
            {
                DialogManager.Alert(Overlay,
                    $"사용자ID: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_userIdMinLength}");
                return;
            }

            // The duplicate-id check is skipped only in Modify mode, where the id already exists.
            // Both Create and View require a passed check.
            if (EditMode != EditModeType.MODIFY && IsDuplicationCheckPassed == false)
            {
                DialogManager.Alert(Overlay, $"중복 검사를 수행하세요!");
                return;
            }

            UserName = UserName?.Trim();

            if (string.IsNullOrWhiteSpace(UserName))
            {
                DialogManager.Alert(Overlay, $"사용자명을 입력하세요!");
                return;
            }

            if (_inputTextMaxLength < UserName.Length)
            {
                DialogManager.Alert(Overlay,
                    $"사용자명: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_inputTextMaxLength}");
                return;
            }

            if (_userNameMinLength > UserName.Length)
            {
                DialogManager.Alert(Overlay,
                    $"사용자명: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_userNameMinLength}");
                return;
            }

            //수정모드에서는 비밀번호 수정이 허용된 경우에만 비밀번호를 검사한다
            if (EditMode == EditModeType.NEW ||
                (EditMode == EditModeType.MODIFY && IsUserPasswordEnabled))
            {
                UserPassword = UserPassword?.Trim();

                if (string.IsNullOrWhiteSpace(UserPassword))
                {
                    DialogManager.Alert(Overlay, $"비밀번호를 입력하세요!");
                    return;
                }

                if (_inputTextMaxLength < UserPassword.Length)
                {
                    DialogManager.Alert(Overlay,
                        $"비밀번호: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_inputTextMaxLength}");
                    return;
                }

                if (_userPasswordMinLength > UserPassword.Length)
                {
                    DialogManager.Alert(Overlay,
                        $"비밀번호: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_userPasswordMinLength}");
                    return;
                }

                UserPasswordConfirm = UserPasswordConfirm?.Trim();

                if (string.IsNullOrWhiteSpace(UserPasswordConfirm))
                {
                    DialogManager.Alert(Overlay, $"비밀번호 확인 항목을 입력하세요!");
                    return;
                }

                if (_inputTextMaxLength < UserPasswordConfirm.Length)
                {
                    DialogManager.Alert(Overlay,
                        $"비밀번호 확인: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_inputTextMaxLength}");
                    return;
                }

                if (_userPasswordMinLength > UserPasswordConfirm.Length)
                {
                    DialogManager.Alert(Overlay,
                        $"비밀번호 확인: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_userPasswordMinLength}");
                    return;
                }

                // The match flag is read after trimming, and trimming reassigns both properties,
                // so the setters have already refreshed it.
                if (IsUserPasswordMatch == false)
                {
                    DialogManager.Alert(Overlay, $"비밀번호가 일치하지 않습니다!");
                    return;
                }
            }

            PhoneNumber = PhoneNumber?.Trim();

            //부서 전화번호
            if (!string.IsNullOrWhiteSpace(PhoneNumber))
            {
                if (PhoneNumber.IsValidPhoneNumber() == false)
                {
                    DialogManager.Alert(Overlay, $"올바른 전화번호를 입력하세요!");
                    return;
                }
            }

            CellPhoneNumber = CellPhoneNumber?.Trim();
            // A mobile number is mandatory only for mobile authorities. For other users it is
            // optional but must still be valid when given. Either way it is stored in the form
            // produced by FormatAsCellPhoneNumber.
            if (AuthorityInfoSelected.IsMobileUser)
            {
                if (string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    DialogManager.Alert(Overlay, $"휴대전화번호를 입력하세요!");
                    return;
                }

                if (CellPhoneNumber.IsValidCellPhoneNumber() == false)
                {
                    DialogManager.Alert(Overlay, $"올바른 휴대전화번호를 입력하세요!");
                    return;
                }

                CellPhoneNumber = CellPhoneNumber.FormatAsCellPhoneNumber();
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    if (CellPhoneNumber.IsValidCellPhoneNumber() == false)
                    {
                        DialogManager.Alert(Overlay, $"올바른 휴대전화번호를 입력하세요!");
                        return;
                    }

                    CellPhoneNumber = CellPhoneNumber.FormatAsCellPhoneNumber();
                }
            }

            
            if (UseAlarmReceiveInfo == true && UserAlarmReceiveInfoItemList?.Count() <= 0)
            {
                DialogManager.Alert(Overlay, $"알람 수신 항목을 선택하세요!");
                return;
            }

            if (AuthorityTargetSelected == AuthorityTarget.고객사 && DivisionSelected == null)
            {
                DialogManager.Alert(Overlay, $"사업소를 선택하세요!");
                return;
            }

            if (AuthorityTargetSelected == AuthorityTarget.업체 && CompanySelected == null)
            {
                DialogManager.Alert(Overlay, $"업체를 선택하세요!");
                return;
            }

            Organization = Organization?.Trim();
            if (string.IsNullOrWhiteSpace(Organization))
            {
                DialogManager.Alert(Overlay, $"상위 소속을 입력하세요!");
                return;
            }

            if (_orgMaxLength < Organization.Length)
            {
                DialogManager.Alert(Overlay,
                    $"상위 소속: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_orgMaxLength}");
                return;
            }

            if (_orgMinLength > Organization.Length)
            {
                DialogManager.Alert(Overlay,
                    $"상위 소속: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_orgMinLength}");
                return;
            }

            OrganizationSub = OrganizationSub?.Trim();
            if (string.IsNullOrWhiteSpace(OrganizationSub))
            {
                DialogManager.Alert(Overlay, $"하위 소속을 입력하세요!");
                return;
            }

            if (_orgMaxLength < OrganizationSub.Length)
            {
                DialogManager.Alert(Overlay,
                    $"하위 소속: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_orgMaxLength}");
                return;
            }

            if (_orgMinLength > OrganizationSub.Length)
            {
                DialogManager.Alert(Overlay,
                    $"하위 소속: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_orgMinLength}");
                return;
            }

            //외부사용자에게만 유효기간 처리함
            if (AuthorityTargetSelected == AuthorityTarget.업체)
            {
                // UnixEpoch or earlier is treated as "no date chosen".
                if (ExpirationDate <= DateTime.UnixEpoch)
                {
                    DialogManager.Alert(Overlay, $"유효기간을 선택하세요!");
                    return;
                }
            }

            // For a Division Mobile user linked as a meter reader, the save is blocked until a
            // reader is picked. That is why the save step below can assume SelectedMeterManInfo is
            // set.
            if (AuthorityTargetSelected == AuthorityTarget.고객사 && AuthorityTypeSelected == AuthorityType.현장작업자 &&
                AsMeterMan)
            {
                if (SelectedMeterManInfo == null)
                {
                    DialogManager.Alert(Overlay, $"검침원을 선택하세요!");
                    return;
                }
            }

            //등록하시겠습니까?
            DialogReturnType? dialogResult =
                DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
            Console.WriteLine($"확인메시지 결과={dialogResult}");
            if (dialogResult == DialogReturnType.YES)
            {
                string errorLog = null;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, caller: "Ok");

                    progress?.Report($"{Res.common_Begin}");

                    //사용자설정
                    progress?.Report($"사용자설정");
                    var setType = SetType.INSERT;

                    SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo = AuthorityInfoSelected;
                    SystemConfigUserInfoResultItem.UserItem.UserID = UserId;
                    SystemConfigUserInfoResultItem.UserItem.UserName = UserName;
                    SystemConfigUserInfoResultItem.UserItem.UserPassword = UserPasswordEncrypted;

                    SystemConfigUserInfoResultItem.UserItem.DepartmentPhoneNumber = PhoneNumber;
                    SystemConfigUserInfoResultItem.UserItem.UserPhoneNumber = CellPhoneNumber;
                    SystemConfigUserInfoResultItem.UserItem.UserEMail = EMail;

                    // DivisionID from this view model is the default; Division users then take the
                    // id and name of the selected division.
                    SystemConfigUserInfoResultItem.UserItem.DivisionID = DivisionID;
                    if (AuthorityTargetSelected == AuthorityTarget.고객사)
                    {
                        SystemConfigUserInfoResultItem.UserItem.DivisionID = DivisionSelected.Payload.DivisionId;
                        SystemConfigUserInfoResultItem.UserItem.DivisionName = DivisionSelected.Payload.DivisionName;
                    }

                    if (CompanySelected != null)
                    {
                        SystemConfigUserInfoResultItem.UserItem.CompanyID = CompanySelected.CompanyId;                        
                    }

                    SystemConfigUserInfoResultItem.UserItem.Organization = Organization;
                    SystemConfigUserInfoResultItem.UserItem.OrganizationSub = OrganizationSub;

                    SystemConfigUserInfoResultItem.UserItem.ExpirationDate = ExpirationDate;

                    //검침원
                    if (AuthorityTargetSelected == AuthorityTarget.고객사 && AuthorityTypeSelected == AuthorityType.현장작업자)
                    {
                        if (AsMeterMan)
                        {
                            if (SelectedMeterManInfo != null)
                            {
                                SystemConfigUserInfoResultItem.UserItem.MeterManId = SelectedMeterManInfo.MeterManId;

                            }
                        }
                        else
                        {
                            // Unlinking writes 0, the same value QueryAsync reads back as "not a
                            // meter reader". Users who are not Division Mobile keep whatever
                            // MeterManId the DTO already has.
                            SystemConfigUserInfoResultItem.UserItem.MeterManId = 0;
                        }

                    }

                    //사용자 알람수신정보 설정
                    if (UseAlarmReceiveInfo == true)
                    {
                        //상위 DTO가 알람수신정보 상세 Dto 항목을 품게됨
                        if (SystemConfigUserInfoResultItem.UserAlarmReceiveInfo == null)
                        {
                            SystemConfigUserInfoResultItem.UserAlarmReceiveInfo = new UserAlarmReceiveInfoDtoViewModel();
                        }

                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.RcvStartHour = AlarmReceiveHourBegin;
                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.RcvEndHour = AlarmReceiveHourEnd;
                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.IsHoliday = IsHoliday;
                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.IsBulkRcv = IsBulkRcv;

                        // Only the checked alarm items are sent, and each one gets the current
                        // administrator as its modifier.
                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList = UserAlarmReceiveInfoItemList
                            .Where(i => i.IsSelected).ToList();

                        if (SystemConfigUserInfoResultItem.UserAlarmReceiveInfo != null)
                        {
                            SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.UpdateBaseDmlData(UserInfo.UserID, 
                                UserInfo.UserSeqId, now, UserInfo);
                        }

                        if (!SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList.IsNullOrEmpty())
                        {
                            foreach (var element in SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList)
                            {
                                element.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                            }
                        }
                    }
                    else
                    {
                        // Turning alarm receiving off sends no alarm header, while the item list
                        // in the DTO is left as it was.
                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfo = null;
                    }

                    //수정모드인 경우
                    if (EditMode == EditModeType.MODIFY)
                    {
                        setType = SetType.UPDATE;
                    } //신규 등록인 경우
                    else
                    {
                        // Only new users are created active and valid; in Modify these flags are
                        // sent as they were loaded.
                        SystemConfigUserInfoResultItem.UserItem.IsUse = true;
                        SystemConfigUserInfoResultItem.UserItem.IsValidUser = true;
                    }

                    SystemConfigUserInfoResultItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                    if (SystemConfigUserInfoResultItem.UserItem != null)
                    {
                        //사용자 정보 수정 일자 세팅
                        if (SystemConfigUserInfoResultItem.UserItem.SaveTime <= DateTime.UnixEpoch)
                        {
                            SystemConfigUserInfoResultItem.UserItem.SaveTime = now;
                        }

                        if (string.IsNullOrWhiteSpace(SystemConfigUserInfoResultItem.UserItem.SaveUserID))
                        {
                            SystemConfigUserInfoResultItem.UserItem.SaveUserID = UserInfo.UserID;
                            SystemConfigUserInfoResultItem.UserItem.SaveUserSequenceID = UserInfo.UserSeqId;

                            if (UserInfo != null)
                            {
                                SystemConfigUserInfoResultItem.UserItem.SaveUserInfo = UserInfo;
                            }
                        }

                        SystemConfigUserInfoResultItem.UserItem.ModifyTime = now;
                        SystemConfigUserInfoResultItem.UserItem.ModifyUserID = UserInfo.UserID;
                        SystemConfigUserInfoResultItem.UserItem.ModifyUserSequenceID = UserInfo.UserSeqId;

                        if (UserInfo != null)
                        {
                            SystemConfigUserInfoResultItem.UserItem.ModifyUserInfo = UserInfo;
                        }

                        //AuthorityInfo 수정 일자 세팅
                        if (SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo
                                .SaveTime <= DateTime.UnixEpoch)
                        {
                            SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.SaveTime = now;
                        }

                        if (string.IsNullOrWhiteSpace(SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.SaveUserID))
                        {
                            SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.SaveUserID = UserInfo.UserID;
                            SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.SaveUserSequenceID =
                                UserInfo.UserSeqId;

                            if (UserInfo != null)
                            {
                                SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.SaveUserInfo = UserInfo;
                            }
                        }

                        SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.ModifyTime = now;
                        SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.ModifyUserID = UserInfo.UserID;
                        SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.ModifyUserSequenceID =
                            UserInfo.UserSeqId;

                        if (UserInfo != null)
                        {
                            SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo.ModifyUserInfo = UserInfo;
                        }
                    }

                    var queryResult = await MainVM.DataQueryConfigSetUserInfo(SystemConfigUserInfoResultItem, setType, showMessagePopup: false);
                    if (queryResult.QueryResult.IsSuccess)
                    {
                        LogUtil.AddLog($"isSuccess={queryResult.ResultData.IsSuccess} / userItem={queryResult.ResultData.Data}", LogType.INFO);
                        if (queryResult.ResultData.IsSuccess != true)
                        {
                            errorLog = string.IsNullOrWhiteSpace(queryResult.ErrorLog) ? "사용자 정보 저장에 실패했습니다." : queryResult.ErrorLog;
                        }

                        // Only the list screen is told to reload, since this dialog closes right
                        // after.
                        MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(
                            new List<MenuType> { MenuType.환경설정_사용자관리 }));

                    }
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog =
                                $"{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog +=
                                $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }
                    }

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery, true);

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }

                // The dialog closes only after a successful save. On failure it stays open with
                // the entered data.
                base.Ok(obj);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            LogStr = "";
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }

    public override void Cancel(object obj)
    {
        var dialogResult =
            DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
        Console.WriteLine($"확인메시지 결과={dialogResult}");
        if (dialogResult == DialogReturnType.YES)
        {
            base.Cancel(obj);
        }
    }

    /// <summary>
    /// 뷰모델의 상태 초기화
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        try
        {
            await base.LoadAsync(loadParam, caller);

            IsBusy = true;

            // The default alarm items are one per AlarmRcvItemType except Null, created
            // unselected. In Create mode they carry the current administrator's sequence id.
            var userAlarmReceiveInfoItemList = Enum.GetValues<AlarmRcvItemType>().Where(i => i != AlarmRcvItemType.NONE)
                .Select(i => new UserAlarmReceiveItemInfoDtoViewModel
                {
                    UserSeqId = UserInfo.UserSeqId, AlarmRcvItemType = i
                });

            // loadParam is expected as a two-element tuple: the query parameter first, then the
            // edit mode. Any other shape only sets LogStr.
            if (loadParam is ITuple tuple && tuple.Length == 2 && tuple[0] is
                    SystemConfigQueryParameterDtoViewModel queryParam
                && tuple[1] is EditModeType editModeValue)
            {
                QueryParameterVM = queryParam;
                EditMode = editModeValue;

                // In View and Modify the password fields start locked; PasswordChangeCommand or
                // the pattern-password flow unlocks them. The alarm items are keyed to the queried
                // user's sequence id rather than the logged-in administrator's.
                if (EditMode != EditModeType.NEW)
                {
                    IsUserPasswordEnabled = false;

                    userAlarmReceiveInfoItemList = Enum.GetValues<AlarmRcvItemType>()
                        .Where(i => i != AlarmRcvItemType.NONE)
                        .Select(i => new UserAlarmReceiveItemInfoDtoViewModel()
                        {
                            UserSeqId = queryParam.UserSeqId, AlarmRcvItemType = i
                        });
                }
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // These search fields are cleared so that leftovers from the list screen do not narrow
            // the authority query. If loadParam was not the expected tuple, QueryParameterVM is
            // still null here and the exception goes to the catch below.
            QueryParameterVM!.AuthoritySearchType = AuthoritySearchType.ALL;
            QueryParameterVM!.SearchInt = 0;
            QueryParameterVM!.SearchText = null;
            QueryParameterVM!.IsContainInActive = false;

            // The authority list has to be loaded before QueryAsync runs, because QueryAsync looks
            // up the user's authority in AuthorityInfoList by key, id and name.
            await QueryAuthorityInfoListAsync(QueryParameterVM);

            // The items are built before the user query, so QueryAsync can mark the stored ones as
            // selected instead of replacing the list.
            UserAlarmReceiveInfoItemList.Clear();
            UserAlarmReceiveInfoItemList.AddRange(userAlarmReceiveInfoItemList);

            UserAlarmReceiveInfoItemTotalCount = UserAlarmReceiveInfoItemList.Count();


            if (EditMode == EditModeType.VIEW || EditMode == EditModeType.MODIFY)
            {
                await QueryAsync(QueryParameterVM);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
                return;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;

            LogStr = null;
        }
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // This reloads with the stored LoadParam, not the argument passed in.
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    ///     메시징 초기화
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;

        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            if (message != null)
            {
                if (message.TargetList.Contains(MenuType.환경설정_사용자관리_등록수정))
                {
                    await ReLoadAsync(caller: "InitMessaging"); //재귀호출 방지
                }
            }
        });
    }

    public override void Destroyed()
    {
        base.Destroyed();
        // Unregistering stops reload messages from reaching a closed dialog.
        MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
    }

    public async Task QueryAsync(SystemConfigQueryParameterDtoViewModel queryParam)
    {
        try
        {
            if (queryParam == null)
            {
                LogStr = $"조회 파라미터가 없습니다!";
            }
            else
            {
                string errorLog = null;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, caller: "QueryAsync");

                    progress?.Report($"{Res.common_Begin}");

                    var queryResult = await MainVM.DataQueryConfigGetUserInfo(queryParam);
                    if (queryResult.QueryResult.IsSuccess)
                    {
                        if (queryResult.ResultData == null)
                        {
                            Overlay.ToastAsync($"응답 사용자정보 객체가 NULL입니다.");
                        }
                        else
                        {
                            SystemConfigUserInfoResultItem = queryResult.ResultData;

                            // Target must be set before type. The target setter replaces
                            // AuthorityTypeList and resets the type to its first entry, so setting
                            // the type first would be overwritten.
                            AuthorityTargetSelected = SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo!.AuthorityTarget;
                            AuthorityTypeSelected = SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo!.AuthorityType;

                            {
                                var authKey = SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo!.AuthorityKey;
                                var authId = SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo!.AuthorityId;
                                var authName = SystemConfigUserInfoResultItem.UserItem.AuthorityItemInfo!.AuthorityName;

                                errorLog = $"사용자조회결과:AuthorityKey={authKey} / AuthorityId={authId} / AuthorityName={authName}";
                                LogUtil.AddLog(errorLog, LogType.INFO);
                                Overlay.ToastAsync(errorLog);

                                var authorityInfoSelected = AuthorityInfoList.Where(i => i.AuthorityKey == authKey && i.AuthorityId == authId && i.AuthorityName == authName).FirstOrDefault();
                                if (authorityInfoSelected == null)
                                {
                                    errorLog = $"유효한 사용자 권한 항목이 없습니다!:AuthorityKey={authKey} / AuthorityId={authId} / AuthorityName={authName}"; 
                                    LogUtil.AddLog(errorLog, LogType.INFO);
                                    Overlay.ToastAsync(errorLog);
                                    // When the stored authority is no longer in the list, the
                                    // first item of the filtered view becomes current, and the
                                    // user's own entry is not restored.
                                    AuthorityInfoItemCollectionView.MoveCurrentToFirst();
                                }
                                else
                                {
                                    AuthorityInfoSelected = authorityInfoSelected;
                                }                                
                            }
                           

                            UserId = SystemConfigUserInfoResultItem.UserItem.UserID;
                            UserName = SystemConfigUserInfoResultItem.UserItem.UserName;
                            UserPasswordEncrypted = SystemConfigUserInfoResultItem.UserItem.UserPassword;
                            PhoneNumber = SystemConfigUserInfoResultItem.UserItem.DepartmentPhoneNumber;
                            CellPhoneNumber = SystemConfigUserInfoResultItem.UserItem.UserPhoneNumber;
                            EMail = SystemConfigUserInfoResultItem.UserItem.UserEMail;

                            
                            // MeterManId is set before DivisionSelected and AsMeterMan, because
                            // both the division setter and the block below match MeterManList
                            // against it.
                            MeterManId = SystemConfigUserInfoResultItem.UserItem.MeterManId;

                            if (SystemConfigUserInfoResultItem.UserAlarmReceiveInfo != null)
                            {
                                UseAlarmReceiveInfo = true;
                                AlarmReceiveHourBegin = SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.RcvStartHour;
                                AlarmReceiveHourEnd = SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.RcvEndHour;
                                IsHoliday = SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.IsHoliday;
                                IsBulkRcv = SystemConfigUserInfoResultItem.UserAlarmReceiveInfo.IsBulkRcv;
                            }
                            else
                            {
                                UseAlarmReceiveInfo = false;
                                // With no stored alarm settings, the hours fall back to 0 and
                                // holidays are on by default.
                                AlarmReceiveHourBegin = AlarmReceiveHourBeginList.First();
                                AlarmReceiveHourEnd = AlarmReceiveHourEndList.First();

                                IsHoliday = true;
                                IsBulkRcv = false;
                            }

                            if (!SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList.IsNullOrEmpty())
                            {
                                // When the list is already filled, only IsSelected flags are set
                                // and the list itself is not replaced. Items the user never stored
                                // stay unselected, so all item types remain offered.
                                if (UserAlarmReceiveInfoItemList.Count() == 0)
                                {
                                    UserAlarmReceiveInfoItemList.AddRange(SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList);
                                }
                                else if (UserAlarmReceiveInfoItemList.Count() > 0)
                                {
                                    var beforeItemsAlarmRcvItemTypes =
                                        SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList.Select(i =>
                                            i.AlarmRcvItemType);
                                    // Every item, selected or not, takes the sequence id of the
                                    // first stored item, so the items sent back on save belong to
                                    // that user.
                                    var firstItemUserSeqId = SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList
                                        .First().UserSeqId;
                                    foreach (var item in UserAlarmReceiveInfoItemList)
                                    {
                                        item.UserSeqId = firstItemUserSeqId;

                                        var selectedUserAlarmReceiveInfo =
                                            SystemConfigUserInfoResultItem.UserAlarmReceiveInfoItemList.Where(i =>
                                                i.AlarmRcvItemType == item.AlarmRcvItemType).FirstOrDefault();
                                        if (selectedUserAlarmReceiveInfo != null)
                                        {
                                            item.IsSelected = true;
                                        }
                                    }


                                }

                                UserAlarmReceiveInfoItemSelectCount =
                                    UserAlarmReceiveInfoItemList?.Where(i => i.IsSelected)?.Count() ?? 0;
                            }

                            {
                                var divisionID = SystemConfigUserInfoResultItem.UserItem.DivisionID;
                                var divisionName = SystemConfigUserInfoResultItem.UserItem.DivisionName;

                                // The division is looked up only for Division users. Setting
                                // DivisionSelected also refills MeterManList, which the
                                // meter-reader matching further down depends on.
                                if (AuthorityTargetSelected == AuthorityTarget.고객사)
                                {
                                    var divisionSelected = DivisionList.Where(i => i.Payload.DivisionId == divisionID).FirstOrDefault();
                                    if (divisionSelected == null)
                                    {
                                        errorLog = $"유효한 사업소 항목이 없습니다!:DivisionId={divisionID}";
                                        LogUtil.AddLog(errorLog, LogType.INFO);
                                        Overlay.ToastAsync(errorLog);
                                        DivisionSelected = null;
                                    }
                                    else
                                    {
                                        DivisionSelected = divisionSelected;
                                    }
                                }
                            }

                            {
                                var companyID = SystemConfigUserInfoResultItem.UserItem.CompanyID;                                

                                var companySelected = CompanyList.Where(i => i.CompanyId == companyID).FirstOrDefault();
                                if (companySelected == null)
                                {
                                    if (AuthorityTargetSelected == AuthorityTarget.업체)
                                    {
                                        errorLog = $"유효한 업체 항목이 없습니다!:CompanyId={companyID}";
                                        LogUtil.AddLog(errorLog, LogType.INFO);
                                        Overlay.ToastAsync(errorLog);    
                                    }
                                    CompanySelected = null;
                                }
                                else
                                {
                                    CompanySelected = companySelected;
                                }
                            }

                            Organization = SystemConfigUserInfoResultItem.UserItem.Organization;
                            OrganizationSub = SystemConfigUserInfoResultItem.UserItem.OrganizationSub;

                            // The stored expiration date is shown only for External users. Other
                            // users keep the one-year default from the constructor.
                            if (AuthorityTargetSelected == AuthorityTarget.업체)
                            {
                                ExpirationDate = SystemConfigUserInfoResultItem.UserItem.ExpirationDate;
                            }

                            // AsMeterMan follows the stored id: any id of 0 or below means no
                            // meter-reader link. Setting it to false also clears
                            // SelectedMeterManInfo.
                            if (SystemConfigUserInfoResultItem.UserItem.MeterManId <= 0)
                            {
                                AsMeterMan = false;
                            }
                            else
                            {
                                AsMeterMan = true;
                            }

                            // The meter reader is reselected only for a Division Mobile user in
                            // Modify mode with a division found. In View mode it stays unselected.
                            if (AuthorityTargetSelected == AuthorityTarget.고객사 && AuthorityTypeSelected == AuthorityType.현장작업자)
                            {
                                if (EditMode == EditModeType.MODIFY)
                                {
                                    if (AsMeterMan)
                                    {
                                        if (DivisionSelected != null)
                                        {
                                            if (MeterManId > 0)
                                            {
                                                var meterManInfo = MeterManList.Where(i => i.MeterManId == MeterManId).FirstOrDefault();
                                                if (meterManInfo != null)
                                                {
                                                    meterManInfo.IsSelected = true;
                                                    SelectedMeterManInfo = meterManInfo;
                                                }
                                                else
                                                {
                                                    SelectedMeterManInfo = null;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog =
                                $"{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog +=
                                $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }

                        LogStr = errorLog;
                    }

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery, true);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }

    public async Task QueryAuthorityInfoListAsync(SystemConfigQueryParameterDtoViewModel queryParam)
    {
        try
        {
            LogStr = null;

            string errorLog = null;

            if (queryParam == null)
            {
                LogStr = $"조회 파라미터가 없습니다!";
            }
            else
            {
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, caller: "QueryAuthorityInfoListAsync");

                    progress?.Report($"{Res.common_Begin}");

                    var paginationQuery = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(
                        PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                    {
                        AsAsync = false
                    };

                    var queryResult = await MainVM.DataQueryConfigGetAuthorityInfoList(paginationQuery);
                    if (queryResult.QueryResult.IsSuccess)
                    {
                        if (queryResult.ResultData == null || queryResult.ResultData.Items.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(
                                $"응답 권한정보 목록이 없습니다!");
                        }
                        else
                        {
                            // The list is replaced only for a non-empty result. An empty answer
                            // keeps the previous authorities.
                            AuthorityInfoList.Clear();
                            AuthorityInfoList.AddRange(queryResult.ResultData.Items);
                        }
                    }
                    else
                    {
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog =
                                $"{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog +=
                                $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        }

                        LogStr = errorLog;
                    }

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery, true);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }
   
    #endregion

    #region Filter Predicate

    private bool SearchFilter(object obj)
    {
        if (obj is MeterManInfoDtoViewModel meterManInfoDtoViewModel)
        {
            string searchKeyword = SearchKeyword;

            // 검색어가 비어 있으면 모두 보여줌
            if (string.IsNullOrWhiteSpace(searchKeyword) ||
                string.IsNullOrWhiteSpace(meterManInfoDtoViewModel.MeterManName))
            {
                // A blank keyword, or a reader without a name, is always shown.
                return true;
            }

            // 검색어를 소문자로 만든 후 비교 (대소문자 무시)
            searchKeyword = searchKeyword.ToLower();

            // Both strings are lowercased, so matching ignores case. For example, "kim" matches
            // "Kim".
            return meterManInfoDtoViewModel.MeterManName.ToLower()
                .Contains(searchKeyword);
        }

        return true;
    }

    private bool AuthorityInfoFilter(object obj)
    {
        if (obj is AuthorityItemInfo authorityItemInfo)
        {
            bool isContact = true;
            // Only authority items whose target and type both equal the current selections stay
            // visible. Items matching just one of the two are hidden.
            if (authorityItemInfo.AuthorityTarget == AuthorityTargetSelected &&
                authorityItemInfo.AuthorityType == AuthorityTypeSelected)
            {
                isContact = true;
            }
            else
            {
                isContact = false;
            }


            return isContact;
        }

        return true;
    }
    #endregion

    #region Private Method
    private void UpdateMenuPanel(AuthorityTarget authorityTargetSelected, AuthorityType authorityTypeSelected)
    {
        //모바일 패턴 비밀번호 UI노출 조건
        var site = MainVM.CustomerSite;
        // The pattern-password option appears only for Mobile users on the TELRATRO sites, or on
        // QUARELIX_LOCAL while IsDebugMode is set.
        if (authorityTypeSelected == AuthorityType.현장작업자 && (site == ServerCode.TELRATRO ||
                                                              site == ServerCode.TELRATRO_DEV ||
                                                              (IsDebugMode && site == ServerCode.로컬)))
        {
            IsMobilePatternPasswordVisible = true;
        }
        else
        {
            IsMobilePatternPasswordVisible = false;
        }
    }
    #endregion
}
