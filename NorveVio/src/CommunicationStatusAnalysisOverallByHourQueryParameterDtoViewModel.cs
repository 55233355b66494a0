/*
 * Holds the query parameters for the hourly communication-status analysis: target filter type,
 * selected and all target ids, display texts, and the query and Excel-export commands. The
 * constructor sets up a QueryFilterViewModel whose single
 * QueryFilterByCommunicationStatusAnalyzeDtoViewModel item is made current, and an empty
 * toggle-filter view model. Command setters push the new command into QueryFilterVM, which the
 * constructor guarantees exists.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 통신관리 통신현황 분석(시) 파라미터 필터 DTO VM
    /// </summary>
    public class CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region ViewModelMain

    public ViewModelMain MainVM { get; init; }

        #endregion ViewModelMain

        #region UserInfo

        public UserItemInfo UserInfo { get; set; }
        #endregion UserInfo

        #region QueryFilterVM  

        private QueryFilterViewModel _queryFilterVM;
        /// <summary>
        /// 질의 필터 VM
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }
        #endregion QueryFilterVM  

        #region ToggleFilterVM  

        private CommunicationStatusAnalysisOverallDtoViewModel _toggleFilterVM;
        /// <summary>
        /// 필터 VM 토글
        /// </summary>
        public CommunicationStatusAnalysisOverallDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }
        #endregion ToggleFilterVM  


        #region TargetFilter = TargetFilterType.미지정;  

        /// <summary>
        /// Starts explicitly at 미지정, not at the enum's default value.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        /// <summary>
        /// 선택된 대상의 필터 타입
        /// </summary>
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }
        #endregion TargetFilter  

        #region TargetIdList  

        /// <summary>
        /// Empty rather than null by default, so it can be enumerated at once.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// 선택된 대상들의 아이디
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }
        #endregion TargetIdList

        #region AllTargetIdList  

        /// <summary>
        /// Stored separately from TargetIdList and also starts empty rather than null.
        /// </summary>
        private IEnumerable<int> _allTargetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// 전체 대상(미사용 처리 제외)의 아이디
        /// </summary>
        public IEnumerable<int> AllTargetIdList
        {
            get => _allTargetIdList;
            set => SetProperty(ref _allTargetIdList, value);
        }
        #endregion AllTargetIdList

        #region TargetDisplayText  

        private string _targetDisplayText;
        public string TargetDisplayText
        {
            get => _targetDisplayText;
            set => SetProperty(ref _targetDisplayText, value);
        }
        #endregion TargetDisplayText  

        #region TargetDisplayTooltipText  

        private string _targetDisplayTooltipText;
        public string TargetDisplayTooltipText
        {
            get => _targetDisplayTooltipText;
            set => SetProperty(ref _targetDisplayTooltipText, value);
        }
        #endregion TargetDisplayTooltipText  

        #region ExcelExportCommand

        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarded only when SetProperty reports a change and QueryFilterVM exists. A
                // QueryFilterVM assigned later does not receive the command until it is set again.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                    }
                }
            }
        }

        #endregion ExcelExportCommand

        #region QueryCommand

        private ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // Uses the same rule as ExcelExportCommand: the command reaches QueryFilterVM only
                // on a reported change.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.QueryCommand = _queryCommand;
                    }
                }
            }
        }
        #endregion QueryCommand

        #region Ctor
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"통신관리 통신현황 분석(시) 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // Depends on ViewModelMain.Instance and its AppConfig already being set up when this
            // object is constructed.
            UserInfo = MainVM.AppConfig.UserInfo;

            // Created first so the command setters and the filter item below have a container to
            // work with.
            QueryFilterVM = new(null);

            //  질의 필터 설정
            QueryFilterByCommunicationStatusAnalyzeDtoViewModel qf = new(true, this)
            {
                DateTitle = Res.common_RegisterStartEndDate,
                QueryFilterGroupTitle = Res.common_QueryFilter,
                RecoveryTitle = @"최근 복구 제외",
            };

            //  질의 필터
            QueryFilterVM.QueryFilterItems.Add(qf);
            // Because qf is the single registered item, HasMoreFilters is turned off and qf is
            // selected directly.
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterVM.CurrentQueryFilterItem = qf;

            //  토글 필터 설정
            ToggleFilterVM = new(null);

            //  적용할필터 없서

        }
        #endregion Ctor

        #region 초기화
        /// <summary>
        /// Adds nothing of its own; it passes the caller name through to the base.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion 초기화

        #region 시작시 로드

        /// <summary>
        /// Returns the base load task unchanged, forwarding the parameter and the caller name.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion 시작시 로드
    }
}
