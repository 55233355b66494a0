/*
 * Sets up the query filters for a history search and holds the search parameters and commands. The
 * constructor creates a QueryFilterViewModel, adds a date-range filter item covering the last 31
 * days and makes it the current item. It then appends two filter items taken from ViewModelMain.
 * Commands assigned later are copied into QueryFilterVM. Destroyed disposes this object, which
 * disposes QueryFilterVM and sets it to null.
 */
using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using FensaTia.Localization;


namespace NorveVio
{
    /// <summary>
    /// 현장정보 재등록이력 파라미터 필터 Dto VM
    /// </summary>
    public class SiteInfoReRegistHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public SiteInfoReRegistHistoryQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "현장정보 재등록이력 파라미터 필터  DTO VM";


            MainVM = ViewModelMain.Instance;

            QueryFilterVM = new QueryFilterViewModel(this);

            // Hides other filters by default
            QueryFilterVM.HasMoreFilters = false;

            var queryFilterByTimeSpanToSecondDtoViewModel = new QueryFilterBySiteInfoReRegistHistoryDtoViewModel(this);

            // This title is only temporary, because QueryFilterGroupTitle is assigned again below
            // from Res.common_QueryFilter, and that value is the one kept.
            queryFilterByTimeSpanToSecondDtoViewModel.QueryFilterGroupTitle = "조회조건";

            queryFilterByTimeSpanToSecondDtoViewModel.DateTitle = "조회기간";

            // Worked example: if now is 31 May 14:20, currentTime is 31 May 00:00. StartDate
            // becomes 30 April 00:00 and EndDate is EndOfDay of 31 May, so the range covers 32
            // calendar days counting both ends.
            var currentTime = DateTime.Now.StartOfDay();
            var days = 31;
            queryFilterByTimeSpanToSecondDtoViewModel.StartDate = currentTime - TimeSpan.FromDays(days);
            queryFilterByTimeSpanToSecondDtoViewModel.EndDate = currentTime.EndOfDay();

            queryFilterByTimeSpanToSecondDtoViewModel.QueryFilterGroupTitle = Res.common_QueryFilter; //common Res

            QueryFilterVM.HasMoreFilters = true; // Shows the select button

            // The date-range item is added before it is made current, so CurrentQueryFilterItem
            // always refers to an item already in QueryFilterItems.
            QueryFilterVM.QueryFilterItems.Add(queryFilterByTimeSpanToSecondDtoViewModel);
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByTimeSpanToSecondDtoViewModel;

            // These two items come from MainVM properties instead of being created here. They
            // follow the date-range item in list order.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);

        }

        public ViewModelMain MainVM { get; init; }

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
        #endregion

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
                // The command is forwarded only when SetProperty reports a change and
                // QueryFilterVM is not null. After disposal the command is kept here only.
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
            // No loading happens at this level; the base task and the caller name are passed
            // straight through.
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Service 종료
        /// </summary>
        public override void Destroyed()
        {
            // Disposing before base.Destroyed releases QueryFilterVM while the base teardown is
            // still to come.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposedValue check keeps this cleanup from running twice. When disposing is
            // false, QueryFilterVM is left alone.
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    // Setting QueryFilterVM to null means later command assignments skip
                    // forwarding instead of reaching the disposed filter.
                    QueryFilterVM = null;
                }
            }

            base.Dispose(disposing);
        }
    }

}
