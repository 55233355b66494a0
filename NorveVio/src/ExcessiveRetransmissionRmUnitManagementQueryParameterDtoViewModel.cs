/*
 * Builds the query-parameter side of the excessive-retransmission screen: a query filter whose
 * selectable items are four filters taken from the main view model, plus a toggle filter object
 * holding the option lists. The constructor reads the main view model singleton and its app
 * configuration, so that singleton must be ready before this object is created. Query and
 * Excel-export commands assigned to this object are passed on to the query filter.
 */
using LanvoRix;
using FensaTia;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 쿼리필터 VM
    /// </summary>
    public class ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        private QueryFilterViewModel      _queryFilterVM;
        private ExcessiveRetransmissionRmUnitManagementDtoViewModel _toggleFilterVM;
        private ICommand                  _excelExportCommand;
        private ICommand                  _queryCommand;

        public ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            WhoAmI = "단말기 자산관리 관리필요 단말기 현황 재전송 과다 단말관리 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            QueryFilterVM = new QueryFilterViewModel();

            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByDistrictAndBlockVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);
            // Four items were just added, so First() cannot throw here; it makes the first-added
            // filter the one selected initially.
            QueryFilterVM.CurrentQueryFilterItem = QueryFilterVM.QueryFilterItems.First();

            ToggleFilterVM = new ExcessiveRetransmissionRmUnitManagementDtoViewModel();
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        public ExcessiveRetransmissionRmUnitManagementDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command is forwarded only when SetProperty reports a change and a query
                // filter exists. If QueryFilterVM is replaced later, the new instance does not
                // receive the command already stored here.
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

        /// <summary>
        /// Both overrides only delegate to the base class, passing the caller name through.
        /// </summary>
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
