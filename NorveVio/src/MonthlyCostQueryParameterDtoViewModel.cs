/*
 * Builds the query parameters for the monthly cost usage analysis screen on top of the overall
 * meter history parameters. The constructor creates its own filter panel and adds a year/month
 * item that defaults to the month after the current one. It then appends three filter items taken
 * from the main view model and attaches a toggle filter view model. Query and export commands
 * assigned later are forwarded to the filter panel, and disposal releases that panel.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class MonthlyCostQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
    {
        public MonthlyCostQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "검침관리 월과금사용량분석 조회  파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;

            // 필터 
            QueryFilterVM = new QueryFilterViewModel(this);
            // 현재 년월 확인
            var nowDt = UtilExtensions.StartOfDay(DateTime.Now);

            // This year/month item is the first one in the panel and becomes its current item.
            var queryFilterByYearMonthDtoVM = new QueryFilterByYearMonthDtoViewModel(this);
            queryFilterByYearMonthDtoVM.DateTitle = "납기년월";
            queryFilterByYearMonthDtoVM.QueryFilterGroupTitle = Res.common_QueryFilter;
            queryFilterByYearMonthDtoVM.YearRangeStart = 2020;
            // The selectable years run from 2020 up to the current year. One more year is added
            // when the default month falls into the next year.
            queryFilterByYearMonthDtoVM.YearRangeEnd = nowDt.Year;
            // Month numbers are 1 to 12, so adding one reaches 13 only in December.
            var nextMonth = nowDt.Month + 1;
            var nextMonthYear = nowDt.Year;
            // Worked case: in month 12, nextMonth is 13, so it wraps to 1, and both the default
            // year and YearRangeEnd rise by one. In month 5 the default is month 6 of the current
            // year, and the range is unchanged.
            if (nextMonth > 12)
            {
                queryFilterByYearMonthDtoVM.YearRangeEnd += 1; // 다음년도 생성
                nextMonth = 1; // 1월부터 시작
                nextMonthYear += 1; // 다음년도
            }
            queryFilterByYearMonthDtoVM.StartYear = nextMonthYear;
            queryFilterByYearMonthDtoVM.StartMonth = nextMonth;
            QueryFilterVM.QueryFilterItems.Add(queryFilterByYearMonthDtoVM);
            QueryFilterVM.Height = 105;
            QueryFilterVM.NormalHeight = 105;
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByYearMonthDtoVM;
            // These three items are taken from MainVM rather than built here, and they follow the
            // year/month item in the panel's order.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);

            // Created after the filter panel is filled, and parented to this view model.
            ToggleFilterVM = new MonthlyCostUsageAnalysisToggleFilterDtoViewModel(this);
        }
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Target selection defaults to ALL, and TargetIdList defaults to an empty sequence rather
        /// than null.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.ALL;
        public TargetFilterType TargetFilter
        {
            get => _targetFilter; set => SetProperty(ref _targetFilter, value);
        }

        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }

        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        private MonthlyCostUsageAnalysisToggleFilterDtoViewModel _toggleFilterVM;
        public MonthlyCostUsageAnalysisToggleFilterDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarding needs QueryFilterVM to be non-null. The constructor creates it, and
                // Dispose sets it back to null.
                if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        private ICommand _queryCommand;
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

        #region 오버라이드 ******************************************

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // Only the first disposal with disposing set to true releases the filter panel.
            // base.Dispose runs every time.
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
        #endregion
    }
}
