/*
 * Carries the query parameters for customer and terminal lookup on the per-consumer overview
 * screen, extending the meter-history overall parameters. The constructor builds a
 * QueryFilterViewModel holding exactly one date-range-with-maintenance filter item, makes that
 * item current and turns off extra filters. With asRemoteUnitOnly set, the item's management-type
 * choices become 전체 followed by the MngType values whose names start with 원격단말기_ or 사업관리_, sorted
 * by display name, with 전체 preselected. The command setters forward to the filter, and Dispose
 * releases the toggle filter and the query filter.
 */
using LanvoRix;
using FensaTia;
using System.Collections;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 수용가별종합정보-수용가정보 및 단말기정보 조회 파라미터 Dto VM
/// </summary>
public class SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
{
    public SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel(ViewModelBase parentViewModel = null, bool asRemoteUnitOnly = false) : base(parentViewModel)
    {
        WhoAmI = "수용가별종합정보-수용가정보 및 단말기정보 조회  파라미터 필터  DTO VM";

        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new QueryFilterViewModel(this);

        var now = DateTime.Now;
        var startOfDay = now.StartOfDay();

        var queryFilterDto = new QueryFilterByDateTimeBeginEndWithMaintenanceDtoViewModel(this);
        if (asRemoteUnitOnly)
        {
            // Keeps enum members by name prefix. For example, a member named 원격단말기_X passes, and
            // one with neither prefix is dropped. The rest are sorted by display NAME and wrapped
            // as unselected items. The query is deferred and runs at AddRange.
            var mngList = Enum.GetValues<MngType>()
                .Where(i => i.ToString().StartsWith("원격단말기_") || i.ToString().StartsWith("사업관리_"))
                .OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME))
                .Select(i => new SelectableItemViewModel<MngType>(i.GetDisplayAttributeInfo(), false, i));

            // Replaces whatever list the filter item held, then puts 전체 first so that First()
            // selects it as the default.
            queryFilterDto.ManagementTypeList = [];
            queryFilterDto.ManagementTypeList.Add(new SelectableItemViewModel<MngType>(MngType.전체.GetDisplayAttributeInfo(), false, MngType.전체));
            queryFilterDto.ManagementTypeList.AddRange(mngList);
            queryFilterDto.SelectedManagementType = queryFilterDto.ManagementTypeList.First();
        }
        // Adds the single filter item, makes it current, and sets HasMoreFilters to false so no
        // further filter items are offered.
        QueryFilterVM.QueryFilterItems.Add(queryFilterDto);
        QueryFilterVM.CurrentQueryFilterItem = queryFilterDto;
        QueryFilterVM.HasMoreFilters = false;
    }

    public ViewModelMain MainVM { get; init; }

    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }
    private TargetFilterType _targetFilter = TargetFilterType.ALL;

    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }
    private IEnumerable<int> _targetIdList = [];

    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }
    private QueryFilterViewModel _queryFilterVM;

    public MonthlyCostUsageAnalysisToggleFilterDtoViewModel ToggleFilterVM
    {
        get => _toggleFilterVM;
        set => SetProperty(ref _toggleFilterVM, value);
    }
    private MonthlyCostUsageAnalysisToggleFilterDtoViewModel _toggleFilterVM;

    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwards to the filter only on a change and only while QueryFilterVM exists.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM is not null)
            {
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }
    private ICommand _excelExportCommand;

    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM is not null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    private ICommand _queryCommand;


    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// DataContext 가 바인딩 됐을때 실행됨
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    protected override void Dispose(bool disposing)
    {
        // On the first managed dispose, releases ToggleFilterVM and then QueryFilterVM and nulls
        // both through their setters. The null-conditional calls tolerate ToggleFilterVM never
        // having been assigned. The base disposal always runs afterward.
        if (!disposedValue)
        {
            if (disposing)
            {
                ToggleFilterVM?.Dispose();
                ToggleFilterVM = null;

                QueryFilterVM?.Dispose();
                QueryFilterVM = null;

            }
        }
        base.Dispose(disposing);
    }
}
