/*
 * Holds the parameters of a maintenance board detail query as change-notifying properties: a key
 * generated for each instance, a customer key, an ID, a handling type, a base time, customer info
 * and the target filter state. The constructor takes the ViewModelMain singleton and creates a
 * QueryFilterViewModel that this instance owns. The Excel and query command setters push each new
 * command into that filter. Destroyed disposes the filter and clears it before the base teardown
 * runs.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Windows;
using System.Windows.Input;
using ViewModelList = System.Collections.Generic.IEnumerable<NorveVio.DetailViewMaintenanceBoardItemQueryParameterDtoViewModel>;

namespace NorveVio
{
    /// <summary>detail view |  유지관리 게시판 상세보기  기본 조회 파라미터 필터  DTO VM </summary>
    public class DetailViewMaintenanceBoardItemQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 게시판 상세보기  기본 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // The filter is created with this instance as its parent and is released in
            // Dispose(bool). If code replaces QueryFilterVM, it must dispose the old filter itself
            // and assign the commands again, because the command setters forward only to the
            // filter present when they run.
            QueryFilterVM = new QueryFilterViewModel(this);
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        /// <summary>
        /// Starts as an empty sequence rather than null, so code can enumerate it without a null
        /// check until someone assigns null.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        private MenuType _selectedMenuType = MenuType.유지관리게시판_상세보기;
        /// <summary> 현재 선택된 메뉴 </summary>
        public MenuType SelectedMenuType { get => _selectedMenuType; set => SetProperty(ref _selectedMenuType, value); }

        /// <summary>
        /// The field initializer calls Util.CreateUniqueKeyOnUUID once for each instance, before
        /// the constructor body runs.
        /// </summary>
        private string _maintenanceKey = Util.CreateUniqueKeyOnUUID();
        /// <summary> 유지관리 고유키 </summary>
        public string MaintenanceKey { get => _maintenanceKey; set => SetProperty(ref _maintenanceKey, value); }
        private string _suyPkMain = "";
        /// <summary> 유지관리 수용가 고유키 </summary>
        public string SuyPkMain { get => _suyPkMain; set => SetProperty(ref _suyPkMain, value); }

        /// <summary>
        /// MaintenanceId stays 0 and BaseDateTime stays DateTime.MinValue until a caller assigns
        /// them.
        /// </summary>
        private int _maintenanceId;
        /// <summary> 유지관리 ID </summary>
        public int MaintenanceId
        {
            get => _maintenanceId;
            set => SetProperty(ref _maintenanceId, value);
        }

        private MngType _mngType;
        /// <summary> 이벤트 처리 타입 (정기, 비정기) </summary>
        public MngType MngType
        {
            get => _mngType;
            set => SetProperty(ref _mngType, value);
        }

        private DateTime _baseDateTime;
        /// <summary> 기준 일시 </summary>
        public DateTime BaseDateTime
        {
            get => _baseDateTime;
            set => SetProperty(ref _baseDateTime, value);
        }

        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
        /// <summary> 수용가 종합정보 </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        private ICommand _excelExportCommand;
        /// <summary> Excel 출력 Command </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwards only when SetProperty reports a change, so assigning the same command
                // again leaves the filter alone. Once Dispose has set QueryFilterVM to null, the
                // command is only stored here.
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
                // The query command follows the same rule: it reaches the filter only on a
                // reported change, and only while QueryFilterVM is not null.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        /// <summary>
        /// Passes caller on explicitly. Otherwise the base's CallerMemberName would record this
        /// override's own name instead of the real caller.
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
            // Dispose runs first, so the filter is released and QueryFilterVM is null by the time
            // base.Destroyed runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the first disposing call releases the filter. Repeated calls, or calls with
            // disposing false, skip it, but every call still reaches base.Dispose.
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
