/*
 * Query filter state for the communication status analysis screen. It takes the recovery option
 * from the constructor and reuses the main view model's mini search view model instead of creating
 * its own. It offers pick lists of abnormal types and of remote unit identifier types,
 * preselecting the first of each. Choosing the NONE identifier type clears the accompanying
 * identifier text.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace NorveVio;

#region 통신현황 조회필터 조건
public class QueryFilterByCommunicationStatusAnalyzeDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region Constructor
    public QueryFilterByCommunicationStatusAnalyzeDtoViewModel(
        bool isRecovery = false
  , ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "통신현황분석  조회필터 Base DTO  VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        QueryFilterGroup = QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석;

        // Only IsUseRecovery takes the constructor argument; IsRecovery is a separate property and
        // stays false until set.
        IsUseRecovery = isRecovery;
        CommunicationAbnormalTypeList = Enum.GetValues<CommunicationAbnormalType>();
        // Enum.GetValues orders members by value, so this preselects the lowest-valued abnormal
        // type; First throws if the enum has no members.
        SelectedCommunicationAbnormalType = CommunicationAbnormalTypeList.First();
        // Holds the same search view model instance as the main view model, so state changed
        // through either one is shared.
        MiniViewSuyonggaSearchVM = MainVM.MiniViewSuyonggaSearchVM;
        // 원격검침단위 식별자
        RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Where(c => (int)c >= 0 && (int)c <= 1);
        // First throws if no identifier type has a numeric value of 0 or 1.
        SelectedRemoteUnitUniqueIdType = RemoteUnitUniqueIdTypeList.First();
    }
    #endregion Constructor

    #region Properties
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    private IEnumerable<CommunicationAbnormalType> _communicationAbnormalTypeList = Enumerable.Empty<CommunicationAbnormalType>();
    public IEnumerable<CommunicationAbnormalType> CommunicationAbnormalTypeList
    {
        get => _communicationAbnormalTypeList;
        set => SetProperty(ref _communicationAbnormalTypeList, value);
    }

    private CommunicationAbnormalType _selectedCommunicationAbnormalType;
    public CommunicationAbnormalType SelectedCommunicationAbnormalType
    {
        get => _selectedCommunicationAbnormalType;
        set => SetProperty(ref _selectedCommunicationAbnormalType, value);
    }

    private bool _isRecovery;
    public bool IsRecovery
    {
        get => _isRecovery;
        set => SetProperty(ref _isRecovery, value);
    }

    private string _recoveryTitle = string.Empty;
    public string RecoveryTitle
    {
        get => _recoveryTitle;
        set => SetProperty(ref _recoveryTitle, value);
    }

    #region 미니 검색 Viewmodel
    private SuyonggaSearchViewModel _miniViewSuyonggaSearchVM;
    public SuyonggaSearchViewModel MiniViewSuyonggaSearchVM
    {
        get => _miniViewSuyonggaSearchVM;
        set => SetProperty(ref _miniViewSuyonggaSearchVM, value);
    }
    #endregion

    #region 사업기준 원격검침단위 식별자 타입
    private IEnumerable<RemoteUnitUniqueIdType> _remoteUnitUniqueIdTypeList;
    public IEnumerable<RemoteUnitUniqueIdType> RemoteUnitUniqueIdTypeList
    {
        get => _remoteUnitUniqueIdTypeList;
        set => SetProperty(ref _remoteUnitUniqueIdTypeList, value);
    }

    private RemoteUnitUniqueIdType _selectedRemoteUnitUniqueIdType;
    public RemoteUnitUniqueIdType SelectedRemoteUnitUniqueIdType
    {
        get => _selectedRemoteUnitUniqueIdType;
        set
        {
            // Clears RmText only when the selection actually changes to NONE. Re-assigning NONE
            // while it is already selected leaves the text untouched.
            if (SetProperty(ref _selectedRemoteUnitUniqueIdType, value) && _selectedRemoteUnitUniqueIdType == RemoteUnitUniqueIdType.NONE)
                RmText = "";
        }
    }

    /// <summary>
    /// Null until assigned; it is set to an empty string only by selecting NONE.
    /// </summary>
    private string _rmText;
    public string RmText
    {
        get => _rmText;
        set => SetProperty(ref _rmText, value);
    }
    #endregion

    #region 회복 사용 여부
    private bool _isUseRecovery;
    public bool IsUseRecovery
    {
        get => _isUseRecovery;
        set => SetProperty(ref _isUseRecovery, value);
    }
    #endregion

    #endregion Properties

    #region Initilaize VM

    /// <summary>
    /// Passes the caller name through explicitly, so the base sees the original caller rather than
    /// this override's name.
    /// </summary>
    public override void InitiaizeVM(
        [CallerMemberName]
        string caller = ""
        ) => base.InitiaizeVM(caller);

    /// <summary>
    /// Forwards the load parameter and the caller name unchanged to the base implementation.
    /// </summary>
    public override Task LoadAsync(
        object? loadParam = null,
        [CallerMemberName]
        string caller = ""
            ) => base.LoadAsync(loadParam, caller);
    #endregion Initialize VM
}
#endregion
