/*
 * Builds the query parameters for the monthly usage link history screen. The constructor takes a
 * date-range filter with division and meter-man fields from the main view model. It sets that
 * filter's range from seven days before today to EndOfDay of today, relabels its titles and makes
 * it the current filter. It then adds the Suyongga info filter and enables more filters. Query and
 * export commands are forwarded to the panel, and disposal releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;

namespace NorveVio
{

    public class TaxMonthUsageLinkHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public TaxMonthUsageLinkHistoryQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "월과금사용량연계이력  조회  파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;

            // 필터 
            QueryFilterVM = new QueryFilterViewModel(this);
            var today = UtilExtensions.StartOfDay(DateTime.Now);
            // 년월 기본
            var queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM = MainVM.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM;
            // Example: if today falls on the 10th, StartDate falls on the 3rd, and EndDate is
            // EndOfDay of the 10th.
            queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.StartDate = today.AddDays(-7);
            queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.EndDate = UtilExtensions.EndOfDay(today);
            queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DateTitle = "요금 전송일";
            queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.QueryFilterGroupTitle = Res.common_QueryFilter;
            queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.MeterManTitle = "전송 작업자";
            QueryFilterVM.QueryFilterItems.Add(queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM);
            // The date-range item is first in the panel and is current. The Suyongga info filter
            // follows it.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM;

            // 도메인별 
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            // Set only after both items are added. This screen turns the option on, whereas the
            // Velsanix screen turns it off.
            QueryFilterVM.HasMoreFilters = true;
        }
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Target selection defaults to ALL, with an empty TargetIdList.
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
                // Forwarding needs QueryFilterVM to exist, so commands assigned after Dispose are
                // kept only in this field.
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
            // disposedValue keeps the panel from being disposed twice, while base.Dispose runs on
            // every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    // Clearing the property goes through SetProperty, so any change notification
                    // it raises reaches bindings.
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
