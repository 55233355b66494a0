/*
 * Holds the parameters of an exception listing query: the target filter state, a selected menu and
 * a list of customer info objects. The constructor takes the ViewModelMain singleton and creates a
 * QueryFilterViewModel it owns. It then adds one exception-management filter item to it, makes
 * that item current and sets HasMoreFilters to false. The command setters forward new Excel and
 * query commands into the filter. Destroyed disposes the filter before the base teardown.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.MaintenanceManagementAbnormalUsageExceptionQueryParameterDtoViewModel>;

namespace NorveVio
{
    public class MaintenanceManagementAbnormalUsageExceptionQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MaintenanceManagementAbnormalUsageExceptionQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = " 유지관리 이상사용량 감지 예외 조회  파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            // QueryFilterVM must be assigned before the lines below, because they use it directly.
            QueryFilterVM = new QueryFilterViewModel(this);
            DateTime today = DateTime.Now.StartOfDay();

            // This is the only filter item the constructor adds. It is added to the list before
            // being made current, so the current item is one of the list's own entries.
            var queryFilterByAbnormalUsageExceptionManagementVM = new QueryFilterByAbnormalUsageExceptionManagementDtoViewModel(this);

            QueryFilterVM.QueryFilterItems.Add(queryFilterByAbnormalUsageExceptionManagementVM);
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByAbnormalUsageExceptionManagementVM;
            QueryFilterVM.HasMoreFilters = false;
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        /// <summary>
        /// Starts as an empty sequence, so it can be enumerated without a null check.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }
        /// <summary> 쿼리 필터 ViewModel</summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// Has no initializer, so the menu starts at default(MenuType), the member whose value is
        /// 0.
        /// </summary>
        private MenuType _selectedMenuType;
        /// <summary> 현재 선택된 메뉴 </summary>
        public MenuType SelectedMenuType { get => _selectedMenuType; set => SetProperty(ref _selectedMenuType, value); }

        /// <summary>
        /// Starts null, unlike TargetIdList, so readers must check it before enumerating.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;

        /// <summary> 수용가 종합 정보 목록 </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
        {
            get => _suyonggaTotalInfoList;
            set => SetProperty(ref _suyonggaTotalInfoList, value);
        }

        private ICommand _excelExportCommand;
        /// <summary> Excel 출력 Command </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwards only when SetProperty reports a change and QueryFilterVM exists. After
                // Dispose, the command only stays here.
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
        /// Passes caller on so the base records the real caller rather than this override's name.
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
            // Releases the filter first, so QueryFilterVM is null when base.Destroyed runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the first disposing call releases the filter; every call still reaches
            // base.Dispose.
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
