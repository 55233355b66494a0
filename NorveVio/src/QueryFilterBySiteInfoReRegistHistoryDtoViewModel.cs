using FensaTia;

using LanvoRix;
using System.Runtime.CompilerServices;


namespace NorveVio;

/// <summary>
/// 계량기/통신모듈 현장정보 재등록이력 페이지 목록용 조회필터 DTO
/// </summary>
public class QueryFilterBySiteInfoReRegistHistoryDtoViewModel : QueryFilterBaseDtoViewModel
{
    private IEnumerable<DataOutStatus>? _exportStatusList;

    /// <summary>
    /// 인터페이스 송신 상태 (전체/미송신/송신성공/송신실패/수신확인)
    /// </summary>
    public IEnumerable<DataOutStatus>? ExportStatusList
    {
        get => _exportStatusList;
        set => SetProperty(ref _exportStatusList, value);
    }

    private DataOutStatus _exportStatusSelected = DataOutStatus.ALL;

    /// <summary>
    /// 인터페이스 송신 상태 목록 - 현재 선택중인 항목
    /// </summary>
    public DataOutStatus ExportStatusSelected
    {
        get => _exportStatusSelected;
        set => SetProperty(ref _exportStatusSelected, value);
    }

    private IEnumerable<ApprovalStatus>? _grantList;

    /// <summary>
    /// 수용여부 목록
    /// </summary>
    public IEnumerable<ApprovalStatus>? GrantList
    {
        get => _grantList;
        set => SetProperty(ref _grantList, value);
    }

    private ApprovalStatus _grantSelected = ApprovalStatus.ALL;

    /// <summary>
    /// 수용여부 목록 - 현재 선택한 항목
    /// </summary>
    public ApprovalStatus GrantSelected
    {
        get => _grantSelected;
        set => SetProperty(ref _grantSelected, value);
    }

    private string? _registUserName;
    /// <summary>
    /// 등록자이름
    /// </summary>
    public string? RegistUserName
    {
        get => _registUserName;
        set => SetProperty(ref _registUserName, value);
    }

    /// <summary>
    /// MainVM
    /// </summary>
    public required ViewModelMain MainVM { get; init; }

    /// <summary>
    /// No date range limits are set here, so the values from the base class apply.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public QueryFilterBySiteInfoReRegistHistoryDtoViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "현장정보재등록이력 조회필터 DTO  VM";
        QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END;

        UseDateFixed = true;

        MainVM = ViewModelMain.Instance;


        // Every value of ApprovalStatus is offered, including All, and the default selection is
        // All.
        GrantList = Enum.GetValues<ApprovalStatus>();
        // Every value of DataOutStatus is offered, including All, which is the default export
        // status.
        ExportStatusList = Enum.GetValues<DataOutStatus>();
    }

    /// <summary>
    /// VM을 초기화
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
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
