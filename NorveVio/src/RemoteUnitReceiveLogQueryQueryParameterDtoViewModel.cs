/*
 * Holds the filter state for the designated-device log query screen. The constructor reads the
 * user from the shared main view model's configuration. It then builds a QueryFilterVM whose
 * single date-time filter, with UseDateFixed on, is also its current item. Query and Excel export
 * commands assigned to this object are pushed down to QueryFilterVM, so a filter control bound
 * there runs them.
 */
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;
using LanvoRix;

namespace NorveVio
{
    /// ####################################################################################################
    /// <summary>
    /// 원격단말기 로그 조회 뷰모델
    /// </summary>
    /// ####################################################################################################
    public class RemoteUnitReceiveLogQueryQueryParameterDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region ○ 생성자 - RemoteUnitReceiveLogQueryQueryParameterDtoViewModel(parent)
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public RemoteUnitReceiveLogQueryQueryParameterDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) :
            base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "통신시험 - 지정기기 로그 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // Requires ViewModelMain.Instance and its AppConfig to exist before this constructor
            // runs, since both are dereferenced here.
            UserInfo = MainVM.AppConfig.UserInfo;

            // The filter container is created with no parent, while the date filter item gets this
            // object as its parent.
            QueryFilterVM = new QueryFilterViewModel(null);
            var queryFilterByDateTimeDto = new QueryFilterByDateTimeDtoViewModel(this);
            queryFilterByDateTimeDto.UseDateFixed = true;

            QueryFilterVM.QueryFilterItems.Add(queryFilterByDateTimeDto);
            // The date filter is both the only item in the list and the current item, so the
            // filter view starts on it.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByDateTimeDto;
        }

        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        #endregion

        #region ○ 객체 변수 선언 - 상위 DTO 속성
        #region ● 쿼리 필터

        private QueryFilterViewModel _queryFilterVM;
        /// <summary>
        /// 쿼리 필터      
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        #endregion

        #region ● 수용가 공통 정보

        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
        /// <summary>
        /// 수용가 공통 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        #endregion


        private ICommand _excelExportCommand = null;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command is forwarded only when SetProperty returns true, so assigning the
                // same command again does nothing further. Forwarding also requires QueryFilterVM
                // to exist. Replacing QueryFilterVM later does not carry already-assigned commands
                // over to the new instance.
                if (SetProperty(ref _excelExportCommand, value, nameof(ExcelExportCommand)) == true)
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                    }
                }
            }
        }


        private ICommand _queryCommand = null;
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // Same pattern as ExcelExportCommand: on change, the stored command is copied to
                // QueryFilterVM.QueryCommand.
                if (SetProperty(ref _queryCommand, value, nameof(QueryCommand)) == true)
                {
                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.QueryCommand = _queryCommand;
                    }
                }
            }
        }

        #endregion

        #region ○ 서버 쿼리 준비 - InitiaizeVM(caller)
        /// <summary>
        /// 뷰 모델 초기화
        /// </summary>
        /// <param name="caller">호출한 계층구조</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            #region ● BaseViewModel 초기화
            base.InitiaizeVM(caller);
            #endregion
        }
        #endregion

        #region ○ 조회 서비스 실행 - LoadAsync(loadParam, caller)
        /// <summary>
        /// 조회 서비스 실행
        /// </summary>
        /// <param name="loadParam">조회 파라미터</param>
        /// <param name="caller">호출한 계층구조</param>
        /// <returns>Task</returns>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            #region ● BaseViewModel로드 - LoadAsync                  
            return base.LoadAsync(loadParam, caller);
            #endregion
        }
        #endregion
    }
}
