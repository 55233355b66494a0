/*
 * Holds the parameters of a history detail query as change-notifying properties: the target filter
 * type, a list of target IDs and a selected record key. The constructor takes the ViewModelMain
 * singleton and creates a QueryFilterViewModel it owns, without adding any filter items to it. The
 * Excel and query command setters forward new commands into that filter. Destroyed disposes the
 * filter before the base teardown.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.MaintenanceManagementAbnormalUsageCriteriaHistoryDetailQueryParameterDtoViewModel>;

namespace NorveVio
{
    public class MaintenanceManagementAbnormalUsageCriteriaHistoryDetailQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MaintenanceManagementAbnormalUsageCriteriaHistoryDetailQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 이상사용량 감지기준 이력  상세내역 조회  파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            // Created with this instance as its parent; Dispose(bool) releases it and sets the
            // property to null.
            QueryFilterVM = new QueryFilterViewModel(this);
            DateTime today = DateTime.Now.StartOfDay();
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        /// <summary>
        /// Defaults to an empty sequence, so it can be enumerated without a null check until null
        /// is assigned.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }
        /// <summary> 쿼리 필터 ViewModel</summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// Has no initializer, so RecordKey stays null until a record is chosen.
        /// </summary>
        private string _recordKey;
        /// <summary> 필터 모듈 : 선택된 레코드 번호 </summary>
        public string RecordKey { get => _recordKey; set => SetProperty(ref _recordKey, value); }

        private ICommand _excelExportCommand;
        /// <summary> Excel 출력 Command </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command reaches the filter only when SetProperty reports a change and
                // QueryFilterVM exists. After Dispose, QueryFilterVM is null and the command stays
                // here.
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
        /// Passes caller along so the base sees the original caller's name rather than this
        /// override's name.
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
            // Releases the filter first, so QueryFilterVM is already null when base.Destroyed
            // runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the first disposing call releases the filter; base.Dispose still runs on every
            // call.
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
