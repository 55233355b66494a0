using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Threading.Tasks;


namespace NorveVio
{
    /// <summary>
    /// 계량기 잔여내구연한 현황 조회 파라미터 필터 Dto VM
    /// </summary>
    public class MeterRemainingDurabilityQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MeterRemainingDurabilityQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "잔여내구연한 현황  조회  파라미터 필터  DTO VM";


            MainVM = ViewModelMain.Instance;

            QueryFilterVM = new QueryFilterViewModel(this);


            // The computed start of day is kept in a local only, so it sets no filter state.
            var sTime = DateTime.Now.StartOfDay();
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
        /// 찾는 아이템
        /// </summary>
        private IEnumerable<int> _projectIdList;

        /// <summary>
        /// 찾는 아이템
        /// </summary>
        public IEnumerable<int> ProjectIdList
        {
            get { return _projectIdList; }

            set
            {
                SetProperty(ref _projectIdList, value);
            }
        }


        /// <summary>
        /// 잔여 내구연한 계량기 분류 항목
        /// </summary>
        private MeterRemainingDurabilityItem _meterRemainingDurabilityItem;

        /// <summary>
        /// 잔여 내구연한 계량기 분류 항목
        /// </summary>
        public MeterRemainingDurabilityItem MeterRemainingDurabilityItem
        {
            get { return _meterRemainingDurabilityItem; }

            set
            {
                SetProperty(ref _meterRemainingDurabilityItem, value);
            }
        }

        /// <summary>
        /// 잔여 내구연한 계량기 수량 정보 항목 collection
        /// </summary>
        private IEnumerable<MeterDurability> _meterDurabilityList = [];

        /// <summary>
        /// 잔여 내구연한 계량기 수량 정보 항목 collection
        /// </summary>
        public IEnumerable<MeterDurability> MeterDurabilityList
        {
            get { return _meterDurabilityList; }

            set
            {
                SetProperty(ref _meterDurabilityList, value);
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
                // The command reaches the filter VM only when it changes and only while
                // QueryFilterVM is non-null.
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
                // Same rule as the export command: the shared filter view invokes the command set
                // here.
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

    }

}
