/*
 * Sets up the query parameters for a manual meter registration screen. The constructor builds a
 * QueryFilterViewModel with one date-range filter item that also carries a register-user field. It
 * sets that item's limits, initial dates and localized titles, then makes it the current filter.
 * Query and Excel export commands are forwarded to the filter view model when they are assigned.
 * Destroyed disposes the filter view model, and afterwards QueryFilterVM is null.
 */
using System;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class ManualMeterRegistManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public ManualMeterRegistManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "수기검침 등록관리 기본 조회 파라미터 필터  DTO VM";

        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new QueryFilterViewModel(this);

        var queryNonIFilterWithManualRegisterUser = new QueryFilterByDateTimeBeginEndWithManualRegisterUserDtoViewModel(this);
        var now = DateTime.Now.EndOfDay();

        // The next line copies 365 into both selectable limits, so they start equal to this hard
        // maximum.
        queryNonIFilterWithManualRegisterUser.DayRangeMax = 365;
        queryNonIFilterWithManualRegisterUser.SelectableDayRangeMaxOrg = queryNonIFilterWithManualRegisterUser.SelectableDayRangeMax = queryNonIFilterWithManualRegisterUser.DayRangeMax;
        queryNonIFilterWithManualRegisterUser.DateTimeRangeEnd = now.EndOfDay();
        // AddMonths clamps the day, so from 31 March this gives the last day of February, which is
        // the 28th or the 29th.
        queryNonIFilterWithManualRegisterUser.InitDateTimeStart = now.AddMonths(-1);
        // Reads the DateTimeRangeEnd assigned just above, so these two assignments must stay in
        // this order.
        queryNonIFilterWithManualRegisterUser.InitDateTimeEnd = queryNonIFilterWithManualRegisterUser.DateTimeRangeEnd;
        queryNonIFilterWithManualRegisterUser.StartDate = queryNonIFilterWithManualRegisterUser.InitDateTimeStart;
        queryNonIFilterWithManualRegisterUser.EndDate = queryNonIFilterWithManualRegisterUser.InitDateTimeEnd;
        queryNonIFilterWithManualRegisterUser.UseDateFixed = true;
        // The titles come from the localized Res resources rather than from fixed text.
        queryNonIFilterWithManualRegisterUser.DateTitle = Res.common_RegisterStartEndDate;
        queryNonIFilterWithManualRegisterUser.QueryFilterGroupTitle = Res.common_QueryFilter;

        // The filter view model reports no further filters here, and the constructor adds no other
        // items to it.
        QueryFilterVM.HasMoreFilters = false;
        QueryFilterVM.QueryFilterItems.Add(queryNonIFilterWithManualRegisterUser);
        QueryFilterVM.CurrentQueryFilterItem = queryNonIFilterWithManualRegisterUser;

    }

    public ViewModelMain MainVM { get; init; }

    private  QueryFilterViewModel _queryFilterVM;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    private ICommand _excelExportCommand;
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // The value is forwarded only when SetProperty reports a change and a filter view
            // model exists at that moment.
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

    /// <summary>
    /// Passing caller on keeps the name of the original calling member for the base.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    public override void Destroyed()
    {
        base.Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // disposedValue guards the filter cleanup, so a second call skips it;
        // base.Dispose(disposing) still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                // Assigning null goes through SetProperty. Afterwards the null checks in the
                // command setters stop any further forwarding.
                QueryFilterVM = null;
            }
        }

        base.Dispose(disposing);
    }
}
