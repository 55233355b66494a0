/*
 * Sets up the query parameters for a manual meter history screen. The constructor creates a
 * QueryFilterViewModel holding one date-range filter item, fills that item's limits and initial
 * dates from the current time, and makes it the current filter. Query and Excel export commands
 * are assigned from outside and passed on to the filter view model. Destroyed disposes the filter
 * view model through the Dispose(bool) override, which leaves QueryFilterVM null.
 */
using System;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class ManualMeterHistoryManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public ManualMeterHistoryManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "수기검침 내역관리 기본 조회 파라미터 필터  DTO VM";

        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new QueryFilterViewModel(this);

        var queryNonFilter = new QueryFilterByDateTimeBeginEndDtoViewModel(this);
        // now is read once, so every date derived below comes from the same instant.
        var now = DateTime.Now.EndOfDay();

        // 31*60 evaluates to 1860, and the next line copies it into both selectable limits so they
        // start equal to DayRangeMax.
        queryNonFilter.DayRangeMax = 31*60;
        queryNonFilter.SelectableDayRangeMaxOrg = queryNonFilter.SelectableDayRangeMax = queryNonFilter.DayRangeMax;
        // AddMonths clamps the day, so from 31 March this passes 30 April to ToLastDayOfMonth.
        queryNonFilter.DateTimeRangeEnd = now.AddMonths(1).ToLastDayOfMonth();
        queryNonFilter.InitDateTimeStart = now.AddMonths(-12);
        // Reads the DateTimeRangeEnd assigned above, so the two assignments must keep this order.
        queryNonFilter.InitDateTimeEnd = queryNonFilter.DateTimeRangeEnd;
        queryNonFilter.StartDate = queryNonFilter.InitDateTimeStart;
        queryNonFilter.EndDate = queryNonFilter.InitDateTimeEnd;
        queryNonFilter.UseDateFixed = true;

        QueryFilterVM.QueryFilterItems.Add(queryNonFilter);
        // The item is added before it is made current, so the current item is one of
        // QueryFilterItems.
        QueryFilterVM.CurrentQueryFilterItem = queryNonFilter;

    }

    public ViewModelMain MainVM { get; init; }

    private  QueryFilterViewModel _queryFilterVM;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set => SetProperty(ref _selectedSuyongga, value);
    }

    private ICommand _excelExportCommand;
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // SetProperty returns true only when the value changed, so assigning the same command
            // again does not forward it a second time. A QueryFilterVM assigned later does not
            // receive a command that was set before it.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }

    private ICommand _queryCommand;
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // Passing caller on keeps the name of the member that called this override; otherwise the
        // base would receive this method's name.
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    public override void Destroyed()
    {
        // Disposal runs before the base teardown.
        base.Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                QueryFilterVM = null;
            }
        }

        base.Dispose(disposing);
    }
}
