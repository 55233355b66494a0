/*
 * Configures the AS request board query on top of NoticeBoardByOverallQueryParameterDtoViewModel.
 * It relies on QueryFilterVM and MainVM from that base, both of which must be set once the base
 * constructor returns. It adds a new date range filter for request management and makes it
 * current, then appends four filter objects taken from MainVM. Last, it creates a toggle filter.
 * The command setters forward new Excel and query commands into QueryFilterVM.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.NoticeBoardByAsRequestManagementQueryParameterDtoViewModel>;

namespace NorveVio
{
    /// <summary>유지관리 - AS요청 게시판 </summary>
    public class NoticeBoardByAsRequestManagementQueryParameterDtoViewModel : NoticeBoardByOverallQueryParameterDtoViewModel
    {
        public NoticeBoardByAsRequestManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 - AS요청 게시판 조회  파라미터 필터  DTO VM";

            DateTime today = DateTime.Now.StartOfDay();

            // This class creates only this filter, with itself as parent. It is added first and
            // made current, so it comes ahead of the four MainVM filters.
            var queryFilterByDateTimeBeginEndWithRequestManagementASDtoViewModel = new QueryFilterByDateTimeBeginEndWithRequestManagementASDtoViewModel(this);

            QueryFilterVM.QueryFilterItems.Add(queryFilterByDateTimeBeginEndWithRequestManagementASDtoViewModel);
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByDateTimeBeginEndWithRequestManagementASDtoViewModel;

            // These four are read from MainVM rather than created here, and they keep this order
            // after the date filter.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);

            // Assigned only after the filter list is built. It gets this instance as its parent
            // and is stored through the notifying setter.
            ToggleFilterVM = new ASRequestNoticeBoardToggleFilterDtoViewModel(this);
        }

        private ASRequestNoticeBoardToggleFilterDtoViewModel _toggleFilterVM;
        /// <summary> 필터 모듈 : AS 접수등록 게시판 토글 필터 </summary>
        public ASRequestNoticeBoardToggleFilterDtoViewModel ToggleFilterVM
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
                // Forwards only when SetProperty reports a change and QueryFilterVM is not null;
                // otherwise the command is only stored here.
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
        /// Passes caller along so the base sees the original caller rather than this override's own
        /// name.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards loadParam and the original caller name unchanged to the base.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
