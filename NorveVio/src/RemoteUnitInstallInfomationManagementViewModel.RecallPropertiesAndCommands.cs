/*
 * Keeps the recall and abnormal-item inputs of the remote unit install dialog consistent, and
 * exposes the dialog's commands. Each validating setter stores its value through SetProperty and
 * then recomputes one or more HasErrorBy flags from that value plus a related gate flag. For the
 * abnormal item and abnormal content pairs, the result does not depend on which of the two is set
 * first. Some setters chain into others: choosing an abnormal item sets IsAbnormalContentNeeded,
 * and choosing a recall location sets IsRmUnitRecallLocationEnabled, which can clear
 * RmUnitRecallLocation. The attached-file handlers fill a FileItemsViewModel from a thumbnail
 * list, run a query, and stop if LogStr is non-blank; otherwise they open the list in the
 * IMAGE_VIEW menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {
        #region PROPERTY(S) - Private

        /// <summary>
        /// The selected abnormal item. While an item is required, a null value or an entry flagged
        /// IsDummy counts as having no selection.
        /// </summary>
        private CommonCodeInfoDtoViewModel? _abnormalItemSelect = null;


        private bool _isAbnormalItemNeeded = false;

        private string? _abnormalContent = null;

        private bool _isAbnormalContentNeeded = false;

        /// <summary>
        /// Gate for every recall check. While it is false, the recall type, location and
        /// manual-location errors are held cleared.
        /// </summary>
        private bool _isRmUnitRecall = false;

        /// <summary>
        /// Recall options on offer. A null or empty sequence is the only condition that raises
        /// HasErrorByRmUnitRecallType.
        /// </summary>
        private IEnumerable<IsRmUnitRecall>? _isRmUnitRecallType = null;

        private IsRmUnitRecall? _selectedIsRmUnitRecall = null;

        private IEnumerable<CommonCodeInfoDtoViewModel>? _commonCodeByRmUnitRecallLocationList = null;

        private CommonCodeInfoDtoViewModel? _selectedCommonCodeByRmUnitRecallLocation = null;

        /// <summary>
        /// Becomes true only when recall is on and the chosen location has IsNeedNoteType set. When
        /// it turns false while recall is on, the typed location is cleared.
        /// </summary>
        private bool _isRmUnitRecallLocationEnabled = false;

        /// <summary>
        /// Free-text recall location. It is validated only while both IsRmUnitRecall and
        /// IsRmUnitRecallLocationEnabled are true.
        /// </summary>
        private string? _rmUnitRecallLocation = null;
        #endregion PROPERTY(S) - Private
    
    
        #region PROPERTY(S) - DataMember

        
        #endregion PROPERTY(S) - DataMember
      
        #region PROPERTY(S) - Public

        public CommonCodeInfoDtoViewModel? AbnormalItemSelect
        {
            get { return _abnormalItemSelect; }
            set
            {
                // The checks run only when SetProperty reports a real change, so assigning the
                // same item again leaves the error flags as they were.
                if (SetProperty(ref _abnormalItemSelect, value))
                {
                    if (IsAbnormalItemNeeded == true)
                    {
                        // The no-selection case forces IsAbnormalContentNeeded off, because a
                        // missing item cannot demand a note. Assigning IsAbnormalContentNeeded
                        // then clears HasErrorByAbnormalContent through that property's setter.
                        if (_abnormalItemSelect is null || _abnormalItemSelect.IsDummy == true)
                        {
                            HasErrorByAbnormalItem = true;
                            IsAbnormalContentNeeded = false;
                        }
                        else
                        {
                            HasErrorByAbnormalItem = false;
                            // The content requirement follows the item. Example: an item with
                            // IsNeedNoteType true and a blank AbnormalContent sets
                            // IsAbnormalContentNeeded to true, and that setter then raises
                            // HasErrorByAbnormalContent.
                            IsAbnormalContentNeeded = _abnormalItemSelect.IsNeedNoteType;
                        }
                    }
                    else
                    {
                        // With no item required, both the item error and the content requirement
                        // are dropped, whatever is selected.
                        HasErrorByAbnormalItem = false;
                        IsAbnormalContentNeeded = false;
                    }

                }
            }
        }

        /// <summary>
        /// Mirrors the item check in AbnormalItemSelect so that turning the requirement on after a
        /// selection gives the same error state. Unlike the item setter, it leaves
        /// IsAbnormalContentNeeded untouched.
        /// </summary>
        public bool IsAbnormalItemNeeded
        {
            get { return _isAbnormalItemNeeded; }
            set
            {
                if (SetProperty(ref _isAbnormalItemNeeded, value))
                {
                    if (_isAbnormalItemNeeded == true)
                    {
                        if (AbnormalItemSelect is null || AbnormalItemSelect.IsDummy == true)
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

        public string? AbnormalContent
        {
            get { return _abnormalContent; }
            set
            {
                if (SetProperty(ref _abnormalContent, value))
                {
                    if (IsAbnormalContentNeeded == true)
                    {
                        // Whitespace-only text counts as empty. Example: "   " with
                        // IsAbnormalContentNeeded true leaves HasErrorByAbnormalContent true.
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
        /// Re-validates the current AbnormalContent whenever the requirement flips, so a note typed
        /// earlier clears the error as soon as the note becomes required.
        /// </summary>
        public bool IsAbnormalContentNeeded
        {
            get { return _isAbnormalContentNeeded; }
            set
            {
                if (SetProperty(ref _isAbnormalContentNeeded, value))
                {
                    if (_isAbnormalContentNeeded == true)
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
        /// Turning recall on re-runs the type and location checks against the current values.
        /// Turning it off clears all three recall errors, but it does not reset
        /// IsRmUnitRecallLocationEnabled or RmUnitRecallLocation.
        /// </summary>
        public bool IsRmUnitRecall
        {
            get { return _isRmUnitRecall; }
            set
            {
                if (SetProperty(ref _isRmUnitRecall, value))
                {
                    if (_isRmUnitRecall == true)
                    {
                        // The type check looks at the option list, not at SelectedIsRmUnitRecall.
                        if (IsRmUnitRecallType.IsNullOrEmpty())
                        {
                            HasErrorByRmUnitRecallType = true;
                        }
                        else
                        {
                            HasErrorByRmUnitRecallType = false;
                        }

                        // Same no-selection rule as the location setter: null or an IsDummy entry
                        // raises the location error.
                        if (SelectedCommonCodeByRmUnitRecallLocation is null || SelectedCommonCodeByRmUnitRecallLocation.IsDummy == true)
                        {
                            HasErrorByRmUnitRecallLocation = true;
                        }
                        else
                        {
                            HasErrorByRmUnitRecallLocation = false;
                        }
                    }
                    else
                    {
                        HasErrorByRmUnitRecallType = false;
                        HasErrorByRmUnitRecallLocation = false;
                        HasErrorByRmUnitRecallLocationByManual = false;
                    }
                }
            }
        }

        /// <summary>
        /// Plain notifying property. Assigning a new list does not re-run the type check; that
        /// happens on the next change to IsRmUnitRecall or SelectedIsRmUnitRecall.
        /// </summary>
        public IEnumerable<IsRmUnitRecall>? IsRmUnitRecallType
        {
            get { return _isRmUnitRecallType; }
            set { SetProperty(ref _isRmUnitRecallType, value); }
        }

        /// <summary>
        /// A change of selection re-evaluates HasErrorByRmUnitRecallType with the same list-based
        /// test used by IsRmUnitRecall.
        /// </summary>
        public IsRmUnitRecall? SelectedIsRmUnitRecall
        {
            get { return _selectedIsRmUnitRecall; }
            set
            {
                if (SetProperty(ref _selectedIsRmUnitRecall, value))
                {
                    if (IsRmUnitRecall == true)
                    {
                        if (IsRmUnitRecallType.IsNullOrEmpty())
                        {
                            HasErrorByRmUnitRecallType = true;
                        }
                        else
                        {
                            HasErrorByRmUnitRecallType = false;
                        }
                    }
                    else
                    {
                        HasErrorByRmUnitRecallType = false;
                    }
                }
            }
        }

        /// <summary>
        /// Plain notifying property holding the location choices; assigning it triggers no
        /// validation.
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? CommonCodeByRmUnitRecallLocationList
        {
            get { return _commonCodeByRmUnitRecallLocationList; }
            set { SetProperty(ref _commonCodeByRmUnitRecallLocationList, value); }
        }

        public CommonCodeInfoDtoViewModel? SelectedCommonCodeByRmUnitRecallLocation
        {
            get { return _selectedCommonCodeByRmUnitRecallLocation; }
            set
            {
                // The SetProperty result is ignored, so the checks below run on every assignment,
                // including one with the same value.
                SetProperty(ref _selectedCommonCodeByRmUnitRecallLocation, value);

                if (IsRmUnitRecall == true)
                {
                    // A missing or IsDummy location raises the error and disables manual entry. If
                    // that flips IsRmUnitRecallLocationEnabled to false, its setter also clears
                    // RmUnitRecallLocation.
                    if (_selectedCommonCodeByRmUnitRecallLocation is null || _selectedCommonCodeByRmUnitRecallLocation.IsDummy == true)
                    {
                        HasErrorByRmUnitRecallLocation = true;
                        IsRmUnitRecallLocationEnabled = false;
                    }
                    else
                    {
                        HasErrorByRmUnitRecallLocation = false;

                        // Only a location with IsNeedNoteType opens the free-text field. Example:
                        // selecting such an entry while RmUnitRecallLocation is blank enables the
                        // field, and the enabled setter then raises
                        // HasErrorByRmUnitRecallLocationByManual.
                        if (_selectedCommonCodeByRmUnitRecallLocation.IsNeedNoteType == true)
                        {
                            IsRmUnitRecallLocationEnabled = true;
                        }
                        else
                        {
                            IsRmUnitRecallLocationEnabled = false;
                        }
                    }
                }
                else
                {
                    HasErrorByRmUnitRecallLocation = false;
                    IsRmUnitRecallLocationEnabled = false;
                }
            }
        }

        /// <summary>
        /// Acts only on a real change. A switch to false wipes the typed location so that stale
        /// text is not kept for a location that takes no note.
        /// </summary>
        public bool IsRmUnitRecallLocationEnabled
        {
            get { return _isRmUnitRecallLocationEnabled; }
            set
            {
                if (SetProperty(ref _isRmUnitRecallLocationEnabled, value))
                {
                    if (IsRmUnitRecall == true)
                    {
                        if (_isRmUnitRecallLocationEnabled == false)
                        {
                            // Assigning null re-enters the RmUnitRecallLocation setter. Because
                            // the flag is already false by then, that setter also clears the
                            // manual error.
                            RmUnitRecallLocation = null;
                            HasErrorByRmUnitRecallLocationByManual = false;
                        }
                        else
                        {
                            // A switch to true validates text that may already be present.
                            // Example: "Room 2" entered earlier leaves the manual error false.
                            if (string.IsNullOrWhiteSpace(RmUnitRecallLocation))
                            {
                                HasErrorByRmUnitRecallLocationByManual = true;
                            }
                            else
                            {
                                HasErrorByRmUnitRecallLocationByManual = false;
                            }
                        }
                    }
                    else
                    {
                        RmUnitRecallLocation = null;
                        HasErrorByRmUnitRecallLocationByManual = false;
                    }
                }
            }
        }

        /// <summary>
        /// Validates on every assignment, because the SetProperty result is not checked. Input is
        /// required only while recall is on and manual entry is enabled.
        /// </summary>
        public string? RmUnitRecallLocation
        {
            get { return _rmUnitRecallLocation; }
            set
            {
                SetProperty(ref _rmUnitRecallLocation, value);

                if (IsRmUnitRecall == true && IsRmUnitRecallLocationEnabled == true)
                {
                    // Blank or whitespace-only text raises the manual-location error; any other
                    // text clears it.
                    if (string.IsNullOrWhiteSpace(_rmUnitRecallLocation))
                    {
                        HasErrorByRmUnitRecallLocationByManual = true;
                    }
                    else
                    {
                        HasErrorByRmUnitRecallLocationByManual = false;
                    }
                }
                else
                {
                    HasErrorByRmUnitRecallLocationByManual = false;
                }
            }
        }
        #endregion PROPERTY(S) - Public

        #region ICOMMAND(S)

        private ICommand? _showAttatchedFilesCommand = null;
        /// <summary>
        /// Each command is built on first read and cached in its backing field through ??=, so
        /// bindings always receive the same instance with its CanExecute predicate.
        /// </summary>
        public ICommand ShowAttatchedFilesCommand => _showAttatchedFilesCommand ??= new RelayCommand<object?>(OnShowAttatchedFiles, CanShowAttatchedFiles);

        
        private ICommand? _showAttatchedFilesByMeterUnitCommand = null;
        public ICommand ShowAttatchedFilesByMeterUnitCommand => _showAttatchedFilesByMeterUnitCommand ??= new RelayCommand<object?>(OnShowAttatchedFilesByMeterUnit, CanShowAttatchedFilesByMeterUnit);

        
        private ICommand? _showPhotoExampleByWiringAndResetCommand = null;
        public ICommand ShowPhotoExampleByWiringAndResetCommand => _showPhotoExampleByWiringAndResetCommand ??= new RelayCommand<object?>(OnShowPhotoExampleByWiringAndReset, CanShowPhotoExampleByWiringAndReset);

        

        private ICommand? _useBeforeRemoteUnitCommand = null;
        public ICommand? UseBeforeRemoteUnitCommand => _useBeforeRemoteUnitCommand ??= new RelayCommand<object?>(OnUseBeforeRemoteUnit, CanUseBeforeRemoteUnit);

        private ICommand? _useInstallOnHoldRemoteUnitCommand = null;
        public ICommand? UseInstallOnHoldRemoteUnitCommand => _useInstallOnHoldRemoteUnitCommand ??= new RelayCommand<object?>(OnUseInstallOnHoldRemoteUnit, CanUseInstallOnHoldRemoteUnit);

        private ICommand? _ignoreInstallOnHoldRemoteUnitCommand = null;
        public ICommand? IgnoreInstallOnHoldRemoteUnitCommand => _ignoreInstallOnHoldRemoteUnitCommand ??= new RelayCommand<object?>(OnIgnoreInstallOnHoldRemoteUnit, CanIgnoreInstallOnHoldRemoteUnit);

        
        private ICommand? _confirmAndProceedStep1Command = null;
        public ICommand? ConfirmAndProceedStep1Command => _confirmAndProceedStep1Command ??= new RelayCommand<object?>(OnConfirmAndProceedStep1, CanConfirmAndProceedStep1);

        private ICommand? _initStep1Command = null;
        public ICommand? InitStep1Command => _initStep1Command ??= new RelayCommand<object?>(OnInitStep1, CanInitStep1);

        private ICommand? _errorViewCopyStep1Command = null;
        public ICommand? ErrorViewCopyStep1Command => _errorViewCopyStep1Command ??= new RelayCommand<object?>(OnErrorViewCopyStep1, CanErrorViewCopyStep1);

        private ICommand? _confirmAndProceedStep2Command = null;
        public ICommand? ConfirmAndProceedStep2Command => _confirmAndProceedStep2Command ??= new RelayCommand<object?>(OnConfirmAndProceedStep2, CanConfirmAndProceedStep2);

        private ICommand? _initStep2Command = null;
        public ICommand? InitStep2Command => _initStep2Command ??= new RelayCommand<object?>(OnInitStep2, CanInitStep2);

        private ICommand? _errorViewCopyStep2Command = null;
        public ICommand? ErrorViewCopyStep2Command => _errorViewCopyStep2Command ??= new RelayCommand<object?>(OnErrorViewCopyStep2, CanErrorViewCopyStep2);

        
        private ICommand? _commTestCommand = null;
        public ICommand CommTestCommand => _commTestCommand ??= new RelayCommand<object?>(OnCommTest, CanCommTest);

        private ICommand? _viewReceiveDataCommand = null;
        public ICommand ViewReceiveDataCommand => _viewReceiveDataCommand ??= new RelayCommand<object?>(OnViewReceiveData, CanViewReceiveData);

        private ICommand? _viewReceiveDataAsRawCommand = null;
        public ICommand ViewReceiveDataAsRawCommand => _viewReceiveDataAsRawCommand ??= new RelayCommand<object?>(OnViewReceiveDataAsRaw, CanViewReceiveDataAsRaw);

        


        
        private ICommand? _savePositionCommand = null;
        public ICommand SavePositionCommand => _savePositionCommand ??= new RelayCommand<object?>(OnSavePosition, CanSavePosition);

        private ICommand? _searchAddressCommand = null;
        public ICommand SearchAddressCommand => _searchAddressCommand ??= new RelayCommand<object?>(OnSearchAddress, CanSearchAddress);

        
        private ICommand? _showPhotoExampleCommand = null;
        public ICommand ShowPhotoExampleCommand => _showPhotoExampleCommand ??= new RelayCommand<object?>(OnShowPhotoExample, CanShowPhotoExample);

        private IAsyncRelayCommand<object?>? _photoShowCommand = null;
        /// <summary>
        /// The only asynchronous command here. Its handler returns a Task that the toolkit's
        /// AsyncRelayCommand awaits.
        /// </summary>
        public IAsyncRelayCommand<object?> PhotoShowCommand => _photoShowCommand ??= new AsyncRelayCommand<object?>(OnPhotoShow, CanPhotoShow);

        
        private ICommand? _saveCommand = null;
        public ICommand SaveCommand => _saveCommand ??= new RelayCommand<object?>(OnSave, CanSave);

        #endregion ICOMMAND(S)

        #region COMMAND(S)
        #region MANUAL

        /// <summary>
        /// Adds no condition of its own; availability is decided entirely by the base class.
        /// </summary>
        public override bool CanManualView(object? obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);

            // The base handler runs first. The menu request is then started without waiting for
            // it, and its Task is discarded, so any failure inside it is not caught by this
            // method.
            _ = Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, loadParam: ManualLinkUrl);
        }
        #endregion MANUAL
    
        #region COMMAND - ShowAttatchedFiles

        /// <summary>
        /// Enabled only when the command parameter is the remote unit's picture panel view model.
        /// Any other type, including null, disables the command.
        /// </summary>
        private bool CanShowAttatchedFiles(object? obj)
        {
            if (obj is SubPanelItemPanelPictureByRemoteUnitViewModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// async void, so every exception is caught and logged here; otherwise it would escape to
        /// the caller's synchronization context.
        /// </summary>
        private async void OnShowAttatchedFiles(object? obj)
        {
            try
            {
                // The toolkit's RelayCommand runs its action without checking CanExecute itself,
                // so the parameter type is checked again here.
                if (CanShowAttatchedFiles(obj) == false) { return; }

                LogUtil.AddLog($"첨부파일 보기(단말기): obj={obj}");

                string? errorLog = null;

                // Overlay is read once, and each later use is guarded by a null check on this
                // copy.
                var overlay = Overlay;

                if (obj is SubPanelItemPanelPictureByRemoteUnitViewModel selectedItem)
                {
                    // The thumbnails come from the selected customer's total info. With no
                    // entries, a toast is shown and no query is made.
                    var infoList = selectedItem.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList;
                    if (infoList.IsNullOrEmpty())
                    {
                        if (overlay is not null) { overlay.ToastAsync("파일 목록이 없습니다!"); }
                        return;
                    }

                    // Nothing happens without a selected file; its CustomKey identifies the file
                    // group whose photos are queried.
                    var selectedFileItem = selectedItem.AttatchedFileSelected;
                    if (selectedFileItem is not null)
                    {
                        var fileKey = selectedFileItem.FileKey;
                        var selectedFileGroupKey = selectedFileItem.CustomKey;

                        var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

                        // Disposed at the end of the enclosing block, after the awaited IMAGE_VIEW
                        // request has returned. The viewer therefore has to finish with the object
                        // before this handler exits.
                        using var attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled: isFileSizeShrinkDisabled, parent: this)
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

                        // The list is cleared first so that it holds only the thumbnails added
                        // next.
                        attatchedFilesVM.FileRawDataList.Clear();

                        // Each thumbnail goes through DeepCopy before it is added, so the viewer
                        // receives separate entries rather than the ones stored in the customer
                        // info.
                        List<FileInfoViewModel> newFileRawDataList = new List<FileInfoViewModel>();
                        foreach (var item in infoList)
                        {
                            newFileRawDataList.Add(item.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(newFileRawDataList);


                        // The photos of the file group are read through the program's API
                        // (OnShowAttatchedFiles(selectedFileGroupKey, attatchedFilesVM, selectedFileItem) in RemoteUnitInstallInfomationManagementViewModel.HistoryAndMap.cs).
                        await OnShowAttatchedFiles(selectedFileGroupKey, attatchedFilesVM, selectedFileItem);

                        // A non-blank LogStr after the query counts as a failure: the busy state
                        // is cleared, the message is logged and alerted, and the viewer is not
                        // opened.
                        if (string.IsNullOrWhiteSpace(LogStr) == false)
                        {
                            IsBusy = false;
                            LogUtil.AddLog(LogStr);
                            DialogManager.Alert(Overlay, LogStr);
                            return;
                        }

                        // The query may leave the list empty; in that case a toast is shown
                        // instead of an empty viewer.
                        if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            if (overlay is not null) { overlay.ToastAsync("파일 목록이 없습니다!"); }
                            return;
                        }


                        // The selected file is passed as loadParam along with the file list.
                        if (overlay is not null)
                        {
                            await overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, loadParam: selectedFileItem);
                        }
                    }
                }
                else
                {
                    if (overlay is not null) { overlay.ToastAsync("첨부 파일이 없습니다!"); }
                    return;
                }
            }
            catch (Exception e)
            {
                // Logs the exception type, message and stack trace on separate lines; the user is
                // not told.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }
        #endregion COMMAND - ShowAttatchedFiles



        #region COMMAND - ShowAttatchedFilesByMeterUnit

        /// <summary>
        /// Meter-unit counterpart of CanShowAttatchedFiles; it accepts only the meter-unit picture
        /// panel view model.
        /// </summary>
        private bool CanShowAttatchedFilesByMeterUnit(object? obj)
        {
            if (obj is SubPanelItemPanelPictureByMeterUnitViewModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same flow as OnShowAttatchedFiles, but it reads the meter-unit thumbnail list, and its
        /// query runs inside RunActionInProgressAsync, which receives a progress object and the
        /// query message.
        /// </summary>
        private async void OnShowAttatchedFilesByMeterUnit(object? obj)
        {
            try
            {
                if (CanShowAttatchedFilesByMeterUnit(obj) == false) { return; }

                LogUtil.AddLog($"첨부파일 보기(계량기): obj={obj}");

                string? errorLog = null;

                var overlay = Overlay;

                if (obj is SubPanelItemPanelPictureByMeterUnitViewModel selectedItem)
                {
                    // Meter photos come from a separate thumbnail list in the same customer info
                    // object.
                    var infoList = selectedItem.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList;
                    if (infoList.IsNullOrEmpty())
                    {
                        if (overlay is not null) { overlay.ToastAsync("파일 목록이 없습니다!"); }
                        return;
                    }

                    var selectedFileItem = selectedItem.AttatchedFileSelected;
                    if (selectedFileItem is not null)
                    {
                        var fileKey = selectedFileItem.FileKey;
                        var selectedFileGroupKey = selectedFileItem.CustomKey;

                        var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

                        // Built with the same settings as the remote-unit viewer, and disposed at
                        // the end of this block as well.
                        using var attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled: isFileSizeShrinkDisabled, parent: this)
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

                        List<FileInfoViewModel> newFileRawDataList = new List<FileInfoViewModel>();
                        foreach (var item in infoList)
                        {
                            newFileRawDataList.Add(item.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(newFileRawDataList);


                        // The meter's photos of the file group are read through the program's API
                        // (OnShowAttatchedFilesByMeterUnit(progress, ...) in RemoteUnitInstallInfomationManagementViewModel.MeterUnitFilesCommTestAndSave.cs).
                        if (overlay is not null)
                            await overlay.RunActionInProgressAsync(p => OnShowAttatchedFilesByMeterUnit(p, selectedFileGroupKey, attatchedFilesVM, selectedFileItem), message: Res.common_OnQuery);

                        // When overlay is null the query is skipped, so this check then sees
                        // whatever LogStr already holds.
                        if (string.IsNullOrWhiteSpace(LogStr) == false)
                        {
                            IsBusy = false;
                            LogUtil.AddLog(LogStr);
                            DialogManager.Alert(Overlay, LogStr);
                            return;
                        }

                        if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            if (overlay is not null) { overlay.ToastAsync("파일 목록이 없습니다!"); }
                            return;
                        }


                        if (overlay is not null)
                        {
                            await overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, loadParam: selectedFileItem);
                        }
                    }
                }
                else
                {
                    if (overlay is not null) { overlay.ToastAsync("첨부 파일이 없습니다!"); }
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }
        #endregion COMMAND - ShowAttatchedFilesByMeterUnit

        #region COMMAND - ShowPhotoExampleByWiringAndReset

        /// <summary>
        /// Any string, including an empty one, enables the command; a blank value is handled in the
        /// handler.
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
        /// Opens the wiring/reset example menu. A non-blank string parameter is passed as the key;
        /// otherwise the company name of the selected customer's remote unit is passed.
        /// </summary>
        private async void OnShowPhotoExampleByWiringAndReset(object? obj)
        {
            try
            {
                if (CanShowPhotoExampleByWiringAndReset(obj) == false) { return; }

                LogUtil.AddLog($"결선/리셋방법 예시사진보기: 1단계: obj={obj}");

                // Read before the parameter is inspected, so SelectedSuyongga and its
                // CompanyTypeDtoInfo must be set even when a key is supplied; an exception here is
                // logged by the catch.
                var remoteUnitCOmpanyName = SelectedSuyongga.CompanyTypeDtoInfo.CompanyName;

                if (obj is string fileKey)
                {
                    // Example: fileKey "A1" opens the menu with "A1". A key of "" or " " falls
                    // back to the company name, and if that is also blank a toast is shown and no
                    // menu opens.
                    if (string.IsNullOrWhiteSpace(fileKey) == false)
                    {
                        await Overlay.RequestMenu(MenuType.결선_리셋_방법예시, loadParam: fileKey);
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(remoteUnitCOmpanyName) == false)
                        {
                            await Overlay.RequestMenu(MenuType.결선_리셋_방법예시, loadParam: remoteUnitCOmpanyName);
                        }
                        else
                        {
                            Overlay.ToastAsync("대상 단말기 업체 정보가 없습니다");
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(remoteUnitCOmpanyName) == false)
                    {
                        await Overlay.RequestMenu(MenuType.결선_리셋_방법예시, loadParam: remoteUnitCOmpanyName);
                    }
                    else
                    {
                        Overlay.ToastAsync("대상 단말기 업체 정보가 없습니다");
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        #endregion COMMAND - ShowPhotoExampleByWiringAndReset

        #region COMMAND - UseBeforeRemoteUnit

        /// <summary>
        /// Always executable, whatever the parameter, including null.
        /// </summary>
        private bool CanUseBeforeRemoteUnit(object? obj)
        {
            return true;
        }

        #endregion COMMAND - UseBeforeRemoteUnit
        #endregion COMMAND(S)
    }
}
