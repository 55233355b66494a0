/*
 * Sets up the query filters for the per-worker remote-unit work status lookup. It uses one
 * worker-status filter item with a default one-week date range, selected as current, inside a
 * QueryFilterViewModel whose parent is this view model. Besides the filter, it holds a target
 * type, a target ID list and two commands that are passed on to the filter container whenever they
 * change. The commands should be assigned after the container exists, because a container assigned
 * later does not receive them. Destroyed disposes the container and clears the reference before
 * the base teardown.
 */
using System;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using EldaVio;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using AlraVio;
using FensaTia.Localization;
using BelraRia;
using SciChart.Charting.Model.DataSeries;
using DorleZo;
using System.Threading.Tasks;
using JalbeNex;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using FensaTia.Localization;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 작업자 별 작업현황 조회 파라미터 DTO 뷰모델 클래스입니다.
    /// </summary>
    public class RemoteUnitWorkersStatusQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region : Field :
        #endregion

        #region : Constructor and Destructor :
        public RemoteUnitWorkersStatusQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 작업자별 작업현황 조회 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            this.QueryFilterVM = new QueryFilterViewModel(this);
            {
                var localQFVM = new QueryFilterByRemoteUnitWorkersStatusDtoViewModel(this);
                // The group title and date title first get placeholder values and are then
                // overwritten below with localized resources, so only the last assignments take
                // effect.
                localQFVM.QueryFilterGroupTitle = string.Format("조회조건");
                localQFVM.DateTitle = string.Empty;
                var initProcTime= DateTime.Now;
                // StartOfDay is applied before subtracting seven days, so the range begins at the
                // start of a day even though Now carries the current time of day.
                localQFVM.StartDate = initProcTime.StartOfDay() - TimeSpan.FromDays(7);
                localQFVM.EndDate = initProcTime.EndOfDay();
                localQFVM.DateTitle = Res.common_RegisterStartEndDate;
                localQFVM.QueryFilterGroupTitle = Res.common_QueryFilter;
                this.QueryFilterVM.QueryFilterItems.Add(localQFVM);
                this.QueryFilterVM.CurrentQueryFilterItem = localQFVM;
            }
        }

        #endregion

        #region : Public Property :

        public ViewModelMain MainVM { get; init; }
        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM { get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value); }

        /// <summary>
        /// 필터 대상 타입입니다.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        /// <summary>
        /// Defaults to 미지정 until a caller sets a target type.
        /// </summary>
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }

        /// <summary>
        /// 필터 대상 ID 목록입니다.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// Starts as an empty sequence rather than null, so readers can enumerate it without a null
        /// check.
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }

        /// <summary>
        /// Excel 내보내기 명령어
        /// </summary>
        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // SetProperty returning true means the value actually changed. Only then is the
                // command copied into QueryFilterVM, and the copy is skipped while the container
                // is null, for example after disposal.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        /// <summary>
        /// 조회(새로고침) 명령어
        /// </summary>
        private ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // Same rule as ExcelExportCommand: a changed command, including null, is forwarded
                // only while QueryFilterVM exists.
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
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
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Once the first pass has cleared QueryFilterVM, the null-conditional call
                    // makes later passes over this step do nothing.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
