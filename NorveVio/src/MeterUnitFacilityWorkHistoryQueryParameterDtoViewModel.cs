/*
 * Holds the query parameters for a meter-unit facility work history screen and passes the screen's
 * commands to its filter view model. The constructor builds a QueryFilterViewModel that holds one
 * date-range filter item and makes that item current. The item defaults to a window ending today
 * and is capped at 365 days. The query and Excel export commands are assigned later through their
 * properties, and each new command is forwarded to QueryFilterVM while it exists. Disposal
 * releases QueryFilterVM and clears the reference before the base cleanup runs.
 */
using FensaTia;
using FensaTia.Localization;
using LanvoRix;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 속성

        public ViewModelMain MainVM { get; init; }

        QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get { return _queryFilterVM; }
            set
            {
                SetProperty(ref _queryFilterVM, value);
            }
        }

        /// <summary>
        /// Starts at TargetFilterType.미지정 until a caller assigns another value.
        /// </summary>
        TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get { return _targetFilter; }
            set
            {
                SetProperty(ref _targetFilter, value);
            }
        }

        /// <summary>
        /// Starts as an empty collection rather than null, so enumerating it before any assignment
        /// yields nothing instead of throwing.
        /// </summary>
        IEnumerable<int> _targetIdList = [];
        public IEnumerable<int> TargetIdList
        {
            get { return _targetIdList; }
            set
            {
                SetProperty(ref _targetIdList, value);
            }
        }

        MeterUnitFacilityWorkHistoryDtoViewModel _toggleFilterVM;
        public MeterUnitFacilityWorkHistoryDtoViewModel ToggleFilterVM
        {
            get { return _toggleFilterVM; }
            set
            {
                SetProperty(ref _toggleFilterVM, value);
            }
        }

        ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand; }
            set
            {
                // Forwards only when SetProperty reports a change, so assigning the same command
                // again does nothing. After disposal QueryFilterVM is null, and the command is
                // then stored here without being forwarded.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                    }
                }
            }
        }
        ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get { return _queryCommand; }
            set
            {
                // Same forwarding rule as ExcelExportCommand: the filter receives the command only
                // on a real change and only while QueryFilterVM is non-null.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.QueryCommand = _queryCommand;
                    }
                }
            }
        }

        bool _isAllSearch = false;
        public bool IsAllSearch
        {
            get { return _isAllSearch; }
            set
            {
                SetProperty(ref _isAllSearch, value);
            }
        }

        #endregion //속성

        #region 생성자/소멸자

        public MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel(ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기 설비작업이력 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;

            // Created before the filter item so the item can be added to its QueryFilterItems
            // collection below.
            QueryFilterVM = new(this)
            {
                HasMoreFilters = false,
            };

            QueryFilterByMeterUnitFacilityWorkHistoryDtoViewModel queryFilterMeterUnitFacilityWorkHistoryVM = new(this)
            {
                QueryFilterGroupTitle = "조회조건",
                DateTitle = string.Empty,
            };

            // The default window runs from the start of the day 31 days before today to
            // currentDate.EndOfDay(). That is 32 calendar days, well inside the 365-day
            // DayRangeMax.
            DateTime currentDate = DateTime.Now.StartOfDay();
            int maxDayRange = 365;

            queryFilterMeterUnitFacilityWorkHistoryVM.StartDate = currentDate - TimeSpan.FromDays(31);
            queryFilterMeterUnitFacilityWorkHistoryVM.EndDate = currentDate.EndOfDay();

            // Replaces the empty DateTitle given in the initializer with the localized period
            // label.
            queryFilterMeterUnitFacilityWorkHistoryVM.DateTitle = Res.common_QueryPeriod;
            queryFilterMeterUnitFacilityWorkHistoryVM.DayRangeMax = maxDayRange;

            QueryFilterVM.QueryFilterItems.Add(queryFilterMeterUnitFacilityWorkHistoryVM);
            // The single item is made current so the filter UI has an active item without further
            // setup.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterMeterUnitFacilityWorkHistoryVM;

            ToggleFilterVM = new(this);
        }

        #endregion //생성자/소멸자

        #region 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Releases owned resources first, then lets the base class finish its teardown.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard keeps QueryFilterVM from being disposed twice when Dispose
            // runs more than once. base.Dispose still runs on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose(); QueryFilterVM = default;
                }
            }

            base.Dispose(disposing);
        }

        #endregion //메서드
    }
}
