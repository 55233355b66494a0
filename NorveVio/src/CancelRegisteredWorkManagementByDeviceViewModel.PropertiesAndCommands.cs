/*
 * Holds the bindable state and the commands of a dialog view model for cancelling registered work,
 * as seen per device. Several setters cascade into each other. The bookmark add and remove lists
 * set the popup and remove-only flags. A new target DTO feeds the target Suyongga list, whose
 * validity flag re-queries the save command. A selected target list is filtered against
 * RegistRequestList before its count is published. Each command is built on first read and cached
 * in a field. The bookmark command either sends a deletion itself and asks two menus to reload, or
 * passes the combined add and remove items to the interest-group menu.
 */
using LanvoRix;
using EldaVio;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.JavaScript;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using AutoUpdaterDotNET;
using Window = System.Windows.Window;

namespace NorveVio
{
    public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
    {

        /// <summary>
        /// The flag is updated only when SetProperty reports a change. It becomes true when the new
        /// list has items and false when IsNullOrEmpty holds. Reassigning the same reference leaves
        /// ShowBookMarkGroupPopup untouched.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (SuyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else {
                        ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }
        /// <summary>
        /// HasOnlyRemoveItems is true only when this list has items and ShowBookMarkGroupPopup is
        /// already false. The popup flag comes from the add-list setter, so the order of assignment
        /// matters. For example, add [a] then remove [b] gives false. Remove [b] with an empty add
        /// list gives true, and a later add of [a] does not recompute it.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (SuyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else {
                        HasOnlyRemoveItems = ShowBookMarkGroupPopup ? false : true;
                    }
                }
            }
        }

        /// <summary>
        /// The enable flags that follow are plain notifying properties with no side effects;
        /// assigning an equal value raises no notification.
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        /// <summary>
        /// Backs SelectedSuyongga, HasSingleSuyongga and HasNoSuyongga, which all dereference it on
        /// read, so it must be set before bindings read them.
        /// </summary>
        public ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        /// <summary>
        /// When exactly one item is in Items, the getter overwrites the backing field with the
        /// first of RawItems, whatever was set earlier. It raises no change notification for that
        /// overwrite. The count comes from Items, but the chosen item comes from RawItems.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }

        /// <summary>
        /// Recomputed on every read; the field only caches the last answer. No notification is
        /// raised for this name here, so bindings refresh only when something else raises it.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// True when Items holds no entries; the count is read fresh on each access.
        /// </summary>
        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        public PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        /// <summary>
        /// The getter returns the filtered list stored by the second SetProperty, not the value
        /// that was assigned. For example, selected keys {1,2,3} with RegistRequestList keys {2}
        /// leave [1,3] stored and a count of 2. If every selected key is already requested, the
        /// stored list is empty and the count is 0.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
        {
            get => _selectedTargetSuyonggaList;
            set
            {
                // The raw value is stored and announced first; the empty check below decides
                // whether filtering runs at all.
                if (SetProperty(ref _selectedTargetSuyonggaList, value))
                {
                    if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                    {
                        SelectedSuyonggaCountByList = 0;
                    }
                    else { 
                        // This local shares its name with RegistRequestList's backing field and
                        // hides that field inside this block. RegistRequestList below is therefore
                        // read through the property.
                        List<SuyonggaTotalInfoDtoViewModel> _finalTarget = new List<SuyonggaTotalInfoDtoViewModel>();
                        // With no requests, every selected item passes through unchanged, copied
                        // into the new list.
                        if (RegistRequestList.IsNullOrEmpty())
                        {
                            _finalTarget.AddRange(SelectedTargetSuyonggaList.ToList());
                        }
                        else {
                            foreach(SuyonggaTotalInfoDtoViewModel target in SelectedTargetSuyonggaList.ToList())
                            {
                                // Items are matched on SuyonggaInfo.SuyPkMain only, so an item
                                // whose key is already requested is dropped even if it is a
                                // different object.
                                if (RegistRequestList.Select(c => c.SuyonggaInfo.SuyPkMain).Contains(target.SuyonggaInfo.SuyPkMain) == false)
                                {
                                    _finalTarget.Add(target);
                                }
                            }
                        }

                        // The filtered list is a new instance, so the reference comparison in
                        // SetProperty treats it as a change. Listeners therefore see two change
                        // notifications for one assignment.
                        if (SetProperty(ref _selectedTargetSuyonggaList, _finalTarget))
                        {
                            if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                            {
                                SelectedSuyonggaCountByList = 0;
                            }
                            else
                            {
                                SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The selection setter reads this list to exclude already-requested keys. Replacing it
        /// does not re-filter a selection that is already stored.
        /// </summary>
        public List<SuyonggaTotalInfoDtoViewModel> RegistRequestList
        {
            get => _finalTarget;
            set => SetProperty(ref _finalTarget, value);
        }

        /// <summary>
        /// On change, the DTO's ExportTargetSuyonggaList is copied into TargetSuyonggaList. A null
        /// DTO passes null on, which leads to IsTargetSuyonggaListValid being false.
        /// </summary>
        public RegisterUnregisterTargetDtoViewModel TargetDataVM
        {
            get => _targetDataVM;
            set { 
                if (SetProperty(ref _targetDataVM, value)) {
                    TargetSuyonggaList = _targetDataVM?.ExportTargetSuyonggaList;
                }
            }
        }

        /// <summary>
        /// The validity flag is derived only here, and only when the reference changes. Mutating
        /// the same list in place leaves the flag as it was.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaList
        {
            get => _targetSuyonggaList;
            set
            {
                if (SetProperty(ref _targetSuyonggaList, value))
                { 
                    if(TargetSuyonggaList.IsNullOrEmpty()) {
                        IsTargetSuyonggaListValid = false;
                    }
                    else {
                        IsTargetSuyonggaListValid = true;
                    }
                }
            }
        }
        /// <summary>
        /// When the flag flips, the save command is told to re-query CanSave so bound controls
        /// update. The null-conditional covers the case where SaveCommand has not been read yet,
        /// because the command is created lazily.
        /// </summary>
        public bool IsTargetSuyonggaListValid
        {
            get => _isTargetSuyonggaListValid;
            set
            {
                if (SetProperty(ref _isTargetSuyonggaListValid, value))
                {
                    _saveCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set 
            {
               if(SetProperty(ref _selectedTargetProject, value))
                {
                    var ProjectId = _selectedTargetProject.Payload.ProjectId;
                }
            }
        }

        public MeterUnitWorkerRegistMngStatusDtoViewModel MeterUnitWorkerRegistMngStatusDtoVM
        {
            get => _meterUnitWorkerRegistMngStatusDtoVM;
            set => SetProperty(ref _meterUnitWorkerRegistMngStatusDtoVM, value);
        }
        public MeterUnitWorkerManRegistStatusDtoViewModel MeterUnitWorkerManRegistStatusDtoVM
        {
            get => _meterUnitWorkerManRegistStatusDtoVM;
            set => SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value);
        }

        public IEnumerable<MeterWorkerType> MeterWorkerTypes
        {
            get => _meterWorkerTypes;
            set => SetProperty(ref _meterWorkerTypes, value);
        }
        /// <summary>
        /// The visibility flags are set on every assignment, even when SetProperty reports no
        /// change, because its result is ignored. 공동작업자 shows the all-work view and any other value
        /// shows the work-man view. After any set, the two flags are opposite.
        /// </summary>
        public MeterWorkerType SelectedMeterWorkerType
        {
            get => _selectedMeterWorkerType;
            set {
                SetProperty(ref _selectedMeterWorkerType, value);
                if (_selectedMeterWorkerType == MeterWorkerType.공동작업자)
                {
                    IsAllWorkViewVisible = true;
                    IsWorkManViewVisible = false;
                }
                else {
                    IsAllWorkViewVisible = false;
                    IsWorkManViewVisible = true;
                }
            }
        }

        public bool IsAllWorkViewVisible
        {
            get => _isAllWorkViewVisible;
            set => SetProperty(ref _isAllWorkViewVisible, value);
        }
        public bool IsWorkManViewVisible
        {
            get => _isWorkManViewVisible;
            set => SetProperty(ref _isWorkManViewVisible, value);
        }

        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        #region COMMANDS

        /// <summary>
        /// Created on first read with ??, then the same instance is returned each time. Every
        /// command property below follows this pattern.
        /// </summary>
        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand
                    ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
            }
        }
        /// <summary>
        /// Always true, so the guard inside OnSelectColumn never returns early.
        /// </summary>
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// The visibility toggle is the only state change. The log line before it records the value
        /// prior to toggling. Exceptions are logged at ERROR level and not rethrown.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                ColumnSelectorVisible = !ColumnSelectorVisible;

                var vm = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }
        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand
                    ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
            }
        }

        /// <summary>
        /// Enabled only while IsDirty is true. The button reflects a change in IsDirty only after
        /// NotifyCanExecuteChanged is raised for this command.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            return (IsDirty == true) ? true : false;
        }
        /// <summary>
        /// An async void handler, so every exception is caught and logged here rather than
        /// surfacing to the caller. If neither HasOnlyRemoveItems nor ShowBookMarkGroupPopup is
        /// set, the handler does nothing.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                // Execute can be invoked without checking CanExecute first, so the guard is
                // repeated here.
                if (!CanApplyInterestSuyongga(obj))
                    return;

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;
                // This branch covers only the case where there are removals and no additions, as
                // set up by the remove-list setter.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO);
                    // The deletion runs inside RunActionInProgressAsync, which reports start and
                    // end through progress under the bookmark message.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // Only rows pending removal are sent, as a deletion; rows pending addition
                        // are not sent here.
                        var queryResultWrapper = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, showMessagePopup: true);
                        var queryResult = queryResultWrapper.QueryResult;
                        // A successful call can still carry per-item failures, so the success and
                        // fail lists are inspected separately.
                        if (queryResult.IsSuccess)
                        {
                            var successList = queryResultWrapper.ResultData.SuccessList;
                            var failList = queryResultWrapper.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // Partial failure raises an alert with both counts, but the reload
                            // request below is still sent.
                            if (failList.Any())
                            {
                                // Dialog calls from inside the progress action go through
                                // BeginInvoke rather than being called directly.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // Asks the work-cancel menu and the interest-group menu to reload, so
                            // both reflect the deletion.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(
                                [MenuType.계량기작업등록관리_작업취소관리
                                , MenuType.관심그룹
                                ]));
                        }
                        else
                        {
                            // The error text combines the wrapper's log, the result code, its
                            // display error code and the reason. It is both logged and shown in
                            // the alert.
                            errorLog = $"{queryResultWrapper.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, message: Res.common_BookmarkSuyongga);
                }
                else
                {
                    // When additions exist, nothing is saved here; the work is handed to the
                    // interest-group menu instead.
                    if (ShowBookMarkGroupPopup)
                    {
                        //// Add/ Remove Req
                        var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                        if (bookmarkTargetItems.Count() <= 0)
                        {
                            // This throw lands in the outer catch, so an empty target set is only
                            // logged and no menu is opened.
                            throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                        }

                        LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);

                        // The combined items travel as the menu's load parameter, leaving the add
                        // and remove decision to that menu.
                        MainVM.RequestMenu(MenuType.관심그룹, loadParam: bookmarkTargetItems);
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }

        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand
                    ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
            }
        }
        /// <summary>
        /// True for a non-empty enumerable of items or for a single item. Null and any other type
        /// give false.
        /// </summary>
        bool CanShowMemo(object obj)
        {
            if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyongaList && suyongaList.IsNullOrEmpty() == false)
                return true;
            if(obj is SuyonggaTotalInfoDtoViewModel suyongga)
                return true;

            return false;
        }

        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand
                    ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
            }
        }

        public ICommand RegisterMemoCommand
        {
            get
            {
                return _registerMemoCommand
                    ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
            }
        }
        public ICommand RegisterASCommand
        {
            get
            {
                return _registerASCommand
                    ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
            }
        }
        public ICommand InstallDoneManagementCommand
        {
            get
            {
                return _installDoneManagementCommand
                    ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));
            }
        }
        public ICommand InstallChangeManagementCommand
        {
            get
            {
                return _installChangeManagementCommand
                    ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));
            }
        }
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get
            {
                return _remoteUnitDumpAsNotAvailableCommand
                    ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));
            }
        }
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get
            {
                return _remoteUnitDumpAsLostCommand
                    ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));
            }
        }
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get
            {
                return _remoteUnitInstallCancelRetrieveCommand
                    ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
            }
        }

        public ICommand ProjectSelectionChangedCommand
        {
            get
            {
                return _projectSelectionChangedCommand
                    ?? (_projectSelectionChangedCommand = new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged));
            }
        }
        public ICommand CompanySelectionChangedCommand
        {
            get
            {
                return _companySelectionChangedCommand
                    ?? (_companySelectionChangedCommand = new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged));
            }
        }
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand
                    ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
            }
        }
        public ICommand UnRegisterCommand
        {
            get
            {
                return _unRegisterCommand
                    ?? (_unRegisterCommand = new RelayCommand<object>(OnUnRegister, CanUnRegister));
            }
        }

        /// <summary>
        /// Besides the usual refresh, this command's CanExecute is re-queried whenever
        /// IsTargetSuyonggaListValid changes.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return _saveCommand
                    ?? (_saveCommand = new RelayCommand<object>(OnSave, CanSave));
            }
        }

        public ICommand TargetClearCommand
        {
            get
            {
                return _targetClearCommand
                    ?? (_targetClearCommand = new RelayCommand<object>(OnTargetClear, CanTargetClear));
            }
        }

        /// <summary>
        /// This command and the two below are built without a can-execute delegate, so they always
        /// report executable.
        /// </summary>
        public ICommand ProjectDetailInfoCommand
        {
            get
            {
                return _projectDetailInfoCommand
                    ?? (_projectDetailInfoCommand = new RelayCommand<object>(OnProjectDetailInfo));
            }
        }

        public ICommand WorkersTargetManagementCommand
        {
            get
            {
                return _workersTargetManagementCommand
                    ?? (_workersTargetManagementCommand = new RelayCommand<object>(OnWorkersTargetManagement));
            }
        }

        public ICommand WorkersByHistorytStatusCommand
        {
            get
            {
                return _workersByHistorytStatusCommand
                    ?? (_workersByHistorytStatusCommand = new RelayCommand<object>(OnWorkersByHistorytStatus));
            }
        }
        public ICommand OverallBySuyonggaCommand
        {
            get
            {
                return _overallBySuyonggaCommand
                    ?? (_overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga));
            }
        }
        #endregion
    }
}
