/*
 * Holds the query parameters for the daily communication-status analysis: target filter type and
 * ids, display texts, the abnormal-type selection, and the query and Excel-export commands. The
 * constructor builds a QueryFilterViewModel with one
 * QueryFilterByCommunicationStatusAnalyzeDtoViewModel as its only and current item, and an empty
 * toggle-filter view model. Commands assigned later are forwarded to QueryFilterVM, so the filter
 * view can invoke them. This works only because the constructor creates QueryFilterVM first.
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
    /// 통신관리 통신현황 분석(일) 파라미터 필터 DTO VM
    /// </summary>
    public class CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel : ServiceBaseViewModel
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
        /// 토글 필터 VM
        /// </summary>
        public CommunicationStatusAnalysisOverallDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }
        #endregion ToggleFilterVM

        #region TargetFilter  

        /// <summary>
        /// Has no initializer, so it starts at the enum's default (zero) value.
        /// </summary>
        private TargetFilterType _targetFilter;
        /// <summary>
        /// 대상 유형 필터
        /// </summary>
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }
        #endregion TargetFilter  

        #region TargetIdList  

        /// <summary>
        /// Starts as an empty sequence rather than null, so it can be enumerated before any target
        /// is chosen.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// 대상 아이디 목록
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }
        #endregion TargetIdList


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

        #region IsUseAbnormalType  

        /// <summary>
        /// Paired with SelectedAbnormalType; both are only stored here.
        /// </summary>
        private bool _isUseAbnormalType;
        /// <summary>
        /// 비정상 타입 여부
        /// </summary>
        public bool IsUseAbnormalType
        {
            get => _isUseAbnormalType;
            set => SetProperty(ref _isUseAbnormalType, value);
        }

        #endregion IsUseAbnormalType

        #region SelectedAbnormalType  

        private CommunicationAbnormalType _selectedAbnormalType;
        /// <summary>
        /// 선택된 비정상 타입
        /// </summary>
        public CommunicationAbnormalType SelectedAbnormalType
        {
            get => _selectedAbnormalType;
            set => SetProperty(ref _selectedAbnormalType, value);
        }

        #endregion SelectedAbnormalType

        #region ExcelExportCommand

        private ICommand _excelExportCommand;
        /// <summary>
        /// 엑셀 내보내기 명령
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarded only when SetProperty reports a change and QueryFilterVM exists. If
                // QueryFilterVM is replaced later, the new instance does not get the command
                // unless the command is set again.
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
        /// <summary>
        /// 조회 명령
        /// </summary>
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // Uses the same forwarding rule as ExcelExportCommand: QueryFilterVM receives the
                // command only on a reported change.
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
        public CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"통신관리 통신현황 분석(일) 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // Reads UserInfo through the singleton's AppConfig, so ViewModelMain.Instance and its
            // configuration must be set up before this object is built.
            UserInfo = MainVM.AppConfig.UserInfo;

            // Created before either command can be assigned, which lets both command setters
            // forward to it.
            QueryFilterVM = new(null);

            //  질의 필터 설정
            QueryFilterByCommunicationStatusAnalyzeDtoViewModel qf = new(true, this)
            {
                DateTitle = Res.common_RegisterStartEndDate,
                QueryFilterGroupTitle = Res.common_QueryFilter,
                RecoveryTitle = @"금일 복구 제외",
            };

            //  질의 필터
            QueryFilterVM.QueryFilterItems.Add(qf);
            // Only one filter item is registered, so HasMoreFilters is off and qf is made the
            // current item directly.
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterVM.CurrentQueryFilterItem = qf;

            //  토글 필터 설정
            ToggleFilterVM = new(null);

            //  적용할필터 없서

        }
        #endregion Ctor

        #region 초기화
        /// <summary>
        /// Adds nothing beyond the base initialization and passes the caller name through.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion 초기화

        #region 시작시 로드

        /// <summary>
        /// Returns the base load task unchanged.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);

        }

        #endregion 시작시 로드
    }
}
