/*
 * Builds the query-filter set for the remote-unit work registration lookup. It creates one
 * date-range filter here and adds four filter view models taken from the ViewModelMain singleton.
 * All five sit in one QueryFilterViewModel, with the date filter selected as the current item. The
 * only teardown work is disposing and dropping that container before the base disposal runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using FensaTia.Localization;
using JalbeNex;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 작업등록관리 조회 파라미터 DTO 뷰모델 클래스입니다.
    /// </summary>
    public class RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region : Field :
        #endregion

        #region : Constructor and Destructor :

        public RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 작업등록관리 조회 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;

            var initProcTime = DateTime.Now.StartOfDay();
            var dayRangeMax = 90;
            // The container is created with a null parent, unlike the date filter below, which
            // takes this view model as its parent.
            QueryFilterVM = new QueryFilterViewModel(null);

            {
                QueryFilterByDateTimeBeginEndDtoViewModel localQFVM = new(this);
                localQFVM.DayRangeMax = dayRangeMax;
                // The default window opens seven days before the start-of-day value and closes at
                // the end of that day, an eight-calendar-day span inside the 90-day DayRangeMax
                // limit.
                localQFVM.StartDate = initProcTime - TimeSpan.FromDays(7);
                localQFVM.EndDate = initProcTime.EndOfDay();
                localQFVM.DateTitle = "설치 시작/종료일";
                localQFVM.QueryFilterGroupTitle = Res.common_QueryFilter;
                localQFVM.UseDateFixed = true;
                QueryFilterVM.QueryFilterItems.Add(localQFVM);
                QueryFilterVM.CurrentQueryFilterItem = localQFVM;
            }

            // These filters come from MainVM rather than being created here, and they are added
            // after the date filter, so the date filter stays first in the list.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByDistrictAndBlockVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);

            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);
        }

        #endregion

        #region : Public Property :

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM { get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value); }

        #endregion

        #region : Public Override Function :

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the filter container is released before the
            // base teardown.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The disposedValue guard keeps a repeated call from disposing the container
                    // twice, and clearing the property afterwards leaves no reference to the
                    // disposed container.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
