/*
 * Builds the query parameters for the dispose and communication-close unit screen. The constructor
 * takes the ViewModelMain singleton and its user info. It then builds a QueryFilterViewModel with
 * a date-range filter owned by this object, makes that filter current, and appends the remote-unit
 * filter shared from MainVM. It also creates the toggle filter holder. Commands assigned later to
 * ExcelExportCommand or QueryCommand are passed on to QueryFilterVM, so the filter view raises
 * whatever this object was given. InitiaizeVM and LoadAsync add nothing beyond the base behaviour.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 폐기처리/통신해지 단말관리 - 파라미터 - 필터 DTO VM
    /// </summary>
    public class DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"
        private QueryFilterViewModel _queryFilterVM;
        private DisposeAndCommCloseRmUnitManagementDtoViewModel _toggleFilterVM;
        private ICommand _excelExportCommand;
        private ICommand _queryCommand;
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 폐기처리/통신해지 단말관리 - 파라미터 - 필터 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 ViewModel</param>
        public DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // 클래스 주요 역할 정보
            WhoAmI = "단말기 자산관리 관리필요 단말기 폐기처리/통신해지 단말관리 파라미터 필터  DTO VM";
            // MainVM must be assigned before the next line, which reads AppConfig.UserInfo through
            // it.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            #region "PROPERTY 기본 값"
            // QueryFilterVM is created before any command can be assigned, so the command setters
            // below find it non-null and pass the commands on.
            QueryFilterVM = new QueryFilterViewModel();
            // The default range starts seven days before today. For example, if today starts at
            // the 20th, StartDate is the 13th and EndDate is today.EndOfDay().
            var today = DateTime.Now.StartOfDay();
            // This value becomes DayRangeMax of the default filter.
            var maxDayOfMonth = 186;    
            // The filter receives this object as its parent, unlike the toggle filter VM created
            // below.
            var defaultFilter = new QueryFilterByDisposeAndCommCloseRmUnitManagementDtoViewModel(this)
            {
                DateTitle = "",
                DayRangeMax = maxDayOfMonth,
                StartDate = today - TimeSpan.FromDays(7),
                EndDate = today.EndOfDay(),
                QueryFilterGroupTitle = "폐기/해지 정보",
                UseDateFixed = true
            };
            // 기본 필터값 정리
            QueryFilterVM.QueryFilterItems.Add(defaultFilter);
            // Making the date filter current means it is the filter selected first, ahead of the
            // remote-unit filter added next.
            QueryFilterVM.CurrentQueryFilterItem = defaultFilter;
            // 원격단말기 필터 추가
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);

            // The toggle filter holder gets a null parent and no object initializer, so its MainVM
            // and UserInfo are left unset here.
            ToggleFilterVM = new DisposeAndCommCloseRmUnitManagementDtoViewModel(null);
            #endregion
        }
        #endregion

        #region "public 속성 영역"

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public QueryFilterViewModel QueryFilterVM { get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value); }
        public DisposeAndCommCloseRmUnitManagementDtoViewModel ToggleFilterVM { get => _toggleFilterVM; set => SetProperty(ref _toggleFilterVM, value); }
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand; 
            set 
            {
                // A command is passed on only when SetProperty reports a change and QueryFilterVM
                // exists. Replacing QueryFilterVM later does not copy the stored commands into the
                // new instance.
                if (SetProperty(ref _excelExportCommand, value)
                    && QueryFilterVM is not null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // Same forwarding rule as ExcelExportCommand. Assigning the same command again
                // does not reassign it on QueryFilterVM.
                if(SetProperty(ref _queryCommand, value)
                    && QueryFilterVM is not null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
        #endregion

        #region "public 함수 영역"

        /// <summary>
        /// 클래스 초기화 정보 설정
        /// </summary>
        /// <param name="caller">호출 인스턴스</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // The caller is passed on explicitly, so the base sees the original caller's name
            // instead of this method's name.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 VM 정보 로드
        /// </summary>
        /// <param name="loadParam">로드 시 사용할 파라티머</param>
        /// <param name="caller">호출자</param>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task unchanged. Passing caller on keeps the original member name
            // that CallerMemberName captured.
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
