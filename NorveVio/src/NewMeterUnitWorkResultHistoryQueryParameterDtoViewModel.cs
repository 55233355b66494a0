/*
 * Holds the query parameters for the new-installation work-result history search. At construction
 * it builds a QueryFilterViewModel with a single date-range filter item and creates the toggle
 * filter option lists. The export and query commands are forwarded to that filter view model when
 * assigned. A target filter type and a list of target ids are also kept. Disposal disposes and
 * drops the query filter view model.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    public class NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region Field

        private QueryFilterViewModel _queryFilterVM;
        private NewMeterUnitWorkResultHistoryDtoViewModel _toggleFilterVM;
        private ICommand _excelExportCommand;
        private ICommand _queryCommand;
        /// <summary>
        /// Defaults to the 미지정 member, and TargetIdList starts empty instead of null.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        #endregion

        #region Property

        #region TwoWayProperty

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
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

        public NewMeterUnitWorkResultHistoryDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        #endregion

        #region OneWayProperty

        public ViewModelMain MainVM { get; init; }

        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The command is forwarded only when the value actually changed and QueryFilterVM
                // exists. If QueryFilterVM is later replaced or set to null by Dispose, the new or
                // absent filter does not receive the command until it is assigned again.
                if (SetProperty(ref _excelExportCommand, value) == true)
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value) == true)
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        #endregion

        #endregion
        public NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "계량기 작업결과이력(신설) 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;

            // 검색 필터 설정
            QueryFilterVM = new QueryFilterViewModel(this);
            // The filter view model holds exactly one filter item, and HasMoreFilters is turned
            // off.
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel queryFilter = new QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel(this);

            // This title is overwritten by Res.common_QueryFilter a few lines below, so only the
            // localized value remains.
            queryFilter.QueryFilterGroupTitle = "조회조건";
            queryFilter.DateTitle = "조회기간";
            var nowDate = DateTime.Now.StartOfDay();
            // The start is nowDate minus seven days and the end is nowDate.EndOfDay(), so the
            // default range runs from seven days before today's nowDate to the end of today.
            queryFilter.StartDate = nowDate - TimeSpan.FromDays(7);
            queryFilter.EndDate = nowDate.EndOfDay();

            queryFilter.QueryFilterGroupTitle = Res.common_QueryFilter;

            QueryFilterVM.QueryFilterItems.Add(queryFilter);
            // The single filter item is both added to the list and made current, so the filter
            // view model opens on it.
            QueryFilterVM.CurrentQueryFilterItem = queryFilter;

            // 조회 툴박스 설정
            ToggleFilterVM = new NewMeterUnitWorkResultHistoryDtoViewModel(this);
        }


        #region Model & Control Method


        #endregion

        #region Command Method

        #region Initiaize Method

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        #endregion


        #region Load Method

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion

        #region Destroyed Method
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
                    // Only QueryFilterVM is disposed and nulled here; the disposedValue guard
                    // keeps a repeated Dispose from touching it again.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

    }
}
