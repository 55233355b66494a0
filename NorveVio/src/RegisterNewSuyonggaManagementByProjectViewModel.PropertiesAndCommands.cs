using LanvoRix;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace NorveVio
{
   public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
   {
      #region Properties for Binding List

      // Header title of the query filter group.
      public QueryFilterGroupType QueryFilterGroup
      {
         get { return _queryFilterGroup; }
         set { SetProperty(ref _queryFilterGroup, value); }
      }

      // Header title of the project name column in the supply management list.
      public string ProjectNameTitle
      {
         get { return _projectNameTitle; }
         set { SetProperty(ref _projectNameTitle, value); }
      }

      // Header title of the company column in the supply management list.
      public string CompanyTitle
      {
         get { return _companyTitle; }
         set { SetProperty(ref _companyTitle, value); }
      }

      // Header title of the supply name column in the supply management list.
      public string SuyonggaNameTitle
      {
         get { return _suyonggaNameTitle; }
         set { SetProperty(ref _suyonggaNameTitle, value); }
      }

      // Header title of the customer number column in the supply management list.
      public string CustomerNumberTitle
      {
         get { return _customerNumberTitle; }
         set { SetProperty(ref _customerNumberTitle, value); }
      }

      // Header title of the supply management number column in the supply management list.
      public string SuyonggaManagementNumberTitle
      {
         get { return _suyonggaManagementNumberTitle; }
         set { SetProperty(ref _suyonggaManagementNumberTitle, value); }
      }

      // Header title of the supply thing number column in the supply management list.
      public string SuyonggaThingNumberTitle
      {
         get { return _suyonggaThingNumberTitle; }
         set { SetProperty(ref _suyonggaThingNumberTitle, value); }
      }

      // Header title of the city column in the supply management list.
      public string SiGunGuTitle
      {
         get { return _siGunGuTitle; }
         set { SetProperty(ref _siGunGuTitle, value); }
      }

      // Header title of the address column in the supply management list.
      public string AddressTitle
      {
         get { return _addressTitle; }
         set { SetProperty(ref _addressTitle, value); }
      }

      // Header title of the meter manufacturer column in the supply management list.
      public string ManufacturerCompanyTitle
      {
         get { return _manufacturerCompanyTitle; }
         set { SetProperty(ref _manufacturerCompanyTitle, value); }
      }

      // Header title of the meter unit number column in the supply management list.
      public string MeterUnitNumberTitle
      {
         get { return _meterUnitNumberTitle; }
         set { SetProperty(ref _meterUnitNumberTitle, value); }
      }

      // Header title of the caliber type column in the supply management list.
      public string CaliberTypeTitle
      {
         get { return _caliberTypeTitle; }
         set { SetProperty(ref _caliberTypeTitle, value); }
      }

      // Header title of the meter unit type column in the supply management list.
      public string MeterUnitTypeTitle
      {
         get { return _meterUnitTypeTitle; }
         set { SetProperty(ref _meterUnitTypeTitle, value); }
      }

      // Header title of the meter category column in the supply management list.
      public string MeterCategoryTitle
      {
         get { return _meterCategoryTitle; }
         set { SetProperty(ref _meterCategoryTitle, value); }
      }

      // Header title of the meter unit replace date column in the supply management list.
      public string MeterUnitReplaceDateTitle
      {
         get { return _meterUnitReplaceDateTitle; }
         set { SetProperty(ref _meterUnitReplaceDateTitle, value); }
      }

      // Header title of the faucet status column in the supply management list.
      public string FaucetStatusTitle
      {
         get { return _faucetStatusTitle; }
         set { SetProperty(ref _faucetStatusTitle, value); }
      }

      // Header title of the business sector column in the supply management list.
      public string BusinessSectorTitle
      {
         get { return _businessSectorTitle; }
         set { SetProperty(ref _businessSectorTitle, value); }
      }

      // Header title of the remote unit unique ID column in the supply management list.
      public string RemoteUnitUniqueIdTitle
      {
         get { return _remoteUnitUniqueIdTitle; }
         set { SetProperty(ref _remoteUnitUniqueIdTitle, value); }
      }

      // Header title of the remote unit type column in the supply management list.
      public string RemoteUnitTypeTitle
      {
         get { return _remoteUnitTypeTitle; }
         set { SetProperty(ref _remoteUnitTypeTitle, value); }
      }

      // Header title of the remote unit install date column in the supply management list.
      public string RemoteUnitInstallDateTitle
      {
         get { return _remoteUnitInstallDateTitle; }
         set { SetProperty(ref _remoteUnitInstallDateTitle, value); }
      }

      // Header title of the communication type column in the supply management list.
      public string CommTypeTitle
      {
         get { return _commTypeTitle; }
         set { SetProperty(ref _commTypeTitle, value); }
      }

      // Header title of the building status column in the supply management list.
      public string BuildStatusTitle
      {
         get { return _buildStatusTitle; }
         set { SetProperty(ref _buildStatusTitle, value); }
      }

      // Header title of the block column in the supply management list.
      public string BlockTitle
      {
         get { return _blockTitle; }
         set { SetProperty(ref _blockTitle, value); }
      }

      // Property for data grid column selector control.
      public ColumnSelectorViewModel ColumnSelectorVM
      {
         get { return _columnSelectorVM; }
         set { SetProperty(ref _columnSelectorVM, value); }
      }

      // Property to show or collapse only data grid column selector control.
      public bool ColumnSelectorVisible
      {
         get { return _columnSelectorVisible; }
         set { SetProperty(ref _columnSelectorVisible, value); }
      }

      // Property to show or collapse bookmark group popup control.
      public bool ShowBookMarkGroupPopup
      {
         get { return _showBookMarkGroupPopup; }
         set { SetProperty(ref _showBookMarkGroupPopup, value); }
      }

      // Property to show or collapse bookmark group popup control - Case where all Selected suyongga items is unbookmark items.
      public bool HasOnlyRemoveItems
      {
         get { return _hasOnlyRemoveItems; }
         set { SetProperty(ref _hasOnlyRemoveItems, value); }
      }

      // Supply items selected to be added to a bookmark.
      public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
      {
         get { return _suyonggaInfoListToBookmarkAdd; }
         set
         {
            if(SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
            {
               // The popup follows the add list. Assigning null or an empty list hides it, and any
               // other value shows it.
               if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
               {
                  ShowBookMarkGroupPopup = false;
               }
               else
               {
                  ShowBookMarkGroupPopup = true;
               }
            }
         }
      }

      // Supply items selected to be removed from a bookmark.
      public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
      {
         get { return _suyonggaInfoListToBookmarkRemove; }
         set
         {
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
               if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
               {
                  HasOnlyRemoveItems = false;
               }
               else
               {
                  // This result depends on ShowBookMarkGroupPopup at the moment of assignment. It
                  // is only true when there are removals but no items to add. The add list
                  // therefore has to be assigned before the remove list; in the other order, the
                  // flag reflects the previous add selection.
                  HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
               }
            }
         }
      }

      // Region for command with data grid status.

      // Property to control button for Exporting Excel
      public bool IsExcelExportEnabled
      {
         get { return _isExcelExportEnabled; }
         set { SetProperty(ref _isExcelExportEnabled, value); }
      }

      // Property to control button for Show Memo command.
      public bool IsShowMemoEnabled
      {
         get { return _isShowMemoEnabled; }
         set { SetProperty(ref _isShowMemoEnabled, value); }
      }

      // Property to control button for Register Memo command.
      public bool IsRegisterMemoEnabled
      {
         get { return _isRegisterMemoEnabled; }
         set { SetProperty(ref _isRegisterMemoEnabled, value); }
      }

      // Property to control button for Register AS command.
      public bool IsRegisterASEnabled
      {
         get { return _isRegisterASEnabled; }
         set { SetProperty(ref _isRegisterASEnabled, value); }
      }

      // Property to control button for installation done management command.
      public bool IsInstallDoneManagementEnabled
      {
         get { return _isInstallDoneManagementEnabled; }
         set { SetProperty(ref _isInstallDoneManagementEnabled, value); }
      }

      // Property to control button for installation change management command.
      public bool IsInstallChangeManagementEnabled
      {
         get { return _isInstallChangeManagementEnabled; }
         set { SetProperty(ref _isInstallChangeManagementEnabled, value); }
      }

      // Property to control button for set remote unit unavailable command.
      public bool IsRemoteUnitDumpAsNotAvailableEnabled
      {
         get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
         set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
      }

      // Property to control button for set remote unit lost command.
      public bool IsRemoteUnitDumpAsLostEnabled
      {
         get { return _isRemoteUnitDumpAsLostEnabled; }
         set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
      }

      // Property to control button for set remote unit install cancel(retrieve).
      public bool IsRemoteUnitInstallCancelRetrieveEnabled
      {
         get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
         set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
      }

      #endregion

      #region Properties for Supply Manager

      // Item view model for Supply query for result.
      public ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
      {
         get { return _suyonggaTotalInfoListVM; }
         set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
      }

      // Supply information selected by user.
      public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
      {
         get
         {
            // With exactly one result row, that row overrides whatever was set. The row is also
            // written into the backing field, so it stays as the selection after the result list
            // changes.
            if (HasSingleSuyongga)
            {
               // Bind selectd item from items control item view model if there is only 1 item.
               _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
         }
         set { SetProperty(ref _selectedSuyongga, value); }
      }

      // Property to check whether Supply query result count is 1;
      public bool HasSingleSuyongga
      {
         get
         {
            // This is recomputed from Items on every read, so the cached field is only a copy of
            // the last read. The result is based on Items, while SelectedSuyongga takes its row
            // from RawItems.
            _hasSingleSuyongga =
               SuyonggaTotalInfoListVM.Items.Count == 1;

            return _hasSingleSuyongga;
         }
      }

      // Property to check whether Supply query result count is 0;
      public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

      // Query parameter for pagination for last page.
      public PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> LastPageQueryParam
      {
         get { return _lastPageQueryParam; }
         set { SetProperty(ref _lastPageQueryParam, value); }
      }

      // Region for data grid column selection

      // Items view model with data grid columns for filtering by data grid column.
      public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
      {
         get { return _dataGridColumnFilterListVM; }
         set { SetProperty(ref _dataGridColumnFilterListVM, value); }
      }

      // Property of checked data grid column item view model.
      public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
      {
         get { return _checkedDataGridColumnTypeList; }
         set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
      }

      // Supply items selected from the query result to be added to the target list.
      public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
      {
         get { return _selectedTargetSuyonggaList; }
         set
         {
            // An empty or null selection is stored as given, and the count is reset. The filtering
            // and the alerts below are skipped, so clearing the selection never triggers a toast
            // or an alert.
            if (value.IsNullOrEmpty())
            {
               if (SetProperty(ref _selectedTargetSuyonggaList, value))
               {
                  if (_selectedTargetSuyonggaList.IsNullOrEmpty())
                  {
                     SelectedSuyonggaCountByList = 0;
                  }
                  else
                  {
                     // This count is only taken when the list has items, so a null list is never
                     // enumerated here.
                     this.SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                  }
               }
               return;
            }

            // Items arriving here are first checked against the target list, then against the
            // selected project and company. The property ends up holding only the items that pass
            // both checks, not the raw value that was assigned. This means a binding that writes
            // the grid selection can read back a shorter list.
            var newList = value;
            var overlay = this.ParentViewModel as IOverlay;
            var selectedTargetSuyonggaList = new List<SuyonggaTotalInfoDtoViewModel>();

            // When the target list is null or empty, the new selection is used unchanged.
            if (!TargetSuyonggaList.IsNullOrEmpty())
            {
               // Remove data from Target list.
               newList = newList.Except(TargetSuyonggaList);
            }

            if (!newList.IsNullOrEmpty())
            {
               // Both filtered and failed are deferred queries. They are enumerated again at each
               // IsNullOrEmpty and AddRange call. Their result therefore depends on
               // SelectedProjectId and SelectedProjectCompanyMapId at the moment of each call, not
               // at the moment the query was built.
               var filtered = newList.Where(i =>
                  i.ProjectCompanyInfo != null && i.ProjectCompanyInfo.ProjectId == SelectedProjectId && i.ProjectCompanyInfo.ProjectCompanyMapId == SelectedProjectCompanyMapId);

               // This is the exact complement of filtered. A point with no ProjectCompanyInfo
               // counts as not belonging to the selected project, so it stays selectable. For
               // example, with 5 new items where 2 belong to the selected project, filtered yields
               // 2, failed yields 3, and only the 3 are kept.
               var failed = newList.Where(i =>
                  i.ProjectCompanyInfo == null || i.ProjectCompanyInfo.ProjectId != SelectedProjectId || i.ProjectCompanyInfo.ProjectCompanyMapId != SelectedProjectCompanyMapId);

               if (filtered.IsNullOrEmpty() && failed.IsNullOrEmpty())
               {
                  // Uncheck check all data grid column item if the target list is empty.
                  this.SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
               }
               else if (filtered.IsNullOrEmpty())
               {
                  // No item belongs to the selected project/company, so all items are added.
                  selectedTargetSuyonggaList.AddRange(failed);
               }
               else if (failed.IsNullOrEmpty())
               {
                  // Items of the selected project/company can't be selected.
                  overlay?.ToastAsync("동일한 사업/업체 대상 수용가는 대상에서 제외됩니다(선택할 수 없습니다)");

                  this.SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
               }
               else
               {
                  // Only add items not belonging to the selected project/company.
                  selectedTargetSuyonggaList.AddRange(failed);
               }
            }
            else
            {
               // This branch runs when the selection was not empty but every item in it is already
               // in the target list. The alert is only shown when the parent view model is an
               // IOverlay. The check-all is cleared either way.
               if (overlay != null)
               {
                  // Registered in target list.
                  DialogManager.Alert(overlay, "등록 목록에 이미 추가된 수용가입니다!");
               }
               // Uncheck check all data grid column item if the target list is empty.
               this.SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
            }

            // The stored list is always a freshly built List, so SetProperty reports a change on
            // every non-empty assignment, even when the contents are equal.
            if (SetProperty(ref _selectedTargetSuyonggaList, selectedTargetSuyonggaList))
            {
               if (_selectedTargetSuyonggaList.IsNullOrEmpty())
               {
                  SelectedSuyonggaCountByList = 0;
               }
               else
               {
                  this.SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
               }
            }
         }
      }

      // ファイルから取り込んだ「登録」「除外解除」の為のデータと、メモリ内のデータ
      public RegisterUnregisterTargetDtoViewModel TargetDataVM
      {
         get { return _targetDataVM; }
         set
         {
            if (SetProperty(ref _targetDataVM, value))
            {
               // Clearing the imported data also clears the whole target list, including items
               // added from query selections.
               if (_targetDataVM == null)
               {
                  this.TargetSuyonggaList = null;
                  return;
               }

               var importedList = _targetDataVM.ExportTargetSuyonggaList;

               // The first import becomes the target list as it is. A null export list leaves the
               // target list null.
               if (this.TargetSuyonggaList.IsNullOrEmpty())
               {
                  // Total oveall list is not initiated yet.
                  this.TargetSuyonggaList = importedList?.ToList();
               }
               else
               {
                  // Target list is already initiated.
                  if (importedList.IsNullOrEmpty() == false)
                  {
                     // Merge two lists.
                     this.TargetSuyonggaList = this.TargetSuyonggaList.Union(importedList)?.ToList();
                  }
               }
            }
         }
      }

      // Target supply list to be registered.
      public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaList
      {
         get { return _targetSuyonggaList; }
         set
         {
            // Changes flow in one direction here: the target list sets the validity flag, and the
            // flag refreshes the save command. Bypassing this setter by writing
            // _targetSuyonggaList directly leaves the Save button in a stale state.
            if (SetProperty(ref _targetSuyonggaList, value))
            {
               if (_targetSuyonggaList.IsNullOrEmpty())
               {
                  IsTargetSuyonggaListValid = false;
               }
               else
               {
                  IsTargetSuyonggaListValid = true;
               }

            }
         }
      }

      // Property to check whether target supply has at least 1 item.
      public bool IsTargetSuyonggaListValid
      {
         get { return _isTargetSuyonggaListValid; }
         set
         {
            // The save command is only notified when the flag actually flips. For example, going
            // from 3 targets to 5 raises nothing.
            if (SetProperty(ref _isTargetSuyonggaListValid, value))
            {
               // Notify can save execute changed event of save command.
               _saveCommand?.NotifyCanExecuteChanged();
            }
         }
      }

      // 更新内容のリスト、更新リスト結果
      public SuyonggaUploadResultInfoDtoViewModel UploadResultInfo
      {
         get { return _uploadResultInfo; }
         set { SetProperty(ref _uploadResultInfo, value); }
      }

      // Excelファイルの完全なパス
      public string SelectedExcelFilePath
      {
         get { return _selectedExcelFilePath; }
         set { SetProperty(ref _selectedExcelFilePath, value); }
      }

      // Whether the verify section is highlighted.
      public bool IsVerifySectionHighlighted
      {
         get { return _isVerifySectionHighlighted; }
         set { SetProperty(ref _isVerifySectionHighlighted, value); }
      }

      // アップロードして対象に追加した結果のデータを表示する
      public bool IsUploadFinished
      {
         get { return _isUploadFinished; }
         set 
         {
            // As with the save command, CanTargetUploadResult is only re-queried when the flag
            // actually changes.
            if (SetProperty(ref _isUploadFinished, value))
            {
               // Re-evaluate whether the upload result command can be executed.
               _targetUploadResultCommand?.NotifyCanExecuteChanged();
            }
         }
      }

      // Tooltip listing the anomaly reasons for which the supply is not a meter replacement target.
      public string ToolTipByCalibrationCodeAnomaly
      {
         get
         {
            // The text is rebuilt from the calibration code list on every read. The value assigned
            // through the setter is overwritten at the next get, so the setter only raises a
            // change notification.
            var list =
               MainVM.CommonCodeByCalibrationCodeList
                  .Where(i => i.IsGaugeSuyClosure == true)
                  .Select(i => i.MstName)
                  .AggregatedPrint(true, ",", 1, "항목")
                  ;

            // When no code is marked for closure, a fixed single reason is used instead, so the
            // tooltip is never left without a reason.
            if (string.IsNullOrWhiteSpace(list))
            {
               list = "폐전";
            }

            _toolTipByCalibrationCodeAnomaly = "이상사유: " + list + " 등으로 계량기 교체 대상이 아닌 수용가";
            return _toolTipByCalibrationCodeAnomaly;
         }
         set { SetProperty(ref _toolTipByCalibrationCodeAnomaly, value); }
      }

      // Whether to exclude disposed faucets.
      public bool IsExcludeDisposedFaucet
      {
         get { return _isExcludeDisposedFaucet; }
         set { SetProperty(ref _isExcludeDisposedFaucet, value); }
      }

      public List<Dictionary<string, string>> dics
      {
         get { return _dics; }
         set { SetProperty(ref _dics, value); }
      }
      #endregion

      #region Commands

      // Command for checkbox command for selecting column.
      public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object?>(OnSelectColumn, CanSelectColumn);

      // Command for applying bookmarked supply.
      public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object?>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);

      // Command for showing memo.
      public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object?>(OnShowMemo, CanShowMemo);

      // Command for downloading excel file.
      public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object?>(OnExcelExport, CanExcelExport);

      // Command for querying supply.
      public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object?>(OnQuery, CanQuery);

      // Command for entering memo.
      public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object?>(OnRegisterMemo, CanRegisterMemo);

      // Command for requesting AS.
      public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object?>(OnRegisterAS, CanRegisterAS);

      // Command for installation done management.
      public ICommand InstallDoneManagementCommand => _installDoneManagementCommand ??= new RelayCommand<object?>(OnInstallDoneManagement, CanInstallDoneManagement);

      // Command for installation change management.
      public ICommand InstallChangeManagementCommand => _installChangeManagementCommand ??= new RelayCommand<object?>(OnInstallChangeManagement, CanInstallChangeManagement);

      // Command for remote unit dumping to not available.
      public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object?>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);

      // Command for remote unit dumping to lost.
      public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ??= new RelayCommand<object?>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);

      // Command for remote unit cancelling remote unit installation.
      public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object?>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);

      /// 事業、会社の選択情報が変更された場合に実行される
      public ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ??= new RelayCommand<object?>(OnProjectSelectionChanged, CanProjectSelectionChanged);

      /// 事業、会社の選択情報が変更された場合に実行される
      public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ??= new RelayCommand<object?>(OnCompanySelectionChanged, CanCompanySelectionChanged);

      // Command for registering target.
      public ICommand RegisterCommand => _registerCommand ??= new RelayCommand<object?>(OnRegister, CanRegister);

      // Command for saving target.
      public ICommand SaveCommand => _saveCommand ??= new RelayCommand<object?>(OnSave, CanSave);

      // Command for clearing target.
      /// 対象物のクリアコマンド
      public ICommand TargetClearCommand => _targetClearCommand ??= new RelayCommand<object?>(OnTargetClear, CanTargetClear);

      // Command for downloading form.
      public ICommand FormDownloadCommand => _formDownloadCommand ??= new RelayCommand<object?>(OnFormDownload, CanFormDownload);

      // Command for uploading excel.
      public ICommand TargetUploadCommand => _targetUploadCommand ??= new RelayCommand<object?>(OnTargetUpload, CanTargetUpload);
      // Command for showing the upload result.
      public ICommand TargetUploadResultCommand => _targetUploadResultCommand ??= new RelayCommand<object?>(OnTargetUploadResult, CanTargetUploadResult);

      // Command for downloading excel by upload result.
      public ICommand ExcelExportByTargetUploadResultCommand => _excelExportByTargetUploadResultCommand ??= new RelayCommand<object?>(OnExcelExportByTargetUploadResult, CanExcelExportByTargetUploadResult);

      // Command for opening supply overall count.
      public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ??= new RelayCommand<object?>(OnOverallBySuyongga, CanOverallBySuyongga);

      #endregion

      #region Methods

      public override bool CanManualView(object? obj)
      {
         return base.CanManualView(obj);
      }

      public override void OnManualView(object? obj)
      {
         base.OnManualView(obj);
         // This runs after the base handler. The manual menu is opened with ManualLinkUrl as the
         // final argument.
         Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
      }

      private bool CanSelectColumn(object? obj)
      {
         return true;
      }
      #endregion
   }
}
