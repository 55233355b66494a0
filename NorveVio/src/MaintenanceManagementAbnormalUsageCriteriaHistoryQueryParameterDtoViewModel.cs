/*
 * Holds the parameters of a history query as change-notifying properties: the target filter type
 * and a list of target IDs. The constructor takes the ViewModelMain singleton and creates a
 * QueryFilterViewModel it owns, without adding any filter items here. The command setters forward
 * new Excel and query commands into that filter. Destroyed disposes the filter before the base
 * teardown.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel>;

namespace NorveVio
{
    public class MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MaintenanceManagementAbnormalUsageCriteriaHistoryQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 이상사용량 감지기준 이력 조회  파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            // The filter gets this instance as its parent and is released in Dispose(bool).
            QueryFilterVM = new QueryFilterViewModel(this);
            DateTime today = DateTime.Now.StartOfDay();
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        /// <summary>
        /// Starts as an empty sequence rather than null, so it can be enumerated without a check
        /// until null is assigned.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }
        /// <summary> 쿼리 필터 ViewModel</summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        private ICommand _excelExportCommand;
        /// <summary> Excel 출력 Command </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwards only on a reported change and only while QueryFilterVM is not null.
                // After Dispose, the command is just stored here.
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
                // The query command follows the same rule.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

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

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the filter is gone by then.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The filter is released only on the first disposing call; base.Dispose runs on every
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
