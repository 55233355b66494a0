/*
 * Builds and owns the query-filter panel for meter-unit work frozen-history lookups. The
 * constructor creates a QueryFilterViewModel and fills it with one local date-range filter and
 * three filters shared from the main view model. It also creates the toggle-filter view model
 * holding the selectable status lists. The query and Excel export commands are passed on to the
 * filter panel when they are set, and disposal releases and clears that panel before the base
 * cleanup runs.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using FenteTro;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        private QueryFilterViewModel _queryFilterVM;
        private MeterUnitWorkFrozenHistoryDtoViewModel _toggleFilterVM;
        private ICommand _excelExportCommand;
        private ICommand _queryCommand;
        /// <summary>
        /// Target filter starts unset and the target id list starts empty, not null.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "계량기 작업 동파이력 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            QueryFilterVM = new QueryFilterViewModel(this);
            // Sets the height used for the panel's extra filter area.
            QueryFilterVM.MoreFilterHeight = 340;

            #region 기본 필터 생성

            var queryFilter = new QueryFilterByMeterUnitWorkResultHistoryDtoViewModel(this);
            queryFilter.QueryFilterGroupTitle = "조회조건";
            // These first title values are replaced a few lines below by resource strings, and
            // those are the values that remain.
            queryFilter.DateTitle = string.Empty;

            // The range runs from the start of today minus seven days to today's end, e.g. on a
            // Wednesday afternoon it covers the previous Wednesday from midnight through the end
            // of this Wednesday.
            DateTime today = DateTime.Now.StartOfDay();
            queryFilter.StartDate = today - TimeSpan.FromDays(7);
            queryFilter.EndDate = today.EndOfDay();

            queryFilter.DateTitle = Res.common_RegisterStartEndDate;
            queryFilter.QueryFilterGroupTitle = Res.common_QueryFilter;

            QueryFilterVM.QueryFilterItems.Add(queryFilter);
            // The local date filter is added first and also made the current item, ahead of the
            // three shared filters.
            QueryFilterVM.CurrentQueryFilterItem = queryFilter;

            // These three filters are the same instances held by the main singleton, so their
            // settings are shared with any other panel that adds them.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);

            #endregion

            // Created with this object as parent, after the filter panel is ready.
            ToggleFilterVM = new MeterUnitWorkFrozenHistoryDtoViewModel(this);
        }

        /// <summary>
        /// 전체 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }

        public MeterUnitWorkFrozenHistoryDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command is passed to the filter panel only when SetProperty reports a change
                // and the panel still exists; after disposal the command is stored here but not
                // forwarded.
                if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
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
                // Same forwarding rule as the export command: only on a changed value and while
                // QueryFilterVM is non-null.
                if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Adds nothing to the base load and returns the base task.
            return base.LoadAsync(loadParam, caller);

        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the filter panel is already released when the
            // base teardown runs.
            Dispose();
            base.Destroyed();

        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Managed cleanup happens only when called with disposing true and disposedValue
                // not yet set; base.Dispose runs in every case.
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    // Clearing the reference stops the command setters from forwarding to the
                    // released panel.
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
