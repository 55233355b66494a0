/*
 * Holds the filter choices for a list of disposed or communication-terminated terminals and binds
 * them to the main view model singleton. The constructor fills both enum choice lists before any
 * view reads them. Every settable property goes through SetProperty, so two-way bindings get
 * change notifications. The two overrides hand their caller name on to the base class unchanged.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;


namespace NorveVio;

/// <summary>
/// 단말기자산관리 관리필요 - 폐기처리/통신해지 단말관리 화면 목록용 조회필터 DTO
/// </summary>
public class QueryFilterByDisposeAndCommCloseRmUnitManagementDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// Lets `new` compile without an object initializer, since the constructor itself assigns the
    /// required MainVM.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public QueryFilterByDisposeAndCommCloseRmUnitManagementDtoViewModel(ViewModelBase? parentViewModel = null) :
        base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "단말기자산관리 관리필요 - 폐기처리/통신해지 단말관리 조회필터 DTO  VM";
        MainVM = ViewModelMain.Instance;

        QueryFilterGroup = QueryFilterGroupType.원격단말기자산현황;

        DayRangeMax = 186;

        // Order() sorts by the enum's underlying value and is deferred, so the sort runs again
        // each time a binding enumerates the list.
        TerminatedDateStatusList = Enum.GetValues<TerminatedDateStatus>().Order();

        // 폐기처리 / 통신해지 세부상태 목록
        TerminatedSearchStatusList = Enum.GetValues<TerminatedSearchStatus>().Order();
    }

    /// <summary>
    /// MainVM
    /// </summary>
    public required ViewModelMain MainVM { get; init; }

    private IEnumerable<TerminatedDateStatus> _terminatedDateStatusList = [];
    /// <summary>
    /// 폐기일 / 해지일 enum
    /// </summary>
    public IEnumerable<TerminatedDateStatus> TerminatedDateStatusList
    {
        get => _terminatedDateStatusList;
        set => SetProperty(ref _terminatedDateStatusList, value);
    }

    /// <summary>
    /// Until the view picks an item this holds the enum's default (zero) value, not an entry chosen
    /// from the list.
    /// </summary>
    private TerminatedDateStatus _terminatedDateStatus;
    /// <summary>
    /// 폐기일 / 해지일
    /// </summary>
    public TerminatedDateStatus SelectedTerminatedDateStatus
    {
        get => _terminatedDateStatus;
        set => SetProperty(ref _terminatedDateStatus, value);
    }

    private IEnumerable<TerminatedSearchStatus> _terminatedSearchStatusList = [];
    public IEnumerable<TerminatedSearchStatus> TerminatedSearchStatusList
    {
        get => _terminatedSearchStatusList;
        set => SetProperty(ref _terminatedSearchStatusList, value);
    }

    private TerminatedSearchStatus _selectedTerminatedSearchStatus;
    /// <summary>
    /// 폐기처리 / 통신해지 세부상태
    /// </summary>
    public TerminatedSearchStatus SelectedTerminatedSearchStatus
    {
        get => _selectedTerminatedSearchStatus;
        set => SetProperty(ref _selectedTerminatedSearchStatus, value);
    }

    /// <summary>
    /// Worker and Reason start empty rather than null, so text bindings and string checks never see
    /// null.
    /// </summary>
    private string _worker = "";
    /// <summary>
    /// 작업자
    /// </summary>
    public string Worker
    {
        get => _worker;
        set => SetProperty(ref _worker, value);
    }

    private string _reason = "";
    /// <summary>
    /// 사유
    /// </summary>
    public string Reason
    {
        get => _reason;
        set => SetProperty(ref _reason, value);
    }

    /// <summary>
    /// VM을 초기화
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Passing caller on explicitly keeps the original calling member's name; letting the
        // attribute fill it here would record "InitiaizeVM" instead.
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 데이터 로드 및 초기화
    /// </summary>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    /// <returns></returns>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
