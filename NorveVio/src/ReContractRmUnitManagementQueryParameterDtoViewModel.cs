/*
 * Builds the query-parameter side of the re-contract screen, where the date range filters by
 * contract end date. The constructor reads the main view model singleton and its user info. It
 * then fills a query filter with a begin-end date filter owned by this object, made current,
 * followed by four filters taken from the main view model. Unlike the install-cancel variant, the
 * range here may reach into the future, up to a fixed end two years ahead. A toggle filter with
 * option lists is created last, and commands set here are handed to the query filter.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 쿼리필터 VM
    /// </summary>
    public class ReContractRmUnitManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        private QueryFilterViewModel      _queryFilterVM;
        private ReContractRmUnitManagementDtoViewModel _toggleFilterVM;
        private ICommand                  _excelExportCommand;
        private ICommand                  _queryCommand;

        public ReContractRmUnitManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            WhoAmI = "단말기 자산관리 관리필요 단말기 현황 재약정필요 단말관리 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            QueryFilterVM = new QueryFilterViewModel();
            var now = DateTime.Now.StartOfDay();
            // The 365-day cap limits the span a user can pick, not how far ahead the range can
            // reach; that limit is set separately below.
            var dayRangeMax = 365;

            var queryFilterByCalendarBeginEndDtoVM = new QueryFilterByDateTimeBeginEndDtoViewModel(this);
            queryFilterByCalendarBeginEndDtoVM.DateTitle = "약정 종료일";
            queryFilterByCalendarBeginEndDtoVM.UseDateFixed = true;
            queryFilterByCalendarBeginEndDtoVM.DayRangeMax = dayRangeMax;
            // In this chained assignment, SelectableDayRangeMax takes DayRangeMax, 365 as just
            // set, and SelectableDayRangeMaxOrg takes that same assigned value.
            queryFilterByCalendarBeginEndDtoVM.SelectableDayRangeMaxOrg = queryFilterByCalendarBeginEndDtoVM.SelectableDayRangeMax = queryFilterByCalendarBeginEndDtoVM.DayRangeMax;
            // Example: if today starts at 00:00, the default window runs from 00:00 seven days
            // earlier to the end of today. That is eight calendar days, far below the 365-day cap.
            queryFilterByCalendarBeginEndDtoVM.StartDate = now - TimeSpan.FromDays(7);  //조회 시간 시작일
            queryFilterByCalendarBeginEndDtoVM.EndDate = now.EndOfDay();  //조회 시간 종료일
            queryFilterByCalendarBeginEndDtoVM.DateTimeRangeEnd = now.AddYears(2).EndOfDay();  //약정 종료일은 7일 전부터 시작해서 2년 후까지만
            #region 다국어 대응

            // The semicolon ending this assignment comes after the region lines; those directives
            // do not split the expression.
            queryFilterByCalendarBeginEndDtoVM.QueryFilterGroupTitle = Res.common_QueryFilter

            #endregion
            ;

            QueryFilterVM.QueryFilterItems.Add(queryFilterByCalendarBeginEndDtoVM);
            // The date filter is made current before the other four filters are added, so it is
            // selected first.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByCalendarBeginEndDtoVM;
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByDistrictAndBlockVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);

            ToggleFilterVM = new ReContractRmUnitManagementDtoViewModel();
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        public ReContractRmUnitManagementDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                if (SetProperty(ref _excelExportCommand, value) &&
                    QueryFilterVM != null) QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }

        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // The command is forwarded only when the value changes and a query filter exists;
                // a query filter assigned later does not receive it.
                if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null) QueryFilterVM.QueryCommand = _queryCommand;
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
