/*
 * Parameter filter for the communication-status tab of the per-suyongga overview. Instead of
 * deriving from the filter base, it owns a QueryFilterViewModel that holds exactly one
 * communication-status filter item, which is also made current. Query and Excel export commands
 * assigned to this object are pushed into that QueryFilterVM, so the filter view runs whatever
 * commands the host sets here.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows.Input;

namespace NorveVio
{
    public class QueryFilterByCommStatusInfoBySuyonggaDtoViewModel : ServiceBaseViewModel
    {
        public QueryFilterByCommStatusInfoBySuyonggaDtoViewModel(/* [Not Include AutoGen 설정]  */ ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 수용가별종합정보 - 통신현황 파라미터 필터  DTO VM";

            // ViewModelMain.Instance must already exist, because its AppConfig is read on the next
            // line.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            QueryFilterVM = new QueryFilterViewModel(null);
            DateTime dtNow = DateTime.Now.StartOfDay();
            // Also used as DayRangeMax, so a query period longer than 93 days cannot be chosen.
            int daySubtractCount = 93;
            // Default period: from midnight one month ago to the end of yesterday.
            // DateTimeRangeEnd is also the end of yesterday, so today cannot be picked. For
            // example, if the filter opens on the 15th, the range runs from the 15th of the
            // previous month through the end of the 14th.
            var forInit = new QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel(this)
            {
                UseDateFixed = true,

                DayRangeMax = daySubtractCount,
                StartDate = dtNow.AddMonths(-1),
                EndDate = dtNow.AddDays(-1).EndOfDay(),
                DateTimeRangeEnd = dtNow.AddDays(-1).EndOfDay(),

                DateTitle = Res.common_QueryPeriod,
                QueryFilterGroupTitle= Res.common_QueryFilter
            };
            QueryFilterVM.QueryFilterItems.Add(forInit);
            // Only this one filter item is offered, so the extra-filters option is turned off.
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterVM.CurrentQueryFilterItem = forInit;
        }

        #region REGION - ReadOnly Property 모음
        public ViewModelMain MainVM { get; init; }

        #endregion // END REGION - ReadOnly Property 모음
        public UserItemInfo UserInfo { get; set; }
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => this.SetProperty(ref _queryFilterVM, value);
        }
        private QueryFilterViewModel _queryFilterVM;


        /// <summary>
        /// 선택된 수용가
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get { return _selectedSuyongga; }
            // Raises the change notification under the explicit name "SelectedSuyongga".
            set { base.SetProperty(ref _selectedSuyongga, value, "SelectedSuyongga"); }
        }
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command is forwarded only when it changes. A QueryFilterVM that is assigned
                // later does not receive a command that was set before it.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                    }
                }
            }
        }
        private ICommand _excelExportCommand;

        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // Same forwarding rule as ExcelExportCommand: the filter's query button runs the
                // command assigned here.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.QueryCommand = _queryCommand;
                    }
                }
            }
        }
        private ICommand _queryCommand;
        #region REGION - ViewModel 메서드 모음
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
