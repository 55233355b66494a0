/*
 * Builds the query-parameter side of the install-cancel and recall screen. The constructor pulls
 * the main view model singleton and its user info and creates a query filter with two items: a
 * begin-end date filter owned by this object, and the remote-unit filter from the main view model.
 * The date filter is made current, so it is shown first. A toggle filter object with the option
 * lists is created last, and query and Excel-export commands set on this object are handed on to
 * the query filter.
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
    public class InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        private QueryFilterViewModel      _queryFilterVM;
        private InstallCancelAndRecallRmUnitManagementDtoViewModel _toggleFilterVM;
        private ICommand                  _excelExportCommand;
        private ICommand                  _queryCommand;

        public InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            WhoAmI = "단말기 자산관리 관리필요 단말기 현황 설치취소(회수) 단말관리 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            QueryFilterVM = new QueryFilterViewModel();

            var now = DateTime.Now.StartOfDay();
            // This is the upper limit, in days, on the span the date filter allows; the one-month
            // default sits well within it.
            var dayRangeMax = 186;

            var queryFilterByCalendarBeginEndDtoVM = new QueryFilterByDateTimeBeginEndDtoViewModel(this);
            // The localized resource title assigned below overwrites this one, so this literal is
            // not the title that remains.
            queryFilterByCalendarBeginEndDtoVM.DateTitle = "설치취소 기간";
            queryFilterByCalendarBeginEndDtoVM.DayRangeMax = dayRangeMax;
            queryFilterByCalendarBeginEndDtoVM.UseDateFixed = true;
            // Example: if today starts at 00:00 on the 15th, the default window runs from 00:00 on
            // the 15th of the previous month to the end of today.
            queryFilterByCalendarBeginEndDtoVM.StartDate = now.AddMonths(-1);
            queryFilterByCalendarBeginEndDtoVM.EndDate = now.EndOfDay();

            #region 다국어 대응

            queryFilterByCalendarBeginEndDtoVM.DateTitle = Res.common_RegisterStartEndDate;
            queryFilterByCalendarBeginEndDtoVM.QueryFilterGroupTitle = Res.common_QueryFilter;

            #endregion

            QueryFilterVM.QueryFilterItems.Add(queryFilterByCalendarBeginEndDtoVM);
            // The date filter is set as current before the remote-unit filter is added, so it, not
            // the later item, is selected first.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByCalendarBeginEndDtoVM;
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);

            ToggleFilterVM = new InstallCancelAndRecallRmUnitManagementDtoViewModel();
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        public InstallCancelAndRecallRmUnitManagementDtoViewModel ToggleFilterVM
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
