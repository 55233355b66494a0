/*
 * Builds the query parameters for the TaxMonthUsageHistoryByVelsanix screen. The constructor
 * creates a filter panel with HasMoreFilters turned off. It adds one year/month item that defaults
 * to the month after the current one, with selectable years starting at 2020. Query and export
 * commands are forwarded to that panel when assigned, and disposal releases it.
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
    public class TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "월과금정례일지침출력 - 담양 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;

            // 필터 
            QueryFilterVM = new QueryFilterViewModel(this);
            // Set on the fresh panel created just above, before any item is added.
            QueryFilterVM.HasMoreFilters = false;
            // 현재 년월 확인
            var nowDt = UtilExtensions.StartOfDay(DateTime.Now);

            // Uses the Velsanix-specific tax usage filter type. The year range and default-month
            // logic below match the monthly cost screen.
            var queryFilterByYearMonthDtoVM = new QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel(this);
            queryFilterByYearMonthDtoVM.DateTitle = "납기년월";
            queryFilterByYearMonthDtoVM.QueryFilterGroupTitle = Res.common_QueryFilter;
            queryFilterByYearMonthDtoVM.YearRangeStart = 2020;
            queryFilterByYearMonthDtoVM.YearRangeEnd = nowDt.Year;
            var nextMonth = nowDt.Month + 1;
            var nextMonthYear = nowDt.Year;
            // In December the default rolls over to January of the next year, and YearRangeEnd
            // grows by one so that year can be chosen. In any other month only the month advances.
            if (nextMonth > 12)
            {
                queryFilterByYearMonthDtoVM.YearRangeEnd += 1; // 다음년도 생성
                nextMonth = 1; // 1월부터 시작
                nextMonthYear += 1; // 다음년도
            }
            // The default year and month are written only after the wrap-around check, so
            // StartMonth is always between 1 and 12.
            queryFilterByYearMonthDtoVM.StartYear = nextMonthYear;
            queryFilterByYearMonthDtoVM.StartMonth = nextMonth;
            QueryFilterVM.QueryFilterItems.Add(queryFilterByYearMonthDtoVM);
        }
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Target selection defaults to ALL, with an empty id list rather than null.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.ALL;
        public TargetFilterType TargetFilter
        {
            get => _targetFilter; set => SetProperty(ref _targetFilter, value);
        }

        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList; set => SetProperty(ref _targetIdList, value);
        }

        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The new command reaches the filter panel only if SetProperty returns true and
                // the panel still exists.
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
        /// <summary>
        /// Dispose runs before base.Destroyed, so the panel is already released and QueryFilterVM
        /// is null by the time the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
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
        #endregion
    }
}
