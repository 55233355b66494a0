/*
 * Holds the bindable state and command wiring for a dialog view model that edits meter unit work
 * information. The abnormal-item and abnormal-content properties keep HasErrorByAbnormalItem and
 * HasErrorByAbnormalContent in step: each setter re-checks its error flag whenever either the
 * value or its requirement flag changes. Picking an abnormal item also decides whether note
 * content is required, and that triggers the content check in turn. The two attachment viewers
 * deep-copy a thumbnail list into a new FileItemsViewModel, load it under a progress overlay, open
 * an image view menu and dispose the viewer afterwards. Every command is created on first read and
 * then reused.
 */
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using LanvoRix;

using FensaTia;
using FensaTia.Localization;

using AlraVio;

using DorleZo;

using FenteTro;


namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkInfoManagementViewModel
    /// </summary>
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// AsFaultHandleList
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> AsFaultHandleList
        {
            get => _asFaultHandleList;
            set => SetProperty(ref _asFaultHandleList, value);
        }


        /// <summary>
        /// AsFaultHandleSelected
        /// </summary>
        public CommonCodeInfoDtoViewModel AsFaultHandleSelected
        {
            get => _asFaultHandleSelected;
            set => SetProperty(ref _asFaultHandleSelected, value);
        }

        /// <summary>
        /// IsAsFaultHandleEnabled
        /// </summary>
        public bool IsAsFaultHandleEnabled
        {
            get => _isAsFaultHandleEnabled;
            set => SetProperty(ref _isAsFaultHandleEnabled, value);
        }

        /// <summary>
        /// AbnormalItemList
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> AbnormalItemList
        {
            get => _abnormalItemList;
            set => SetProperty(ref _abnormalItemList, value);
        }

        /// <summary>
        /// AbnormalItemSelected
        /// </summary>
        public CommonCodeInfoDtoViewModel AbnormalItemSelect
        {
            get => _abnormalItemSelect;
            set
            {
                // Validation runs only when SetProperty reports a change. Assigning the item that
                // is already selected leaves HasErrorByAbnormalItem and IsAbnormalContentNeeded as
                // they are.
                if (SetProperty(ref _abnormalItemSelect, value))
                {
                    // When selection is optional, both flags are cleared whatever item is chosen,
                    // so no error and no content requirement can come from this property.
                    if (IsAbnormalItemNeeded)
                    {
                        // A null item or one with IsDummy set counts as no choice. For example, a
                        // dummy entry picked while IsAbnormalItemNeeded is true gives
                        // HasErrorByAbnormalItem true and also drops the content requirement.
                        if (_abnormalItemSelect is null || _abnormalItemSelect.IsDummy)
                        {
                            HasErrorByAbnormalItem = true;
                            IsAbnormalContentNeeded = false;
                        }
                        else
                        {
                            HasErrorByAbnormalItem = false;
                            // The chosen item's IsNeedNoteType decides whether note content
                            // becomes mandatory. Assigning it goes through the
                            // IsAbnormalContentNeeded setter, which re-checks
                            // HasErrorByAbnormalContent against the current AbnormalContent.
                            IsAbnormalContentNeeded = _abnormalItemSelect.IsNeedNoteType;
                        }
                    }
                    else
                    {
                        HasErrorByAbnormalItem = false;
                        IsAbnormalContentNeeded = false;
                    }
                }
            }
        }

        /// <summary>
        /// 이상항목선택 필수여부
        /// </summary>
        public bool IsAbnormalItemNeeded
        {
            get => _isAbnormalItemNeeded;
            set
            {
                // Re-validates the current selection when the requirement itself changes, so a
                // form that already holds a dummy item shows its error as soon as selection
                // becomes required. Unlike the AbnormalItemSelect setter, this setter touches only
                // HasErrorByAbnormalItem and leaves IsAbnormalContentNeeded as it is.
                if (SetProperty(ref _isAbnormalItemNeeded, value))
                {
                    // Turning the requirement off always clears the item error, even if nothing is
                    // selected.
                    if (_isAbnormalItemNeeded)
                    {
                        if (AbnormalItemSelect is null || AbnormalItemSelect.IsDummy)
                        {
                            HasErrorByAbnormalItem = true;
                        }
                        else
                        {
                            HasErrorByAbnormalItem = false;
                        }
                    }
                    else
                    {
                        HasErrorByAbnormalItem = false;
                    }
                }
            }
        }

        /// <summary>
        /// AbnormalContent
        /// </summary>
        public string AbnormalContent
        {
            get => _abnormalContent;
            set
            {
                // Content is checked only when it actually changes. A null, empty or
                // whitespace-only string counts as missing: with content required, "   " sets
                // HasErrorByAbnormalContent to true, while "x" clears it.
                if (SetProperty(ref _abnormalContent, value))
                {
                    if (IsAbnormalContentNeeded)
                    {
                        if (string.IsNullOrWhiteSpace(_abnormalContent))
                        {
                            HasErrorByAbnormalContent = true;
                        }
                        else
                        {
                            HasErrorByAbnormalContent = false;
                        }
                    }
                    else
                    {
                        HasErrorByAbnormalContent = false;
                    }
                }
            }
        }

        /// <summary>
        /// 비고입력 필수여부
        /// </summary>
        public bool IsAbnormalContentNeeded
        {
            get => _isAbnormalContentNeeded;
            set
            {
                // Checks the current AbnormalContent as soon as the requirement flips. Turning it
                // on with blank text raises the error at once, and turning it off clears the error
                // regardless of the text.
                if (SetProperty(ref _isAbnormalContentNeeded, value))
                {
                    if (_isAbnormalContentNeeded)
                    {
                        if (string.IsNullOrWhiteSpace(AbnormalContent))
                        {
                            HasErrorByAbnormalContent = true;
                        }
                        else
                        {
                            HasErrorByAbnormalContent = false;
                        }
                    }
                    else
                    {
                        HasErrorByAbnormalContent = false;
                    }
                }
            }
        }

        /// <summary>
        /// AsTypeByCommonCodeList
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeList
        {
            get => _asTypeByCommonCodeList;
            set => SetProperty(ref _asTypeByCommonCodeList, value);
        }

        /// <summary>
        /// AsTypeByCommonCodeSelected
        /// </summary>
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeSelected
        {
            get => _asTypeByCommonCodeSelected;
            set => SetProperty(ref _asTypeByCommonCodeSelected, value);
        }

        /// <summary>
        /// AttatchedFilesShowCommand
        /// </summary>
        public ICommand ShowAttatchedFilesCommand => _showAttatchedFilesCommand ??= new RelayCommand<object?>(OnShowAttatchedFiles, CanShowAttatchedFiles);

        /// <summary>
        /// Enabled only for a remote-unit picture panel item. Any other parameter, including null,
        /// disables the command.
        /// </summary>
        private bool CanShowAttatchedFiles(object? obj)
        {
            if (obj is SubPanelItemPanelPictureByRemoteUnitViewModel) return true;
            return false;
        }

        /// <summary>
        /// Because this method is async void, an exception it does not handle would not reach the
        /// command caller. The whole body is therefore wrapped in a try/catch that logs the
        /// exception's type, message and stack trace.
        /// </summary>
        private async void OnShowAttatchedFiles(object? obj)
        {
            try
            {
                // Repeats the CanExecute test, since Execute can be called without a prior
                // CanExecute check.
                if (!CanShowAttatchedFiles(obj)) return;

                LogUtil.AddLog($"첨부파일 보기(단말기): obj={obj}");

                string? errorLog = null;
                // Overlay is read once into a local, so the toasts and the progress run below use
                // the same instance.
                var overlay = Overlay;

                if (obj is SubPanelItemPanelPictureByRemoteUnitViewModel vm)
                {
                    // The thumbnails come from the panel's SuyonggaTotalInfo. A null or empty list
                    // ends with a toast before any viewer is built.
                    var historyBySuyonggaMaintenanceThumbnailList = vm.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList;
                    if (historyBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync("파일 목록이 없습니다!");
                        return;
                    }

                    var selectedFileItem = vm.AttatchedFileSelected;
                    // If no attachment is selected, the method ends without a toast and without a
                    // viewer.
                    if (selectedFileItem != null)
                    {
                        var selectedFileGroupKey = selectedFileItem.FileKey;
                        // The group key handed to the loading overload is the selected item's
                        // CustomKey.
                        selectedFileGroupKey = selectedFileItem.CustomKey;
                        // Without a MainVM the flag falls back to false, so file size shrinking is
                        // not disabled.
                        var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

                        // Configures the viewer for browsing: deleting is off, while checking,
                        // check-all and downloading are on. OK is labelled as download and Cancel
                        // as exit.
                        FileItemsViewModel? attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                        {
                            TitleText = "이미지보기",
                            Title = "",
                            MainItemTitle = "사진설명",

                            IsConstraintGuideEnabled = false,
                            IsFileDeleteEnabled = false,
                            IsFileDownloadEnabled = true,
                            IsFileCheckAllEnabled = true,
                            IsFileCheckEnabled = true,

                            OkContents = Res.common_Download,
                            CancelContents = Res.common_Exit,
                        };

                        // The list is cleared first so the viewer holds only the entries added by
                        // this call.
                        attatchedFilesVM.FileRawDataList.Clear();

                        // Each thumbnail goes through DeepCopy before it is handed to the viewer,
                        // which is disposed once the menu returns.
                        var copied0 = new List<FileInfoViewModel>();
                        foreach (var item in historyBySuyonggaMaintenanceThumbnailList)
                        {
                            copied0.Add(item.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(copied0);

                        // The loading overload runs inside the overlay's progress action with the
                        // query caption. It receives the progress handle, the group key, the
                        // viewer and the selected item.
                        await overlay?.RunActionInProgressAsync(async (p) =>
                        {
                            await OnShowAttatchedFiles(p, selectedFileGroupKey, attatchedFilesVM, selectedFileItem);
                        }, Res.common_OnQuery);

                        // A non-blank LogStr after loading is treated as failure. The method
                        // clears IsBusy, logs LogStr as an error, shows it in an alert and returns
                        // without opening the viewer.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            IsBusy = false;
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                            DialogManager.Alert(Overlay, LogStr);
                            return;
                        }

                        // Loading can leave the list empty. In that case the user gets a toast
                        // instead of an empty viewer.
                        if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            overlay?.ToastAsync("파일 목록이 없습니다!");
                            return;
                        }

                        // Opens the image view with the selected item as its parameter and this
                        // method's name as the caller. Dispose runs only after this awaited call
                        // completes.
                        await Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, MenuType.NONE, selectedFileItem, nameof(OnShowAttatchedFiles));

                        // Disposes the viewer and drops the local reference, so each press builds
                        // a fresh viewer.
                        attatchedFilesVM?.Dispose();
                        attatchedFilesVM = null;
                    }
                }
                else
                {
                    overlay?.ToastAsync("첨부 파일이 없습니다!");
                    return;
                }
            }
            catch (Exception e)
            {
                // The log entry holds the exception type, message and stack trace, separated by
                // CRLF.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// AttatchedFilesByMeterUnitShowCommand
        /// </summary>
        public ICommand ShowAttatchedFilesByMeterUnitCommand => _showAttatchedFilesByMeterUnitCommand ??= new RelayCommand<object?>(OnShowAttatchedFilesByMeterUnit, CanShowAttatchedFilesByMeterUnit);

        /// <summary>
        /// Enabled only for a meter-unit picture panel item. Any other parameter, including null,
        /// disables the command.
        /// </summary>
        private bool CanShowAttatchedFilesByMeterUnit(object? obj)
        {
            if (obj is SubPanelItemPanelPictureByMeterUnitViewModel) return true;
            return false;
        }

        /// <summary>
        /// Mirrors OnShowAttatchedFiles step for step. It differs only in the panel type, the
        /// meter-unit thumbnail list, the loading overload it calls and the caller name passed to
        /// RequestMenu.
        /// </summary>
        private async void OnShowAttatchedFilesByMeterUnit(object? obj)
        {
            try
            {
                if (!CanShowAttatchedFilesByMeterUnit(obj)) return;

                LogUtil.AddLog($"첨부파일 보기(계량기): obj={obj}");

                string? errorLog = null;
                var overlay = Overlay;

                if (obj is SubPanelItemPanelPictureByMeterUnitViewModel vm)
                {
                    // Reads the meter-unit thumbnail list. A null or empty list ends with a toast
                    // before any viewer is built.
                    var historyBySuyonggaMaintenanceThumbnailList = vm.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList;
                    if (historyBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync("파일 목록이 없습니다!");
                        return;
                    }

                    var selectedFileItem = vm.AttatchedFileSelected;
                    if (selectedFileItem != null)
                    {
                        var selectedFileGroupKey = selectedFileItem.FileKey;
                        // As in the remote-unit path, the selected item's CustomKey is the key
                        // passed on to loading.
                        selectedFileGroupKey = selectedFileItem.CustomKey;
                        var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

                        FileItemsViewModel? attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                        {
                            TitleText = "이미지보기",
                            Title = "",
                            MainItemTitle = "사진설명",

                            IsConstraintGuideEnabled = false,
                            IsFileDeleteEnabled = false,
                            IsFileDownloadEnabled = true,
                            IsFileCheckAllEnabled = true,
                            IsFileCheckEnabled = true,

                            OkContents = Res.common_Download,
                            CancelContents = Res.common_Exit,
                        };

                        attatchedFilesVM.FileRawDataList.Clear();

                        // Each meter-unit thumbnail goes through DeepCopy before it is added to
                        // the viewer's list.
                        var copied0 = new List<FileInfoViewModel>();
                        foreach (var item in historyBySuyonggaMaintenanceThumbnailList)
                        {
                            copied0.Add(item.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(copied0);


                        // Loads through the meter-unit overload inside the progress overlay, with
                        // the same arguments as the remote-unit path.
                        await overlay?.RunActionInProgressAsync(async (p) =>
                        {
                            await OnShowAttatchedFilesByMeterUnit(p, selectedFileGroupKey, attatchedFilesVM, selectedFileItem);
                        }, Res.common_OnQuery);

                        // A non-blank LogStr after loading clears IsBusy, is logged as an error,
                        // is alerted and stops the method before the viewer opens.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            IsBusy = false;
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                            DialogManager.Alert(Overlay, LogStr);
                            return;
                        }

                        if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            overlay?.ToastAsync("파일 목록이 없습니다!");
                            return;
                        }

                        // Passes this method's name as the caller while opening the image view for
                        // the meter-unit attachments.
                        await Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, MenuType.NONE, selectedFileItem, nameof(OnShowAttatchedFilesByMeterUnit));

                        // Disposes the viewer after the awaited menu call and drops the local
                        // reference.
                        attatchedFilesVM?.Dispose();
                        attatchedFilesVM = null;
                    }
                }
                else
                {
                    overlay?.ToastAsync("첨부 파일이 없습니다!");
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// ShowPhotoExampleByWiringAndResetCommand
        /// </summary>
        public ICommand ShowPhotoExampleByWiringAndResetCommand => _showPhotoExampleByWiringAndResetCommand ??= new RelayCommand<object?>(OnShowPhotoExampleByWiringAndReset, CanShowPhotoExampleByWiringAndReset);

        /// <summary>
        /// Any string is accepted here, including an empty one. Whether the handler shows the
        /// description or falls back to the company name is decided later.
        /// </summary>
        private bool CanShowPhotoExampleByWiringAndReset(object? obj)
        {
            if (obj is string)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs as async void inside try/catch, so a failure while resolving the company or opening
        /// the menu is logged rather than thrown to the command.
        /// </summary>
        private async void OnShowPhotoExampleByWiringAndReset(object? obj)
        {
            try
            {
                if (!CanShowPhotoExampleByWiringAndReset(obj)) return;

                LogUtil.AddLog($"결선/리셋방법 예시사진보기: 1단계: obj={obj}");

                // The company name is read before the branch because both fallback paths use it.
                var companyName = SelectedSuyongga.CompanyTypeDtoInfo.CompanyName;

                if (obj is string wiringTypeDescrOrResetWayDescr)
                {
                    // A non-blank description is shown as it is. For example, obj "" or "   "
                    // falls back to the company name, and if that is blank too the user gets a
                    // toast instead of a menu.
                    if (!string.IsNullOrWhiteSpace(wiringTypeDescrOrResetWayDescr))
                    {
                        await Overlay.RequestMenu(MenuType.결선_리셋_방법예시, null, false, null, MenuType.NONE, wiringTypeDescrOrResetWayDescr, nameof(OnShowPhotoExampleByWiringAndReset));
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(companyName))
                        {
                            await Overlay.RequestMenu(MenuType.결선_리셋_방법예시, null, false, null, MenuType.NONE, companyName, nameof(OnShowPhotoExampleByWiringAndReset));
                        }
                        else
                        {
                            Overlay.ToastAsync("대상 단말기 업체 정보가 없습니다");
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(companyName))
                    {
                        await Overlay.RequestMenu(MenuType.결선_리셋_방법예시, null, false, null, MenuType.NONE, companyName, nameof(OnShowPhotoExampleByWiringAndReset));
                    }
                    else
                    {
                        Overlay.ToastAsync("대상 단말기 업체 정보가 없습니다");
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// UseBeforeRemoteUnitCommand
        /// </summary>
        public ICommand UseBeforeRemoteUnitCommand => _useBeforeRemoteUnitCommand ??= new RelayCommand<object?>(OnUseBeforeRemoteUnit, CanUseBeforeRemoteUnit);

        /// <summary>
        /// Returns true for every parameter, including null, so the button is never disabled by
        /// this check.
        /// </summary>
        private bool CanUseBeforeRemoteUnit(object? obj)
        {
            return true;
        }

        // OnUseBeforeRemoteUnit(): the copy built is in MeterUnitWorkInfoManagementViewModel.RemoteUnitAndPositionCommands.cs

        /// <summary>
        /// UseInstallOnHoldRemoteUnitCommand
        /// </summary>
        public ICommand UseInstallOnHoldRemoteUnitCommand => _useInstallOnHoldRemoteUnitCommand ??= new RelayCommand<object?>(OnUseInstallOnHoldRemoteUnit, CanUseInstallOnHoldRemoteUnit);

        /// <summary>
        /// Returns true for every parameter, so this command is always executable.
        /// </summary>
        private bool CanUseInstallOnHoldRemoteUnit(object? obj)
        {
            return true;
        }

        // OnUseInstallOnHoldRemoteUnit(): the copy built is in MeterUnitWorkInfoManagementViewModel.RemoteUnitAndPositionCommands.cs
    
        /// <summary>
        /// IgnoreInstallOnHoldRemoteUnitCommand
        /// </summary>
        public ICommand IgnoreInstallOnHoldRemoteUnitCommand => _ignoreInstallOnHoldRemoteUnitCommand ??= new RelayCommand<object?>(OnIgnoreInstallOnHoldRemoteUnit, CanIgnoreInstallOnHoldRemoteUnit);

        /// <summary>
        /// Returns true for every parameter, so this command is always executable.
        /// </summary>
        private bool CanIgnoreInstallOnHoldRemoteUnit(object? obj)
        {
            return true;
        }

        // OnIgnoreInstallOnHoldRemoteUnit(): the copy built is in MeterUnitWorkInfoManagementViewModel.StepCommands.cs
        
        /// <summary>
        /// ConfirmAndProceedStep1Command
        /// </summary>
        public ICommand ConfirmAndProceedStep1Command => _confirmAndProceedStep1Command ??= new RelayCommand<object?>(OnConfirmAndProceedStep1, CanConfirmAndProceedStep1);

        /// <summary>
        /// Returns true for every parameter, so the step 1 confirm command is always executable.
        /// </summary>
        private bool CanConfirmAndProceedStep1(object? obj)
        {
            return true;
        }

        // OnConfirmAndProceedStep1(): the copy built is in MeterUnitWorkInfoManagementViewModel.StepCommands.cs

        /// <summary>
        /// InitStep1Command
        /// </summary>
        public ICommand InitStep1Command => _initStep1Command ??= new RelayCommand<object?>(OnInitStep1, CanInitStep1);

        /// <summary>
        /// Returns true for every parameter, so the step 1 reset command is always executable.
        /// </summary>
        private bool CanInitStep1(object? obj)
        {
            return true;
        }

        // OnInitStep1(): the copy built is in MeterUnitWorkInfoManagementViewModel.StepCommands.cs

        /// <summary>
        /// ErrorViewCopy1Command
        /// </summary>
        public ICommand ErrorViewCopyStep1Command => _errorViewCopyStep1Command ??= new RelayCommand<object?>(OnErrorViewCopyStep1, CanErrorViewCopyStep1);


        /// <summary>
        /// ShowPhotoExampleCommand
        /// </summary>
        public ICommand ShowPhotoExampleCommand => _showPhotoExampleCommand ??= new RelayCommand<object?>(OnShowPhotoExample, CanShowPhotoExample);

        /// <summary>
        /// PhotoShowCommand
        /// </summary>
        public IAsyncRelayCommand<object?> PhotoShowCommand => _photoShowCommand ??= new AsyncRelayCommand<object?>(OnPhotoShow, CanPhotoShow);

        /// <summary>
        /// ConfirmAndProceedStep2Command
        /// </summary>
        public ICommand ConfirmAndProceedStep2Command => _confirmAndProceedStep2Command ??= new RelayCommand<object?>(OnConfirmAndProceedStep2, CanConfirmAndProceedStep2);

        /// <summary>
        /// InitStep2Command
        /// </summary>
        public ICommand InitStep2Command => _initStep2Command ??= new RelayCommand<object?>(OnInitStep2, CanInitStep2);

        /// <summary>
        /// ErrorViewCopy2Command
        /// </summary>
        public ICommand ErrorViewCopyStep2Command => _errorViewCopyStep2Command ??= new RelayCommand<object?>(OnErrorViewCopyStep2, CanErrorViewCopyStep2);


        /// <summary>
        /// CommTestCommand
        /// </summary>
        public ICommand CommTestCommand => _commTestCommand ??= new RelayCommand<object?>(OnCommTest, CanCommTest);

        /// <summary>
        /// ViewReceiveDataCommand
        /// </summary>
        public ICommand ViewReceiveDataCommand => _viewReceiveDataCommand ??= new RelayCommand<object?>(OnViewReceiveData, CanViewReceiveData);

        /// <summary>
        /// ViewReceiveDataAsRawCommand
        /// </summary>
        public ICommand ViewReceiveDataAsRawCommand => _viewReceiveDataAsRawCommand ??= new RelayCommand<object?>(OnViewReceiveDataAsRaw, CanViewReceiveDataAsRaw);

        /// <summary>
        /// SavePositionCommand
        /// </summary>
        public ICommand SavePositionCommand => _savePositionCommand ??= new RelayCommand<object?>(OnSavePosition, CanSavePosition);

        /// <summary>
        /// SearchAddressCommand
        /// </summary>
        public ICommand SearchAddressCommand => _searchAddressCommand ??= new RelayCommand<object?>(OnSearchAddress, CanSearchAddress);

        /// <summary>
        /// SaveCommand
        /// </summary>
        public ICommand SaveCommand => _saveCommand ??= new RelayCommand<object?>(OnSave, CanSave);

        /// <summary>
        /// OnManualView
        /// </summary>
        /// <param name="obj"></param>
        public override bool CanManualView(object? obj)
        {
            // Keeps the base enablement rule unchanged.
            return base.CanManualView(obj);
        }

        public override void OnManualView(object? obj)
        {
            // The base behaviour runs first, then the web manual menu opens with ManualLinkUrl as
            // its parameter. RequestMenu is not awaited here, so the method returns before the
            // menu finishes.
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl, nameof(OnManualView));
        }
    }
}
