/*
 * Base query-parameter view model for the maintenance notice boards. Its constructor takes MainVM
 * from ViewModelMain.Instance and creates the QueryFilterVM that derived boards fill with filter
 * items. It holds the target filter, the target id list and the selected customer, and forwards
 * assigned query and Excel export commands to QueryFilterVM. Destroyed disposes the instance,
 * which disposes and clears QueryFilterVM before the base teardown runs.
 */
using LanvoRix;

using FensaTia;

using System.Runtime.CompilerServices;
using System.Windows.Input;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 유지관리 게시판 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class NoticeBoardByOverallQueryParameterDtoViewModel
    : ServiceBaseViewModel
{
    #region Field
    private QueryFilterViewModel _queryFilterVM;

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

    private ICommand _excelExportCommand;
    private ICommand _queryCommand;

    /// <summary>
    /// Init-only and set in the constructor before QueryFilterVM is created; derived constructors
    /// read their filters from it.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Starts at ALL until a caller changes it.
    /// </summary>
    private TargetFilterType _targetFilter = TargetFilterType.ALL;
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }

    /// <summary>
    /// Starts as an empty sequence rather than null, so it can be enumerated before anything is
    /// assigned.
    /// </summary>
    private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }
    #endregion


    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public NoticeBoardByOverallQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "유지관리  종합정보 기본 조회 파라미터 필터  DTO VM";

        MainVM = ViewModelMain.Instance;

        // Created here so it exists before any derived constructor body adds filter items to it.
        QueryFilterVM = new(this)
        {
        };
    }
    #endregion


    /// <summary>
    /// 쿼리 필터 뷰모델
    /// </summary>
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// 선택된 수용가
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set => SetProperty(ref _selectedSuyongga, value);
    }

    /// <summary>
    /// 엑셀 서식 내보내기 명령
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwards only when the value changes and QueryFilterVM exists. Assigning the same
            // command again does not push it to a QueryFilterVM that was replaced in the meantime.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }

    /// <summary>
    /// 조회 명령
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    /// <inheritdoc/>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    /// <inheritdoc/>
    public override void Destroyed()
    {
        // Dispose runs first, so QueryFilterVM is released before the base teardown.
        Dispose();
        base.Destroyed();
    }

    #region IDisposable member

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        // The disposedValue check keeps QueryFilterVM from being disposed twice; base.Dispose
        // below still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                // Cleared through the property, so the change goes through SetProperty; afterwards
                // the command setters stop forwarding because of their null check.
                QueryFilterVM = null;
            }
        }
        base.Dispose(disposing);
    }
    #endregion
}
#pragma warning restore CS1591 // pragma warning disable CS1591
