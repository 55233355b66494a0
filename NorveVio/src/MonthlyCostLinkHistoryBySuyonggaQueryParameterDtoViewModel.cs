/*
 * Builds the parameters of a monthly cost link history query on top of
 * MeterHistoryByOverallQueryParameterDtoViewModel. After the base constructor runs, it takes the
 * ViewModelMain singleton, creates its own QueryFilterViewModel and adds a single year-month range
 * filter preset to the last twelve months. It then makes that filter current and sets
 * HasMoreFilters to false. The command setters forward new commands into the filter, and Destroyed
 * disposes the filter before the base teardown.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel>;

namespace NorveVio
{
    public class MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
    {
        public MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가별종합정보-월과금연계이력 조회  파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // Created after the base constructor, with this instance as its parent; Dispose(bool)
            // releases it.
            QueryFilterVM = new QueryFilterViewModel(this);
            DateTime today = DateTime.Now.StartOfDay();

            // Year choices run from the fixed 2020 up to the current year. The default range ends
            // in the current month and starts in the same month one year earlier. For example, if
            // today is month 3 of year Y, the range is year Y-1 month 3 to year Y month 3, so
            // StartMonth is always a valid month.
            var queryFilterByYearMonthBeginEndDtoViewModel = new QueryFilterByYearMonthBeginEndDtoViewModel(this)
            {
                DateTitle = "납부년월",
                QueryFilterGroupTitle = Res.common_QueryFilter,
                YearRangeStart = 2020,
                YearRangeEnd = today.Year,
                EndYear = today.Year,
                EndMonth = today.Month,
                StartYear = today.Year - 1,
                StartMonth = today.Month,
            };


            // The filter is added before being made current, so the current item is one of the
            // list's own entries. It is the only item this constructor adds.
            QueryFilterVM.QueryFilterItems.Add(queryFilterByYearMonthBeginEndDtoViewModel);
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByYearMonthBeginEndDtoViewModel;
            QueryFilterVM.HasMoreFilters = false;
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// Starts as an empty sequence, so it can be enumerated without a null check.
        /// </summary>
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }
        /// <summary> 쿼리 필터 ViewModel</summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        private MonthlyCostUsageAnalysisToggleFilterDtoViewModel _toggleFilterVM;
        /// <summary> 필터 모듈 : 월과금연계 토글 필터 </summary>
        public MonthlyCostUsageAnalysisToggleFilterDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        private ICommand _excelExportCommand;
        /// <summary> Excel 출력 Command </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwards only when SetProperty reports a change and QueryFilterVM exists. After
                // Dispose, the command only stays here.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        private ICommand _queryCommand;
        /// <summary> 조회 Command </summary>
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // The query command follows the same forwarding rule.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        /// <summary>
        /// Passes caller on so the base records the real caller instead of this override's name.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Releases the filter first, so QueryFilterVM is null when base.Destroyed runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the first disposing call releases the filter; every call still reaches
            // base.Dispose.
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
}
