/*
 * Sets up the query filter for a per-worker meter work status screen. The constructor builds a
 * QueryFilterViewModel with two filter items: a new date-range filter, which is selected as
 * current, followed by the shared suyongga info filter held by ViewModelMain. The date range
 * defaults to the seven days before today through the end of today. Other properties hold query
 * targets such as project, company, authority and target IDs. The command setters forward to the
 * filter model while it exists, and disposal releases it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
// 계량기 작업자별 작업현황 조회 파라미터 필터  DTO VM

namespace NorveVio
{
    /// <summary>
    /// 계량기 작업자별 작업현황 조회 파라미터 필터  DTO VM
    /// </summary>
    public class MeterUnitWorkersStatusQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MeterUnitWorkersStatusQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI ="계량기 작업자별 작업현황 조회 파라미터 필터  DTO VM";
            MainVM = ViewModelMain.Instance;
            QueryFilterVM = new QueryFilterViewModel(this);

            var queryFilterByMeterUnitWorkersStatus = new QueryFilterByMeterUnitWorkersStatusDtoViewModel(this);
            queryFilterByMeterUnitWorkersStatus.QueryFilterGroupTitle = "조회조건";
            queryFilterByMeterUnitWorkersStatus.DateTitle = string.Empty; // 처음에 비우기, 이거 맨 아래에 다시 있으니 참고하자.
            // Example: at 14:00 on the 10th, now is the 10th at 00:00, StartDate becomes the 3rd
            // at 00:00, and EndDate is the end of the 10th as EndOfDay defines it.
            var now = DateTime.Now.StartOfDay();
            queryFilterByMeterUnitWorkersStatus.StartDate =  now - TimeSpan.FromDays(7);
            queryFilterByMeterUnitWorkersStatus.EndDate = now.EndOfDay();

            queryFilterByMeterUnitWorkersStatus.DateTitle = Res.common_RegisterStartEndDate; //"접수시작/종료일"

            queryFilterByMeterUnitWorkersStatus.QueryFilterGroupTitle = Res.common_QueryFilter; // "조회조건"

            // 58 is the normal height and 150 the height used when more filters are shown;
            // HasMoreFilters is set so that the extra filters are available.
            QueryFilterVM.Height = 58;
            QueryFilterVM.NormalHeight = 58;
            QueryFilterVM.MoreFilterHeight = 150;
            QueryFilterVM.HasMoreFilters = true;

            QueryFilterVM.QueryFilterItems.Add(queryFilterByMeterUnitWorkersStatus);

            // The date filter is added first and made current, and the suyongga filter is added
            // after it, so the item order is date, then suyongga.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterByMeterUnitWorkersStatus;
            // This is the instance held by MainVM, not a new one, so the screen shares it with
            // other users of MainVM.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        }

        public ViewModelMain MainVM { get; init; } = default!;

        #region QueryFilterVM   <<---
        QueryFilterViewModel? _queryFilterVM;
        public QueryFilterViewModel? QueryFilterVM
        {
            get { return this._queryFilterVM; }
            set { SetProperty(ref this._queryFilterVM, value); }
        }
        #endregion

        #region TargetFilter   <<---
        TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get { return this._targetFilter; }
            set { SetProperty(ref this._targetFilter, value); }
        }
        #endregion

        #region TargetIdList   <<---
        IEnumerable<int>? _targetIdList = [];
        public IEnumerable<int>? TargetIdList
        {
            get { return this._targetIdList; }
            set { SetProperty(ref this._targetIdList, value); }
        }
        #endregion

        #region ProjectID   <<---
        int? _projectID;
        public int? ProjectID
        {
            get { return this._projectID; }
            set { SetProperty(ref this._projectID, value); }
        }
        #endregion

        #region ConsCompanyId   <<---
        int? _consCompanyId;
        public int? ConsCompanyId
        {
            get { return this._consCompanyId; }
            set { SetProperty(ref this._consCompanyId, value); }
        }
        #endregion

        #region AuthorityName   <<---
        string? _authorityName;
        public string? AuthorityName
        {
            get { return this._authorityName; }
            set { SetProperty(ref this._authorityName, value); }
        }
        #endregion

        #region ExcelExportCommand   <<---
        ICommand? _excelExportCommand;
        public ICommand? ExcelExportCommand
        {
            get { return this._excelExportCommand; }
            set
            {
                // Forwards only when the command changed and the filter model still exists.
                if (SetProperty(ref this._excelExportCommand, value))
                {
                    if (QueryFilterVM is not null)
                    {
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                    }
                }
            }
        }
        #endregion

        #region QueryCommand   <<---

        ICommand? _queryCommand;
        public ICommand? QueryCommand
        {
            get { return this._queryCommand; }
            set
            {
                // Same forwarding rule as ExcelExportCommand.
                if (SetProperty(ref this._queryCommand, value))
                {
                    if (QueryFilterVM is not null)
                    {
                        QueryFilterVM.QueryCommand = _queryCommand;
                    }
                }
            }
        }
        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region IDisposable support
        /// <summary>
        /// Releases resources through base.Dispose() before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();

            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The guard keeps the filter model from being disposed twice. Nulling it through the
            // property stops later command forwarding.
            if (!disposedValue)
            {
                if (disposing)
                {
                      QueryFilterVM?.Dispose();
                      QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
