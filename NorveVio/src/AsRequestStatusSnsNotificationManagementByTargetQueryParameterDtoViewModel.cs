using FensaTia;
using LanvoRix;
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// AS접수현황SNS알림관리 - 대상관리 조회 파라미터 필터  DTO VM
    /// </summary>
    public class AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region [Member Variables]

        /// <summary>
        /// 조회(필터) 필터 VM
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;

        /// <summary>
        /// 엑셀 내보내기 명령
        /// </summary>
        private ICommand _excelExportCommand;

        /// <summary>
        /// 필터에 대한 조회 명령
        /// </summary>
        private ICommand _queryCommand;

        #endregion

        #region [Constructors]

        /// <summary>
        /// AS접수현황SNS알림관리 - 대상관리 조회 파라미터 필터
        /// </summary>
        /// <param name="parentViewModel"></param>
        public AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS접수현황SNS알림관리 - 대상관리 조회 파라미터 필터  DTO VM";

            {
                // MainVM must be set before the filter item below is built, because that item
                // reads MainVM.CustomerSite.
                MainVM = ViewModelMain.Instance;
            }

            {
                // The filter container has to exist before the keyword item is added to it. It
                // also has to exist for the command setters to forward commands.
                QueryFilterVM = new(this);
            }

            {
                // Text starts as null, so the first query carries no company-name keyword until
                // the user types one.
                var qfv = new QueryFilterByKeywordDtoViewModel(this)
                {
                    CustomerSite = this.MainVM.CustomerSite,
                    TextTitle = "업체명",
                    Text = null,
                };

                QueryFilterVM.QueryFilterItems.Add(qfv);
                // The keyword item is the only filter item, so it is also made the current one.
                QueryFilterVM.CurrentQueryFilterItem = qfv;
            }
        }

        #endregion

        #region [Properties]

        /// <summary>
        /// 부모 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 조회(필터) 필터 VM
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 엑셀 내보내기 명령
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command is forwarded only when it actually changed and the container exists.
                // After Dispose sets QueryFilterVM to null, assigning a command only stores it
                // here.
                if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        /// <summary>
        /// 필터에 대한 조회 명령
        /// </summary>
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// ViewModel 이 생성된 후 최초 1회 수행됨
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 호출자매개변수 데이터를 사용하여 비동기 작업을 수행합니다.
        /// </summary>
        /// <param name="loadParam">외부에서 로드함수에 전달 요청된 매개변수 object 타입</param>
        /// <param name="caller">호출자</param>
        /// <remarks>
        /// <seealso cref="FensaTia.ServiceBaseViewModel.LoadAsync"/>
        /// </remarks>
        /// <returns>
        /// A <see cref="Task"/> that represents the asynchronous operation.
        /// </returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 파기되었을 때 수행됨
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스를 확보 및 해제, 재설정과 관련된 응용 프로그램 정의 작업을 수행합니다.
        /// </summary>
        /// <param name="disposing">
        /// - true 인 경우 관리되는 리소스 및 관리되지 않는 리소스를 모두 해제합니다. <br />
        /// - false 인 경우 관리되지 않는 리소스만 해제합니다.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            //파기되지 않았으면
            if (!disposedValue)
            {
                //삭제여부가 true 이면
                if (disposing)
                {
                    // The container is disposed and then cleared. Setting it to null also raises a
                    // change notification, so bound views drop it.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
