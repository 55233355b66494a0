/*
 * Extends the overall meter history query parameters for an alert, abnormal and alarm status
 * screen. The base constructor supplies QueryFilterVM. This constructor adds a date-range item
 * with an ongoing-symptoms option and makes it current, then adds two filter view models taken
 * from MainVM and creates the toggle filter view model. Setting HasMoreFilters to true tells the
 * filter view model that more than the current item is available.
 */
using System;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
{
    public MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "검침관리  종합정보 경보/이상/알람 분석현황 조회 파라미터 필터  DTO VM";

        // This init-only property can be set again in the derived constructor. It receives the
        // same ViewModelMain.Instance that the base constructor stored.
        MainVM = ViewModelMain.Instance;
        var now = DateTime.Now.StartOfDay();
        var rangeDayMax = 31;

        // The object initializer assigns these values in the order listed, after the filter's own
        // constructor has run.
        var queryByDateTimeBeginEndWidthOnGoingSymptoms = new QueryFilterByDateTimeBeginEndWithOnGoingSymptomsDtoViewModel(this)
        {
            UseDateFixed = true,
            DayRangeMax = rangeDayMax,
            IsCheckBoxSelected = true,
            StartDate = now - TimeSpan.FromDays(7),
            EndDate = now.EndOfDay(),
            DateTitle = Res.common_QueryPeriod,
            QueryFilterGroupTitle = Res.common_QueryFilter
        };
        QueryFilterVM.QueryFilterItems.Add(queryByDateTimeBeginEndWidthOnGoingSymptoms);
        QueryFilterVM.Height = 105;
        QueryFilterVM.NormalHeight = 105;
        QueryFilterVM.CurrentQueryFilterItem = queryByDateTimeBeginEndWidthOnGoingSymptoms;

        // These come from MainVM properties; the day/hour and real-time screens add the same
        // properties to their own filter lists.
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);

        ToggleFilterVM = new MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel(this);
        QueryFilterVM.HasMoreFilters = true;

    }

    public ViewModelMain MainVM { get; init; }

    private MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel _toggleFilterVM;
    public MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel ToggleFilterVM
    {
        get => _toggleFilterVM;
        set => SetProperty(ref _toggleFilterVM, value);
    }

    private ICommand _excelExportCommand;
    /// <summary>
    /// This property hides the base property of the same name and has its own field. Code that
    /// holds a base-typed reference reads and sets the base field instead.
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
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
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
