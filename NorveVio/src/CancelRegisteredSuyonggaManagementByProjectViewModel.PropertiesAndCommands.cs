/*
 * View-model state and commands for a dialog that manages Suyongga entries registered by project.
 * Setters keep their paired values in step: TargetDataVM merges its export list into
 * TargetSuyonggaList, which sets IsTargetSuyonggaListValid, which refreshes SaveCommand's enabled
 * state. SelectedTargetSuyonggaList filters out items already in TargetSuyonggaList before storing
 * them and updates SelectedSuyonggaCountByList. Each command is built on first access and then
 * reused, pairing an On handler with its Can predicate. The handlers shown log their action and
 * write any exception to the error log instead of letting it escape.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
namespace NorveVio
{
	public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
	{
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
		{
			get => _suyonggaInfoListToBookmarkRemove;
			set
			{
				// The flag is recomputed only when the list reference changes. An empty or null
				// list clears HasOnlyRemoveItems. A non-empty list sets it only while the bookmark
				// group popup is hidden, because the popup path handles adds and removes together.
				if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
				{
					if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
					{
						HasOnlyRemoveItems = false;
					}
					else
					{
						HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
					}
				}
			}
		}

		public bool IsExcelExportEnabled
		{
			get => _isExcelExportEnabled;
			set
			{
				SetProperty(ref _isExcelExportEnabled, value);
			}
		}

		public bool IsShowMemoEnabled
		{
			get => _isShowMemoEnabled;
			set
			{
				SetProperty(ref _isShowMemoEnabled, value);
			}
		}

		public bool IsRegisterMemoEnabled
		{
			get => _isRegisterMemoEnabled;
			set
			{
				SetProperty(ref _isRegisterMemoEnabled, value);
			}
		}

		public bool IsRegisterASEnabled
		{
			get => _isRegisterASEnabled;
			set
			{
				SetProperty(ref _isRegisterASEnabled, value);
			}
		}

		public bool IsInstallDoneManagementEnabled
		{
			get => _isInstallDoneManagementEnabled;
			set
			{
				SetProperty(ref _isInstallDoneManagementEnabled, value);
			}
		}

		public bool IsInstallChangeManagementEnabled
		{
			get => _isInstallChangeManagementEnabled;
			set
			{
				SetProperty(ref _isInstallChangeManagementEnabled, value);
			}
		}

		public bool IsRemoteUnitDumpAsNotAvailableEnabled
		{
			get => _isRemoteUnitDumpAsNotAvailableEnabled;
			set
			{
				SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
			}
		}

		public bool IsRemoteUnitDumpAsLostEnabled
		{
			get => _isRemoteUnitDumpAsLostEnabled;
			set
			{
				SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
			}
		}

		public bool IsRemoteUnitInstallCancelRetrieveEnabled
		{
			get => _isRemoteUnitInstallCancelRetrieveEnabled;
			set
			{
				SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
			}
		}

		public ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
		{
			get => _suyonggaTotalInfoListVM;
			set
			{
				SetProperty(ref _suyonggaTotalInfoListVM, value);
			}
		}

		public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
		{
			get
			{
				// When the list holds exactly one item, the getter overwrites the stored selection
				// with the first raw item, so a single-row result is always treated as selected
				// whatever the setter last received.
				if (HasSingleSuyongga)
				{
					_selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
				}
				return _selectedSuyongga;
			}
			set
			{
				SetProperty(ref _selectedSuyongga, value);
			}
		}

		public bool HasSingleSuyongga
		{
			get
			{
				// Counts the Items sequence on every read and caches the result in the backing
				// field. The value is never computed in advance.
				_hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count() == 1;
				return _hasSingleSuyongga;
			}
		}

		public bool HasNoSuyongga
		{
			get => SuyonggaTotalInfoListVM.Items.Count() <= 0;
		}

		public PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> LastPageQueryParam
		{
			get => _lastPageQueryParam;
			set
			{
				SetProperty(ref _lastPageQueryParam, value);
			}
		}

		public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
		{
			get => _dataGridColumnFilterListVM;
			set
			{
				SetProperty(ref _dataGridColumnFilterListVM, value);
			}
		}

		public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
		{
			get => _checkedDataGridColumnTypeList;
			set
			{
				SetProperty(ref _checkedDataGridColumnTypeList, value);
			}
		}

		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
		{
			get => _selectedTargetSuyonggaList;
			set
			{
				// A null or empty selection is stored as given and the count becomes 0. It skips
				// the duplicate check and the alert below.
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
							SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
						}
					}
					return;
				}

				var selectedTargetSuyonggaList = value;
				var overlay = ParentViewModel as IOverlay;
				var alreadyExits = new List<SuyonggaTotalInfoDtoViewModel>();

				if (!TargetSuyonggaList.IsNullOrEmpty())
				{
					// This keeps only the items not yet in the target list. For example, selecting
					// {A, B, C} while the target holds {B} stores {A, C} and sets the count to 2.
					selectedTargetSuyonggaList = selectedTargetSuyonggaList.Except(TargetSuyonggaList);
				}

				if (!selectedTargetSuyonggaList.IsNullOrEmpty())
				{
					alreadyExits.AddRange(selectedTargetSuyonggaList);
				}
				else
				{
					// Every selected item was already a target, so the stored list ends up empty.
					// The alert appears only when the parent view model is an overlay, and all
					// grid checks are cleared.
					if (overlay is not null)
					{
						DialogManager.Alert(overlay, "등록 목록에 이미 추가된 수용가입니다!");
					}

					SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
				}

				// A new list instance is stored, so the count is refreshed from the filtered items
				// and not from the raw selection.
				if (SetProperty(ref _selectedTargetSuyonggaList, alreadyExits))
				{
					if (_selectedTargetSuyonggaList.IsNullOrEmpty())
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

		public RegisterUnregisterTargetDtoViewModel TargetDataVM
		{
			get => _targetDataVM;
			set
			{
				if (SetProperty(ref _targetDataVM, value))
				{
					if (_targetDataVM is not null)
					{
						var exportTargetSuyonggaList = _targetDataVM.ExportTargetSuyonggaList;
						// A first or empty target list takes the export list as is. Later
						// assignments add new export items through Union, which drops duplicates
						// under the items' equality, so repeated loads accumulate targets without
						// repeats. Setting null clears the targets.
						if (TargetSuyonggaList.IsNullOrEmpty())
						{
							TargetSuyonggaList = exportTargetSuyonggaList?.ToList();
						}
						else
						{
							if (!exportTargetSuyonggaList.IsNullOrEmpty())
							{
								TargetSuyonggaList = TargetSuyonggaList.Union(exportTargetSuyonggaList).ToList();
							}
						}
					}
					else
					{
						TargetSuyonggaList = null;
					}
				}
			}
		}

		public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaList
		{
			get => _targetSuyonggaList;
			set
			{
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

		public bool IsTargetSuyonggaListValid
		{
			get => _isTargetSuyonggaListValid;
			set
			{
				// Only a real change raises CanExecuteChanged. If SaveCommand has not been created
				// yet, there is nothing to notify.
				if (SetProperty(ref _isTargetSuyonggaListValid, value))
				{
					_saveCommand?.NotifyCanExecuteChanged();
				}
			}
		}

		public List<Dictionary<string, string>> dics
		{
			get => _dics;
			set => SetProperty(ref _dics, value);
		}

		/// <summary>
		/// Every command below is created on first access and cached in its field. Later reads
		/// return the same instance, so notifications like the one sent to _saveCommand reach the
		/// bound command.
		/// </summary>
		public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

		public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

		public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

		public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

		public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));

		public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

		public ICommand InstallDoneManagementCommand => _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));

		public ICommand InstallChangeManagementCommand => _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));

		public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));

		public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));

		public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));

		public ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ?? (_projectSelectionChangedCommand = new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged));

		public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ?? (_companySelectionChangedCommand = new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged));

		public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

		public ICommand UnRegisterCommand => _unRegisterCommand ?? (_unRegisterCommand = new RelayCommand<object>(OnUnRegister, CanUnRegister));

		public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand<object>(OnSave, CanSave));

		public ICommand TargetClearCommand => _targetClearCommand ?? (_targetClearCommand = new RelayCommand<object>(OnTargetClear, CanTargetClear));

		public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga));

		public override bool CanManualView(object obj)
		{
			return base.CanManualView(obj);
		}

		public override void OnManualView(object obj)
		{
			base.OnManualView(obj);

			// Runs the base behaviour first, then opens the manual web menu with ManualLinkUrl as
			// its load parameter.
			Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
		}

		private bool CanSelectColumn(object obj) => true;

		private void OnSelectColumn(object obj)
		{
			try
			{
				if (!CanSelectColumn(obj)) return;

				LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
				LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

				// Toggles the column selector. The following line reads the selector's filter list
				// only to run its getter and discards the result.
				ColumnSelectorVisible = !ColumnSelectorVisible;

				_ = ColumnSelectorVM.DataGridColumnFilterListVM;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// The command is enabled only while IsDirty is set.
		/// </summary>
		private bool CanApplyInterestSuyongga(object obj) => IsDirty;

		private async void OnApplyInterestSuyongga(object obj)
		{
			try
			{
				if (!CanApplyInterestSuyongga(obj)) return;
				LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

				string errorLog = null;

				// The remove-only path takes priority and returns after the removal finishes. If
				// neither this branch nor the popup branch applies, the handler does nothing.
				if (HasOnlyRemoveItems)
				{
					LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

					// The removal runs through the interest-group API with its own progress
					// (OnApplyInterestSuyongga() in .8.cs).
					await OnApplyInterestSuyongga();

					return;
				}

				if (ShowBookMarkGroupPopup)
				{
					var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
					// Both lists are combined without duplicates. If the combined set is empty,
					// the thrown exception is caught below and only logged.
					if (bookmarkTargetItems.Count() <= 0) throw new TargetParameterCountException("bookmarkTargetItems count is 0");

					LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

					// Hands the combined items to the interest group menu and names the current
					// cancel-registration menu as the caller.
					MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.사업별수용가등록관리_등록취소, bookmarkTargetItems);
					return;
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanShowMemo(object obj)
		{
			// The command is enabled for a non-empty collection or a single item. Any other
			// argument, including null, disables it.
			if ((obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>) is { } selecteds && !selecteds.IsNullOrEmpty())
			{
				return true;
			}
			if (obj is SuyonggaTotalInfoDtoViewModel selected)
			{
				return true;
			}
			return false;
		}

		private async void OnShowMemo(object obj)
		{
			try
			{
				if (!CanShowMemo(obj)) return;
				LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> multipleSelecteds && !multipleSelecteds.IsNullOrEmpty())
				{
					// The list argument only selects this branch. The memo shown comes from the
					// grid's checked rows, and exactly one checked row is required: none or
					// several produce a toast.
					if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
					{
						MainVM.ToastAsync(Res.common_NoSelectedItems);
						return;
					}
					if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
					{
						MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
						return;
					}

					var CheckedRawItems = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

					// A memo screen opens only when the memo is valid. Otherwise a toast reports
					// that no memo is registered.
					if (CheckedRawItems.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
					{
						await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: CheckedRawItems);
					}
					else
					{
						(ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!");
					}

					return;
				}
				else if (obj is SuyonggaTotalInfoDtoViewModel selected)
				{
					if (selected.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
					{
						await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: selected);
					}
					else
					{
						(ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!");
					}

					return;
				}

				// Reached only if the argument matched neither form, which CanShowMemo already
				// rules out for direct calls.
				MainVM.ToastAsync(Res.common_NoSelectedItems);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// Excel export is always enabled.
		/// </summary>
		private bool CanExcelExport(object obj) => true;
	}
}
