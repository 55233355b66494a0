/*
 * Holds the fixed query parameters for a meter facility-work screen as change-notifying
 * properties: the target filter and id list, meter identifiers, a customer info bundle, a memo and
 * two image lists. The constructor creates a child QueryFilterViewModel. The query and Excel
 * export command setters pass each new command on to that child, so the child must exist before
 * the commands are assigned. Setting SuyonggaTotalInfo also fills SuyPkMain and MaintenanceKey
 * from it, and disposal releases and clears the child filter VM.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 설비작업->고정필터
    /// 계량기 설비작업 기본 조회 파라미터 필터 ViewModel 
    /// </summary>
    public class MeterUnitFacilityWorkQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 생성자
        /// <summary>
        /// parentViewModel goes to the base class, and the child filter VM gets this instance as
        /// its parent. MainVM comes from the ViewModelMain.Instance singleton, not from a
        /// constructor argument.
        /// </summary>
        public MeterUnitFacilityWorkQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기자산관리 - 계량기 설비작업 기본 조회 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;

            // The child is created here, before any command can be assigned, so the QueryCommand
            // and ExcelExportCommand setters below have a target to forward to.
            QueryFilterVM = new QueryFilterViewModel(this);
        }
        #endregion

        #region 주요 도메인 VM
        #region MainVM
        /// <summary>
        /// This property is init-only, so after construction it keeps the singleton taken above
        /// unless an object initializer replaces it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        #endregion
        #endregion

        #region 조회타입(전체, 계약코드, 계약그룹, 지사, 지사그룹)
        #region - TargetFilter
        /// <summary>
        /// 조회타입(전체, 계약코드, 계약그룹, 지사, 지사그룹)
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.ALL;
        /// <summary>
        /// 조회타입(전체, 계약코드, 계약그룹, 지사, 지사그룹)
        /// </summary>
        public TargetFilterType TargetFilter
        {
            // Starts as TargetFilterType.ALL until a caller sets another type.
            get { return _targetFilter; }
            set { SetProperty(ref _targetFilter, value); }
        }
        #endregion
        #region - TargetIdList
        /// <summary>
        /// 계약코드 / 지사코드 리스트
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// 계약코드 / 지사코드 리스트
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            // Starts as an empty sequence rather than null.
            get { return _targetIdList; }
            set { SetProperty(ref _targetIdList, value); }
        }
        #endregion
        #endregion

        #region 쿼리 필터 속성
        #region - QueryFilterVM
        private QueryFilterViewModel _queryFilterVM;
        /// <summary>
        /// Replacing this child after commands are set does not send QueryCommand or
        /// ExcelExportCommand to the new instance. Those setters forward only at the moment they
        /// are assigned.
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get { return _queryFilterVM; }
            set
            {
                SetProperty(ref _queryFilterVM, value);
            }
        }
        #endregion
        #endregion

        #region 수용가 정보(수용가 + 수도계량기/계량기(아파트 세대포함) + 이력(수용가,계량기))
        #region - SuyonggaTotalInfo
        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get { return _suyonggaTotalInfo; }
            set
            {
                // The two derived keys are refreshed only when SetProperty reports a change.
                // Because of null-conditional access, a null bundle, or one with no SuyonggaInfo
                // or no HistoryBySuyonggaMaintenance, sets the matching key to null.
                if (SetProperty(ref _suyonggaTotalInfo, value))
                {
                    SuyPkMain = _suyonggaTotalInfo?.SuyonggaInfo?.SuyPkMain;
                    MaintenanceKey = _suyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MaintenanceKey;
                }
            }
        }
        #endregion
        #region - MeterUnitId
        /// <summary>
        /// 미터 고유 코드
        /// </summary>
        private int _meterUnitId;
        /// <summary>
        /// 미터 고유 코드
        /// </summary>
        public int MeterUnitId
        {
            get { return _meterUnitId; }
            set { SetProperty(ref _meterUnitId, value); }
        }
        #endregion
        #region - MeterUnitKey
        /// <summary>
        /// 미터 일련번호
        /// </summary>
        private string _meterUnitKey;
        /// <summary>
        /// 미터 일련번호
        /// </summary>
        public string MeterUnitKey
        {
            get { return _meterUnitKey; }
            set { SetProperty(ref _meterUnitKey, value); }
        }
        #endregion
        #region - FacilityType
        /// <summary>
        /// 계량기 분류(수도계량기, 아파트, 비아파트)
        /// </summary>
        private MngType? _facilityType;
        /// <summary>
        /// 계량기 분류(수도계량기, 아파트, 비아파트)
        /// </summary>
        public MngType? FacilityType
        {
            // Nullable, so "no facility type chosen" is a state distinct from every MngType value.
            get { return _facilityType; }
            set { SetProperty(ref _facilityType, value); }
        }
        #endregion
        #region - IsDataOut
        /// <summary>
        /// 단수 제한 필터
        /// </summary>
        private bool _isDataOut = false;
        /// <summary>
        /// 단수 제한 필터
        /// </summary>
        public bool IsDataOut
        {
            // Off by default.
            get { return _isDataOut; }
            set { SetProperty(ref _isDataOut, value); }
        }
        #endregion
        #region - SuyPkMain
        /// <summary>
        /// 수용가 고유코드
        /// </summary>
        private string? _suyPkMain;
        /// <summary>
        /// 수용가 고유코드
        /// </summary>
        public string? SuyPkMain
        {
            get { return _suyPkMain; }
            set { SetProperty(ref _suyPkMain, value); }
        }
        #endregion
        #region - MaintenanceKey
        /// <summary>
        /// 제설팀 작업일지를 확인하기 위한 처리구분(이력구분+일련번호)
        /// </summary>
        private string? _maintenanceKey;
        /// <summary>
        /// 제설팀 작업일지를 확인하기 위한 처리구분(이력구분+일련번호)
        /// </summary>
        public string? MaintenanceKey
        {
            get { return _maintenanceKey; }
            set { SetProperty(ref _maintenanceKey, value); }
        }
        #endregion
        #endregion

        #region 작업메모
        #region - Memo
        /// <summary>
        /// 작업메모
        /// </summary>
        private string? _memo;
        /// <summary>
        /// 작업메모
        /// </summary>
        public string? Memo
        {
            get { return _memo; }
            set { SetProperty(ref _memo, value); }
        }
        #endregion
        #endregion

        #region 밸브 이미지 리스트
        #region - ValveImgList
        private IEnumerable<FileInfoViewModel> _valveImgList;
        public IEnumerable<FileInfoViewModel> ValveImgList
        {
            get { return _valveImgList; }
            set { SetProperty(ref _valveImgList, value); }
        }
        #endregion
        #endregion

        #region BOX 이미지 리스트
        #region - BoxImgList
        private IEnumerable<FileInfoViewModel> _boxImgList;
        public IEnumerable<FileInfoViewModel> BoxImgList
        {
            get { return _boxImgList; }
            set { SetProperty(ref _boxImgList, value); }
        }
        #endregion
        #endregion

        #region 엑셀 내보내기 커멘드
        #region - ExcelExportCommand
        private System.Windows.Input.ICommand _excelExportCommand;
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get { return _excelExportCommand; }
            set
            {
                // The command is forwarded only when SetProperty reports a change and the child
                // filter VM exists. After disposal has cleared QueryFilterVM, a new command is
                // kept here but not passed on.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region 쿼리 조회 커멘드
        #region - QueryCommand
        private System.Windows.Input.ICommand _queryCommand;
        public System.Windows.Input.ICommand QueryCommand
        {
            get { return _queryCommand; }
            set
            {
                // Same forwarding rule as ExcelExportCommand: the child filter VM receives the
                // command only if it exists at assignment time.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.QueryCommand = _queryCommand;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region IViewModelBase 인터페이스 멤버
        #region IContentViewModelBase 인터페이스 멤버

        /// <summary>
        /// Delegates unchanged to the base initialisation.
        /// </summary>
        public override void InitiaizeVM(string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Releases resources through Dispose before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion

        #region 리소스 해제
        /// <summary>
        /// 리소스 해제
        /// </summary>
        /// <param name="disposing">
        /// 매니지드 리소스 해제여부
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // disposedValue keeps a second call from disposing the child VM again. The base
            // Dispose is still called on every path.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only on the managed path is the child filter VM disposed and the property
                    // set to null, so later command assignments skip forwarding.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
