/*
 * Holds the parameters of a change history query: the target filter state, a preset menu, customer
 * info and the remote unit info derived from it. The constructor takes the ViewModelMain
 * singleton, creates a QueryFilterViewModel it owns and sets HasMoreFilters to false. Assigning
 * SuyonggaTotalInfo also updates RemoteUnitInfo. The command setters forward new commands into the
 * filter, and Destroyed disposes the filter before the base teardown.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.MaintenanceManagementChangeHistoryQueryParameterDtoViewModel>;

namespace NorveVio
{
    /// <summary>Maintenance Management | 유지관리 변동이력  조회 공용 파라미터 필터  DTO VM </summary>
    public class MaintenanceManagementChangeHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 변동이력  조회 공용 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            // Created with this instance as its parent. It must exist before the HasMoreFilters
            // assignment below, which uses it directly.
            QueryFilterVM = new QueryFilterViewModel(this);
            DateTime today = DateTime.Now.StartOfDay();

            QueryFilterVM.HasMoreFilters = false;
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        /// <summary>
        /// Defaults to an empty sequence, so it can be enumerated without a null check.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }

        /// <summary> 쿼리 필터 ViewModel</summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// Preset to MenuType.수용가_변동이력, so a menu is chosen before any caller sets one.
        /// </summary>
        private MenuType _selectedMenuType = MenuType.수용가_변동이력;
        /// <summary> 현재 선택된 메뉴 </summary>
        public MenuType SelectedMenuType { get => _selectedMenuType; set => SetProperty(ref _selectedMenuType, value); }

        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;

        /// <summary> 수용가 종합정보 </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set
            {
                // RemoteUnitInfo is updated only when SetProperty reports a change, and ?. turns a
                // null value into a null RemoteUnitInfo. For example, assigning info A sets
                // RemoteUnitInfo to A.RemoteUnitInfo and assigning null clears it. Assigning A
                // again changes nothing, so a RemoteUnitInfo that was set directly in between
                // survives.
                if (SetProperty(ref _suyonggaTotalInfo, value))
                {
                    RemoteUnitInfo = _suyonggaTotalInfo?.RemoteUnitInfo;
                }
            }
        }

        private RemoteUnitInfoDtoViewModel _remoteUnitInfo;

        /// <summary> 원격검침기 정보 </summary>
        public RemoteUnitInfoDtoViewModel RemoteUnitInfo
        {
            // Can also be set directly. It then differs from SuyonggaTotalInfo.RemoteUnitInfo
            // until SuyonggaTotalInfo changes again.
            get => _remoteUnitInfo; set => SetProperty(ref _remoteUnitInfo, value);
        }

        private ICommand _excelExportCommand;
        /// <summary> Excel 출력 Command </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwards only on a reported change while QueryFilterVM is not null. After
                // Dispose, the command is only stored here.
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
        /// Passes caller along so the base sees the real caller rather than this override's name.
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
            // Dispose runs first, so QueryFilterVM is null before base.Destroyed.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the first disposing call releases the filter; base.Dispose runs on every call.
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
