/*
 * Holds the query parameters and selection state for a meter work info screen as bindable
 * properties, each raised through SetProperty from ServiceBaseViewModel. The constructor creates a
 * QueryFilterViewModel that this object owns. Setting ExcelExportCommand or QueryCommand passes
 * the new command on to that filter model, so commands assigned after construction still reach the
 * filter UI. The target filter, ID list, selected summary and history records, keys and modes are
 * plain state that other code fills in and reads. Disposal releases the filter model and sets it
 * to null, after which the command setters stop forwarding.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// 계량기작업정보 기본 조회 파라미터 필터 DTO VM
    /// </summary>
    public class MeterUnitWorkInfoManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// QueryFilterVM is created here, so that it exists before any command is assigned; the
        /// command setters forward only while it is non-null.
        /// </summary>
        public MeterUnitWorkInfoManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI ="계량기작업정보 기본 조회 파라미터 필터 DTO VM";
            // MainVM comes from the ViewModelMain.Instance singleton. Because the property is
            // init-only, an object initializer can still replace it after this constructor has
            // run.
            MainVM = ViewModelMain.Instance;
            QueryFilterVM = new QueryFilterViewModel(this);
        }

        public ViewModelMain MainVM { get; init; } = default!;

        #region TargetFilter   <<---
        TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get { return this._targetFilter; }
            set { SetProperty(ref this._targetFilter, value); }
        }
        #endregion

        #region TargetIdList   <<---
        /// <summary>
        /// Starts as an empty sequence rather than null, although the setter also accepts null.
        /// </summary>
        IEnumerable<int>? _targetIdList = [];
        public IEnumerable<int>? TargetIdList
        {
            get { return this._targetIdList; }
            set { SetProperty(ref this._targetIdList, value); }
        }
        #endregion

        #region QueryFilterVM   <<---
        QueryFilterViewModel? _queryFilterVM;
        public QueryFilterViewModel? QueryFilterVM
        {
            get { return this._queryFilterVM; }
            set { SetProperty(ref this._queryFilterVM, value); }
        }
        #endregion

        #region SuyonggaTotalInfo <<---
        private SuyonggaTotalInfoDtoViewModel? _suyonggaTotalInfo;
        public SuyonggaTotalInfoDtoViewModel? SuyonggaTotalInfo
        {
            get { return _suyonggaTotalInfo; }
            set { SetProperty(ref _suyonggaTotalInfo, value); }
        }
        #endregion

        #region SuyonggaTotalInfoList <<---
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoList;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoList
        {
            get { return _suyonggaTotalInfoList; }
            set { SetProperty(ref _suyonggaTotalInfoList, value); }
        }
        #endregion

        #region SuyonggaMaintenanceHistoryInfo <<---
        private HistoryBySuyonggaMaintenanceDtoViewModel? _suyonggaMaintenanceHistoryInfo;
        public HistoryBySuyonggaMaintenanceDtoViewModel? SuyonggaMaintenanceHistoryInfo
        {
            get { return _suyonggaMaintenanceHistoryInfo; }
            set { SetProperty(ref _suyonggaMaintenanceHistoryInfo, value); }
        }
        #endregion

        #region SuyonggaMaintenanceHistoryInfoList <<---
        private IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel>? _suyonggaMaintenanceHistoryInfoList;
        public IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel>? SuyonggaMaintenanceHistoryInfoList
        {
            get { return _suyonggaMaintenanceHistoryInfoList; }
            set { SetProperty(ref _suyonggaMaintenanceHistoryInfoList, value); }
        }
        #endregion

        #region MaintenanceKey <<---
        /// <summary>
        /// Each instance gets a key generated by Util.CreateUniqueKeyOnUUID when it is constructed,
        /// unless a caller assigns a different one.
        /// </summary>
        private string _maintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string MaintenanceKey
        {
            get { return _maintenanceKey; }
            set { SetProperty(ref _maintenanceKey, value); }
        }
        #endregion

        #region SuyPkMain <<---
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string _suyPkMain = "";
        public string? SuyPkMain
        {
            get { return _suyPkMain; }
            set { SetProperty(ref _suyPkMain, value); }
        }
        #endregion

        #region MaintenanceId <<---
        private int _maintenanceId;
        public int MaintenanceId
        {
            get { return _maintenanceId; }
            set { SetProperty(ref _maintenanceId, value); }
        }
        #endregion

        #region MngType <<---
        private MngType _mngType = MngType.NONE;
        public MngType MngType
        {
            get { return _mngType; }
            set { SetProperty(ref _mngType, value); }
        }
        #endregion

        #region EditMode <<---
        /// <summary>
        /// A new instance starts in NEW mode until a caller sets EditMode.
        /// </summary>
        EditModeType _editMode = EditModeType.NEW;
        public EditModeType EditMode
        {
            get { return _editMode; }
            set { SetProperty(ref _editMode, value); }
        }
        #endregion


        #region ExcelExportCommand   <<---
        ICommand? _excelExportCommand;
        public ICommand? ExcelExportCommand
        {
            get { return this._excelExportCommand; }
            set
            {
                // SetProperty returns true only when the value actually changed, so assigning the
                // same command again does not reassign it on the filter model.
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
                // Same rule as ExcelExportCommand: the command is forwarded only on a change and
                // only while QueryFilterVM exists.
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

        /// <summary>
        /// Pass-through override that keeps the original caller name for the base implementation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Adds no loading of its own; it returns the base task unchanged.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region IDisposable support
        /// <summary>
        /// base.Dispose() runs before base.Destroyed(), so owned resources are released before the
        /// base teardown.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();

            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard means the filter model is disposed at most once; later calls
            // go straight to the base.
            if (!disposedValue)
            {
                if (disposing)
                {
                      QueryFilterVM?.Dispose();
                      // Setting null through the property raises a change notification and stops
                      // the command setters from forwarding to a disposed object.
                      QueryFilterVM = null;
                }
            }
            // The base is called whether or not this level had already disposed, so the base
            // manages its own state.
            base.Dispose(disposing);
        }
        #endregion
    }
}
