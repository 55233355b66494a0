/*
 * Holds the parameters for registering, editing or viewing a work result. These are a target
 * filter and id list, a QueryFilterViewModel it creates, an edit mode, a target
 * SuyonggaTotalInfoDtoViewModel, three string keys, two
 * RegisterMeterUnitWorkResultItemDtoViewModel slots, and the query and export commands. Assigning
 * TargetSuyonggaInfo derives SuyPkMain and MeterSuyonggaMapKey from it, so those keys follow the
 * target unless written directly afterwards. Commands set here are copied into QueryFilterVM.
 * Destroyed disposes this object, which disposes QueryFilterVM and sets it to null before the base
 * teardown runs.
 */
using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using System.Threading.Tasks;


namespace NorveVio
{
    /// <summary>
    /// 계량기 작업결과 이력(신설) - 계량기작업결과등록/수정/상세 기본 조회 파라미터 필터 Dto VM
    /// </summary>
    public class RegisterMeterUnitWorkResultQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public RegisterMeterUnitWorkResultQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업결과 이력(신설) - 계량기작업결과등록/수정/상세 기본 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;

            // QueryFilterVM is created before any command can be assigned, so the command setters
            // find it and forward to it.
            QueryFilterVM = new QueryFilterViewModel(this);


            // The new SuyonggaTotalInfoDtoViewModel receives this object's own parent, not this
            // object. Assigning it through the property runs the setter below, so both derived
            // keys are filled in during construction.
            TargetSuyonggaInfo = new SuyonggaTotalInfoDtoViewModel(parentViewModel);
        }

        public ViewModelMain MainVM { get; init; }
        #region 전송 대상 필터 - TargetFilter, TargetIdList, 

        /// <summary>
        /// 전송 대상 필터
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;

        /// <summary>
        /// 전송 대상 필터
        /// </summary>
        public TargetFilterType TargetFilter
        {
            get { return _targetFilter; }

            set
            {
                SetProperty(ref _targetFilter, value);
            }
        }

        /// <summary>
        /// 전송 대상 Id 리스트
        /// </summary>
        private IEnumerable<int> _targetIdList = [];

        /// <summary>
        /// 전송 대상 Id 리스트
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            get { return _targetIdList; }

            set
            {
                SetProperty(ref _targetIdList, value);
            }
        }

        /// <summary>
        /// 조회 조건 필터 ViewModel
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;

        /// <summary>
        /// 조회 조건 필터 ViewModel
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

        /// <summary>
        /// 편집 모드
        /// </summary>
        private EditModeType _editMode;

        /// <summary>
        /// 편집 모드
        /// </summary>
        public EditModeType EditMode
        {
            get { return _editMode; }

            set
            {
                SetProperty(ref _editMode, value);

            }
        }

        /// <summary>
        /// 수용가 정보 VM
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

        /// <summary>
        /// 수용가 정보 VM
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get { return _targetSuyonggaInfo; }

            set
            {
                // Keys are derived again only when a different instance is assigned. Reassigning
                // the same instance leaves SuyPkMain and MeterSuyonggaMapKey unchanged, even if
                // its inner data has changed since.
                if (SetProperty(ref _targetSuyonggaInfo, value))
                {
                    if (_targetSuyonggaInfo != null)
                    {
                        // The null-conditional reads turn a missing SuyonggaInfo into a null
                        // SuyPkMain instead of an exception. A missing
                        // HistoryByMeterUnitMaintenance likewise gives a null MeterSuyonggaMapKey.
                        SuyPkMain = _targetSuyonggaInfo.SuyonggaInfo?.SuyPkMain;

                        MeterSuyonggaMapKey = _targetSuyonggaInfo.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                    }
                    else
                    {
                        // Clearing the target also clears both derived keys, so neither keeps a
                        // value from the previous target.
                        SuyPkMain = null;
                        MeterSuyonggaMapKey = null;
                    }
                }
            }
        }

        /// <summary>
        /// 계량기유지보수이력 Key
        /// </summary>
        private string? _maintenanceKey;

        /// <summary>
        /// 계량기유지보수이력 Key
        /// </summary>
        public string? MaintenanceKey
        {
            get { return _maintenanceKey; }

            set
            {
                // The TargetSuyonggaInfo setter never touches this key, so it keeps whatever was
                // last assigned here, whatever target is selected.
                SetProperty(ref _maintenanceKey, value);
            }
        }

        /// <summary>
        /// 수용가 기본관리번호(고객번호)
        /// </summary>
        private string? _suyPkMain;

        /// <summary>
        /// 수용가 기본관리번호(고객번호)
        /// </summary>
        public string? SuyPkMain
        {
            get { return _suyPkMain; }

            set
            {
                // A value assigned directly is overwritten the next time a different
                // TargetSuyonggaInfo is set.
                SetProperty(ref _suyPkMain, value);
            }
        }

        /// <summary>
        /// 계량기-수용가 매핑 Key
        /// </summary>
        private string? _meterSuyonggaMapKey;

        /// <summary>
        /// 계량기-수용가 매핑 Key
        /// </summary>
        public string? MeterSuyonggaMapKey
        {
            get { return _meterSuyonggaMapKey; }

            set
            {
                SetProperty(ref _meterSuyonggaMapKey, value);
            }
        }

        /// <summary>
        /// 추가/수정/상세 에디터 항목 ViewModel
        /// </summary>
        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItem;

        /// <summary>
        /// 추가/수정/상세 에디터 항목 ViewModel
        /// </summary>
        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItem
        {
            get { return _registerMeterUnitWorkResultItem; }

            set
            {
                // This class never copies between this slot and
                // RegisterMeterUnitWorkResultItemForSave, so filling one leaves the other as it
                // was.
                SetProperty(ref _registerMeterUnitWorkResultItem, value);
            }
        }

        /// <summary>
        /// Data Save를 위한 항목 ViewModel
        /// </summary>
        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItemForSave;

        /// <summary>
        /// Data Save를 위한 항목 ViewModel
        /// </summary>
        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItemForSave
        {
            get { return _registerMeterUnitWorkResultItemForSave; }

            set
            {
                SetProperty(ref _registerMeterUnitWorkResultItemForSave, value);
            }
        }

        #region 엑셀, 조회 커맨드 - ExcelExportCommand, QueryCommand
        /// <summary>
        /// Excel export command
        /// </summary>
        private ICommand _excelExportCommand;

        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand; }

            set
            {
                // The command reaches QueryFilterVM only on a real change and only while
                // QueryFilterVM is not null. After Dispose has set it to null, new commands stay
                // here.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }


        /// <summary>
        /// Query command
        /// </summary>
        private ICommand _queryCommand;

        public ICommand QueryCommand
        {
            get { return _queryCommand; }

            set
            {
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load Asynchronous
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Service 종료
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so QueryFilterVM is released before the base
            // teardown starts.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposedValue check keeps this cleanup from running twice. When disposing is
            // false, QueryFilterVM is not touched.
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    // Setting QueryFilterVM to null makes later command assignments skip
                    // forwarding instead of reaching a disposed filter.
                    QueryFilterVM = null;
                }
            }

            // base.Dispose is called on every call, whether or not this level did any work.
            base.Dispose(disposing);
        }
    }

}
