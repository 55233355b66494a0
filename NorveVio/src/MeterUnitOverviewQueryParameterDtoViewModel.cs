/*
 * Holds the parameters for a query: a TargetFilter and TargetIdList pair, a QueryFilterViewModel
 * created by this object, and nullable Excel-export and query commands. The constructor creates
 * QueryFilterVM first. Any command assigned after that is copied into it, but only at the moment
 * of assignment. If QueryFilterVM is later replaced, commands already held here are not pushed
 * into the new filter. They reach it only when a different command is assigned.
 */
using FensaTia;
using LanvoRix;
using EldaVio;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Threading.Tasks;


namespace NorveVio
{
    /// <summary>
    /// 계량기작업관리 종합정보 관리 개요 조회 파라미터 필터 Dto VM
    /// </summary>
    public class MeterUnitOverviewQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MeterUnitOverviewQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = " 계량기작업관리 종합정보 관리 개요  조회  파라미터 필터  DTO VM";


            MainVM = ViewModelMain.Instance;

            // QueryFilterVM gets this object as its parent. It must exist before either command is
            // set, or the forwarding in the command setters is skipped.
            QueryFilterVM = new QueryFilterViewModel(this);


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

        #region 엑셀, 조회 커맨드 - ExcelExportCommand, QueryCommand
        /// <summary>
        /// Excel export command
        /// </summary>
        private ICommand? _excelExportCommand;

        public ICommand? ExcelExportCommand
        {
            get { return _excelExportCommand; }

            set
            {
                // The command goes on to QueryFilterVM only when SetProperty reports a change.
                // Assigning the same instance again does nothing, and if QueryFilterVM is null the
                // command is kept here only.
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
        private ICommand? _queryCommand;

        /// <summary>
        /// The command is nullable. Assigning null clears it here and, through the forwarding
        /// below, in QueryFilterVM as well.
        /// </summary>
        public ICommand? QueryCommand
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
            // No loading happens at this level; the base task and the caller name are passed
            // straight through.
            return base.LoadAsync(loadParam, caller);
        }

    }
}
