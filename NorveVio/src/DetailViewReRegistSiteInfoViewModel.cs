/*
 * Shows one site-info re-registration record in a dialog, works out from its approval status and
 * the user's role whether it may be changed or approved, and manages its attached work photos.
 * LoadAsync hands a ReRegistSiteInfoQueryParameterDtoViewModel to QueryAsync. QueryAsync fetches
 * the detail through MainVM, builds the list of changed data columns, fills the photo section and
 * then sets IsModifiable and IsOkButtonVisible through UpdateGrantStatusAndEditMode. Approval runs
 * either from Ok for the shown record or from ApproveReRegisterCommand for a list of keys; both
 * call the same grant query and then send a reload message. A reload message whose target list
 * names 현장정보_재등록_상세보기 makes this view re-run QueryAsync with its stored LoadParam. The photo
 * section is built by InitAttatchedFileSectionVM, switched between read-only and editable by
 * IsPhotoEditMode, copied for the image viewer by OnPhotoShow and disposed in Dispose.
 */
using LanvoRix;

using FensaTia;
using FensaTia.Localization;

using EldaVio;

using DorleZo;


using CommunityToolkit.Mvvm.Input;

using System.Runtime.CompilerServices;
using System.Windows.Input;


namespace NorveVio;

public class DetailViewReRegistSiteInfoViewModel : DialogViewModel
{
   /// <summary>
   /// Caption texts for photo slots, each paired with the mark-flag list of the same suffix.
   /// InitAttatchedFileSectionVM hands one caption/flag pair to the file section, and QueryAsync
   /// reads them by slot index with ElementAt. Each list must therefore hold at least as many
   /// entries as the slots it labels, or ElementAt throws.
   /// </summary>
   private List<string> placeHoldersByRmUnit;
   private List<string> placeHoldersByRmUnitAsHold;
   private List<bool> placeHoldersMarkedByRmUnit;
   private List<bool> placeHoldersMarkedByRmUnitAsHold;
   /// <summary>
   /// The meter lists come in three pairs, which QueryAsync chooses by slot count: the AsNew pair
   /// for 5 slots, the plain pair for 6 and the AsHold pair for 4. InitAttatchedFileSectionVM picks
   /// among the same pairs by work type instead.
   /// </summary>
   private List<string> placeHoldersByMeterUnit;
   private List<string> placeHoldersByMeterUnitAsNew;
   private List<bool> placeHoldersMarkedByMeterUnit;
   private List<bool> placeHoldersMarkedByMeterUnitAsNew;
   private List<bool> placeHoldersMarkedByMeterUnitAsHold;
   private List<string> placeHoldersByMeterUnitAsHold;

   private EditModeType _editMode;
   private bool _isModifiable;
   private ApprovalStatus _grantStatus;
   private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
   private DetailViewReRegistSiteInfoDtoViewModel _detailViewReRegistSiteInfo;
   private bool _isReRegisterFeasible;
   private MngType _workMngType;
   private MngTypeResult _workMngTypeResult;
   private FileItemsViewModel _attatchedFileSectionVM;
   private bool _isPhotoEditMode;
   private bool _isPhotoEditVisible;
   private bool _isPhotoSampleVisible;
   private bool _isPhotoSaveVisible;
   private string _fileGroupKey;
   private bool _isFileSectionVisible;
   /// <summary>
   /// The full set of data columns the view can show. QueryAsync reads it on a worker thread and
   /// copies either all of it or only the changed entries into ListRowTypeVisibleList, so it must
   /// be filled before a query runs.
   /// </summary>
   private List<DataColumnType> _listRowTypeList;
   private IEnumerable<DataColumnType> _listRowTypeVisibleList;
   private int _listRowTypeVisibleListCount;
   private bool _showChangedDataOnly;
   private string _customerNumberTitle;
   private string _suyonggaManagementNumberTitle;
   private string _suyonggaThingNumberTitle;
   private string _siGunGuTitle;
   private string _meterManTitle;
   private string _meterUnitNumberTitle;
   private string _meterCategoryTitle;
   private string _caliberTypeTitle;
   private string _businessSectorTitle;
   private string _faucetStatusTitle;
   private string _faucetNumberTitle;
   private string _meterUnitTypeTitle;
   private string _memoTitle;
   private ICommand _syonggaChangeHistoryCommand;
   private RelayCommand<object> _modifyReRegisterInfoCommand;
   private RelayCommand<object> _approveReRegisterCommand;
   private RelayCommand<object> _photoEditCommand;
   private RelayCommand<object> _photoSaveCommand;
   private RelayCommand<object> _photoSampleCommand;
   private AsyncRelayCommand<object> _photoShowCommand;
   private RelayCommand<object> _commTestRawDataAnalysisCommand;

   /// <summary>
   /// The source of every data query here and of app settings such as IsPcShowPrivateInfo and
   /// IsFileSizeShrinkDisabled. QueryAsync and both approval paths dereference it without a null
   /// check, so it must be set when the view model is created.
   /// </summary>
   public ViewModelMain MainVM { get; init; }

   /// <summary>
   /// InitAttatchedFileSectionVM and UpdateGrantStatusAndEditMode read this without a null check,
   /// so it must be assigned before loading or before building the photo section.
   /// </summary>
   public UserItemInfo UserInfo { get; set; }
   /// <summary>
   /// Sets the dialog title only when the mode actually changes; a value other than VIEW, NEW or
   /// MODIFY leaves the previous title in place. UpdateGrantStatusAndEditMode also reads this mode
   /// when it decides operator-level edit rights.
   /// </summary>
   public EditModeType EditMode
   {
      get => _editMode;
      set
      {
         if (SetProperty(ref _editMode, value))
         {
            if (_editMode == EditModeType.VIEW)
            {
               TitleText = "현장정보 재등록 - 상세보기";
            }
            else if (_editMode == EditModeType.NEW)
            {
               TitleText = "현장정보 재등록 - 등록";
            }
            else if (_editMode == EditModeType.MODIFY)
            {
               TitleText = "현장정보 재등록 - 수정";
            }
         }
      }
   }

   /// <summary>
   /// Written only by UpdateGrantStatusAndEditMode, which derives it from approval status, role and
   /// whether the record is applied.
   /// </summary>
   public bool IsModifiable
   {
      get => _isModifiable;
      set
      {
         SetProperty(ref _isModifiable, value);
      }
   }

   /// <summary>
   /// Copied from the loaded record in QueryAsync. Ok reads it to warn before re-approving a record
   /// that is already approved.
   /// </summary>
   public ApprovalStatus GrantStatus
   {
      get => _grantStatus;
      set
      {
         SetProperty(ref _grantStatus, value);
      }
   }

   public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
   {
      get => _suyonggaTotalInfo;
      set
      {
         SetProperty(ref _suyonggaTotalInfo, value);
      }
   }

   /// <summary>
   /// When a new detail arrives with a non-empty ImgList, the photo section is rebuilt from
   /// scratch. With a null or empty ImgList the previous AttatchedFileSectionVM stays as it was,
   /// which is why QueryAsync creates one itself when none exists yet.
   /// </summary>
   public DetailViewReRegistSiteInfoDtoViewModel DetailViewReRegistSiteInfo
   {
      get => _detailViewReRegistSiteInfo;
      set
      {
         if (SetProperty(ref _detailViewReRegistSiteInfo, value))
         {
            var reRegistSiteInfoItem = _detailViewReRegistSiteInfo?.ReRegistSiteInfoItem;
            if (_detailViewReRegistSiteInfo != null && !_detailViewReRegistSiteInfo.ImgList.IsNullOrEmpty())
            {
               AttatchedFileSectionVM = InitAttatchedFileSectionVM();

            }
         }
      }
   }

   public bool IsReRegisterFeasible
   {
      get => _isReRegisterFeasible;
      set
      {
         SetProperty(ref _isReRegisterFeasible, value);
      }
   }

   /// <summary>
   /// QueryAsync sets this to 계량기관리_유지관리 before every detail fetch.
   /// </summary>
   public MngType WorkMngType
   {
      get => _workMngType;
      set { SetProperty(ref _workMngType, value); }
   }

   /// <summary>
   /// Passed unchanged as the parameter of the photo example menu in OnPhotoSample.
   /// </summary>
   public MngTypeResult WorkMngTypeResult
   {
      get => _workMngTypeResult;
      set { SetProperty(ref _workMngTypeResult, value); }
   }

   public FileItemsViewModel AttatchedFileSectionVM
   {
      get => _attatchedFileSectionVM;
      set => SetProperty(ref _attatchedFileSectionVM, value);
   }

   /// <summary>
   /// Toggles the photo section between editing (add, delete and check enabled, writable) and
   /// viewing (all of those off, read-only); file show stays disabled in both states. The toggle
   /// runs only on an actual change and needs AttatchedFileSectionVM to be non-null, otherwise it
   /// throws.
   /// </summary>
   public bool IsPhotoEditMode
   {
      get => _isPhotoEditMode;
      set
      {
         if (SetProperty(ref _isPhotoEditMode, value))
         {
            if (_isPhotoEditMode)
            {
               AttatchedFileSectionVM.IsFileShowEnabled = false;
               AttatchedFileSectionVM.IsFileAddEnabled = true;
               AttatchedFileSectionVM.IsFileDeleteEnabled = true;
               AttatchedFileSectionVM.IsFileCheckEnabled = true;
               AttatchedFileSectionVM.IsFileCheckAllEnabled = true;
               AttatchedFileSectionVM.IsReadOnly = false;
            }
            else
            {
               AttatchedFileSectionVM.IsFileShowEnabled = false;
               AttatchedFileSectionVM.IsFileAddEnabled = false;
               AttatchedFileSectionVM.IsFileDeleteEnabled = false;
               AttatchedFileSectionVM.IsFileCheckEnabled = false;
               AttatchedFileSectionVM.IsFileCheckAllEnabled = false;
               AttatchedFileSectionVM.IsReadOnly = true;
            }
         }
      }
   }

   public bool IsPhotoEditVisible
   {
      get => _isPhotoEditVisible;
      set
      {
         SetProperty(ref _isPhotoEditVisible, value);
      }
   }

   public bool IsPhotoSampleVisible
   {
      get => _isPhotoSampleVisible;
      set
      {
         SetProperty(ref _isPhotoSampleVisible, value);
      }
   }

   public bool IsPhotoSaveVisible
   {
      get => _isPhotoSaveVisible;
      set
      {
         SetProperty(ref _isPhotoSaveVisible, value);
      }
   }

   public string FileGroupKey
   {
      get => _fileGroupKey;
      set
      {
         SetProperty(ref _fileGroupKey, value);
      }
   }
   public bool IsFileSectionVisible
   {
      get => _isFileSectionVisible;
      set
      {
         SetProperty(ref _isFileSectionVisible, value);
      }
   }

   public List<DataColumnType> ListRowTypeList
   {
      get => _listRowTypeList;
      set => SetProperty(ref _listRowTypeList, value);
   }
   /// <summary>
   /// Keeps ListRowTypeVisibleListCount in step so the view can bind a plain number. A null or
   /// empty sequence gives 0; otherwise the sequence is enumerated once with Count(), so three
   /// changed columns give 3.
   /// </summary>
   public IEnumerable<DataColumnType> ListRowTypeVisibleList
   {
      get => _listRowTypeVisibleList;
      set
      {
         if (SetProperty(ref _listRowTypeVisibleList, value))
         {
            if (_listRowTypeVisibleList.IsNullOrEmpty())
            {
               ListRowTypeVisibleListCount = 0;
            }
            else
            {
               ListRowTypeVisibleListCount = _listRowTypeVisibleList.Count();
            }
         }
      }
   }

   public int ListRowTypeVisibleListCount
   {
      get => _listRowTypeVisibleListCount;
      set => SetProperty(ref _listRowTypeVisibleListCount, value);
   }

   public bool ShowChangedDataOnly
   {
      get => _showChangedDataOnly;
      set
      {
         SetProperty(ref _showChangedDataOnly, value);
      }
   }

   public string CustomerNumberTitle
   {
      get => _customerNumberTitle;
      set => SetProperty(ref _customerNumberTitle, value);
   }
   public string SuyonggaManagementNumberTitle
   {
      get => _suyonggaManagementNumberTitle;
      set => SetProperty(ref _suyonggaManagementNumberTitle, value);
   }
   public string SuyonggaThingNumberTitle
   {
      get => _suyonggaThingNumberTitle;
      set => SetProperty(ref _suyonggaThingNumberTitle, value);
   }
   public string SiGunGuTitle
   {
      get => _siGunGuTitle;
      set => SetProperty(ref _siGunGuTitle, value);
   }
   public string MeterManTitle
   {
      get => _meterManTitle;
      set => SetProperty(ref _meterManTitle, value);
   }
   public string MeterUnitNumberTitle
   {
      get => _meterUnitNumberTitle;
      set => SetProperty(ref _meterUnitNumberTitle, value);
   }
   public string MeterCategoryTitle
   {
      get => _meterCategoryTitle;
      set => SetProperty(ref _meterCategoryTitle, value);
   }
   public string CaliberTypeTitle
   {
      get => _caliberTypeTitle;
      set => SetProperty(ref _caliberTypeTitle, value);
   }
   public string BusinessSectorTitle
   {
      get => _businessSectorTitle;
      set => SetProperty(ref _businessSectorTitle, value);
   }
   public string FaucetStatusTitle
   {
      get => _faucetStatusTitle;
      set => SetProperty(ref _faucetStatusTitle, value);
   }
   public string FaucetNumberTitle
   {
      get => _faucetNumberTitle;
      set => SetProperty(ref _faucetNumberTitle, value);
   }
   public string MeterUnitTypeTitle
   {
      get => _meterUnitTypeTitle;
      set => SetProperty(ref _meterUnitTypeTitle, value);
   }
   public string MemoTitle
   {
      get => _memoTitle;
      set => SetProperty(ref _memoTitle, value);
   }
   /// <summary>
   /// Each command is created on first read and cached through ??=, so bindings always receive the
   /// same instance. Every can-execute predicate below returns true, so the checks that decide
   /// whether an action proceeds sit inside the handlers.
   /// </summary>
   public ICommand SuyonggaChangeHistoryCommand => _syonggaChangeHistoryCommand ??= new RelayCommand<object>(OnSuyonggaChangeHistory, CanSuyonggaChangeHistory);
   public ICommand ModifyReRegisterInfoCommand => _modifyReRegisterInfoCommand ??= new RelayCommand<object>(OnModifyReRegisterInfo, CanModifyReRegisterInfo);
   public ICommand ApproveReRegisterCommand => _approveReRegisterCommand ??= new RelayCommand<object>(OnApproveReRegister, CanApproveReRegister);
   public ICommand PhotoEditCommand => _photoEditCommand ??= new RelayCommand<object>(OnPhotoEdit, CanPhotoEdit);
   public ICommand PhotoSaveCommand => _photoSaveCommand ??= new RelayCommand<object>(OnPhotoSave, CanPhotoSave);
   public ICommand PhotoSampleCommand => _photoSampleCommand ??= new RelayCommand<object>(OnPhotoSample, CanPhotoSample);
   /// <summary>
   /// The only asynchronous command. InitAttatchedFileSectionVM assigns it as the file section's
   /// FileShowCommand, so opening a photo from the section runs OnPhotoShow.
   /// </summary>
   public IAsyncRelayCommand<object> PhotoShowCommand => _photoShowCommand ??= new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow);
   public ICommand CommTestRawDataAnalysisCommand => _commTestRawDataAnalysisCommand ??= new RelayCommand<object>(OnCommTestRawDataAnalysis, CanCommTestRawDataAnalysis);

   #region 다이얼로그 관련
   public override bool CanManualView(object obj)
   {
      return base.CanManualView(obj);
   }

   /// <summary>
   /// After the base handling runs, opens the web manual menu with ManualLinkUrl as its parameter.
   /// </summary>
   public override void OnManualView(object obj)
   {
      base.OnManualView(obj);

      Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
   }

   #endregion
   #region SyonggaChangeHistoryCommand
   private bool CanSuyonggaChangeHistory(object obj)
   {
      return true;
   }

   /// <summary>
   /// Opens the customer change-history menu for the loaded customer. Because the method is async
   /// void, it cannot report failure to its caller, so every exception is caught and logged here.
   /// </summary>
   private async void OnSuyonggaChangeHistory(object obj)
   {
      try
      {
         if (!CanSuyonggaChangeHistory(obj))
         {
            return;
         }

         LogUtil.AddLog("수용가정보 - 변동이력 링크");

         // Comparing with true turns a null detail, a null item or a null flag into false, so any
         // missing link in the chain counts as "no history".
         var isChanged = DetailViewReRegistSiteInfo?.ReRegistSiteInfoItem?.IsChanged == true;

         if (!isChanged)
         {
            Overlay.ToastAsync("변동이력이 없습니다!");
            return;
         }

         // This check runs after the change flag, so a record without changes gets the no-history
         // toast even when customer data is also absent.
         if (SuyonggaTotalInfo?.SuyonggaInfo == null)
         {
            Overlay.ToastAsync("대상 수용가 정보가 없습니다!");
            return;
         }

         // The history menu receives the whole SuyonggaTotalInfo, not just the customer key.
         var param = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(null)
         {
            SuyonggaTotalInfo = SuyonggaTotalInfo
         };

         await Overlay.RequestMenu(MenuType.수용가_변동이력, null, false, null, MenuType.NONE, param);

      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
   }

   #endregion SyonggaChangeHistoryCommand
   #region ModifyReRegisterInfoCommand
   private bool CanModifyReRegisterInfo(object obj)
   {
      return true;
   }

   /// <summary>
   /// Reopens the re-registration menu in MODIFY mode for the shown record. It passes the record's
   /// keys and approval status so that menu can load the same record.
   /// </summary>
   private async void OnModifyReRegisterInfo(object obj)
   {
      try
      {
         if (!CanModifyReRegisterInfo(obj))
         {
            return;
         }

         LogUtil.AddLog("재등록 정보수정");

         var reRegistSiteInfoItem = DetailViewReRegistSiteInfo?.ReRegistSiteInfoItem;
         if (reRegistSiteInfoItem == null)
         {
            Overlay.ToastAsync("재등록 정보가 없습니다!");
            return;
         }

         var suyonggaMainKey = reRegistSiteInfoItem.SuyPkMain;
         var reRegistKey = reRegistSiteInfoItem.ReRegistKey;
         var grantStatus = reRegistSiteInfoItem.ApprovalStatus;

         // Only the customer main key is validated here. ReRegistKey and the approval status are
         // passed on as they are, even when empty.
         if (string.IsNullOrWhiteSpace(suyonggaMainKey))
         {
            Overlay.ToastAsync("수용가 키가 유효하지 않습니다! " + suyonggaMainKey);
            return;
         }
         var editMode = EditModeType.MODIFY;
         var param = new ReRegistSiteInfoQueryParameterDtoViewModel(null)
         {
            EditMode = editMode,
            SuyPkMain = suyonggaMainKey,
            ReRegistKey = reRegistKey,
            GrantStatus = grantStatus,
            IsForRegist = true,
         };

         await Overlay.RequestMenu(MenuType.현장정보_재등록, null, false, null, MenuType.NONE, param);
      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
   }

   #endregion ModifyReRegisterInfoCommand
   #region ApproveReRegisterCommand
   public bool CanApproveReRegister(object obj)
   {
      return true;
   }

   /// <summary>
   /// Approves several re-registrations at once. The command parameter must be an
   /// IEnumerable&lt;string&gt; of re-registration keys; any other type, including null, ends with
   /// the no-selection toast.
   /// </summary>
   public async void OnApproveReRegister(object obj)
   {
      try
      {
         if (!CanApproveReRegister(obj))
            return;

         LogUtil.AddLog($"승인: obj={obj}");

         if (obj is IEnumerable<string> reRegistKeyList)
         {
            // An empty list stops with the no-selection toast. A list whose keys are all null
            // stops with the missing-key toast in the next branch.
            if (reRegistKeyList.IsNullOrEmpty())
            {
               Overlay.ToastAsync(Res.common_NoSelectedItems);
               return;
            }
            else if (reRegistKeyList.IsNullOrEmpty() || reRegistKeyList.All(i => i == null))
            {
               Overlay.ToastAsync("재등록 키 정보가 없습니다!!");
               return;
            }
            else if (reRegistKeyList.Any(i => i == null))
            {
               Overlay.ToastAsync("재등록 키 정보가 없는 항목이  있습니다!", NotiLevel.IMPORTANT);
            }

            var successItems = reRegistKeyList.Count();


            var msg = $"승인을 진행하시겠습니까?";

            // Nothing is sent unless the user answers YES in the confirmation dialog; any other
            // answer ends without a message.
            var dlgRet = DialogManager.ConfirmSave(Overlay, msg);
            if (dlgRet == DialogReturnType.YES)
            {
               // Captured by the progress lambda and read only after RunActionInProgressAsync
               // completes, so the alert for a failed query is shown outside the progress run.
               string? errorLog = null;
               await RunActionInProgressAsync(async progress =>
               {
                  LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                  progress?.Report(Res.common_Begin ?? "");

                  // Ok uses the same grant query with a single-key list, so both approval paths
                  // share the result handling below.
                  var queryResult = await MainVM.DataQueryMeterUnitReRegisterGrant(reRegistKeyList, SetType.UPDATE, true, true);

                  var runResult = queryResult.QueryResult;
                  if (runResult.IsSuccess)
                  {

                     var successList = queryResult.ResultData.SuccessList;
                     var failList = queryResult.ResultData.FailList;
                     LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                     // A successful call may still reject some keys. For example, five keys with
                     // one rejected produce an alert reading 성공: 4 / 실패: 1, while zero failures
                     // show the plain success message.
                     if (failList.Any())
                        DialogManager.Alert(Overlay, $"승인 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                     else
                        DialogManager.DisplayMessage(Overlay, "승인 성공");

                     // Asks the history list menu to reload so that the new approval state appears
                     // there. Distinct on a one-element list leaves it unchanged.
                     var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.현장정보_재등록_이력 }.Distinct().ToList(), MenuType.현장정보_재등록_이력);
                     this.MessagingService.SendMessage(msg);
                  }
                  else
                  {
                     // On failure, the error text is built from the query's ErrorLog together with
                     // ResultCode, ResultErrorCodeDisplay and Reason. That text becomes the alert
                     // shown after the progress run.
                     errorLog = queryResult.ErrorLog;
                     if (string.IsNullOrWhiteSpace(errorLog))
                     {
                        errorLog += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

                     }
                     else
                     {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                     }
                  }

                  progress?.Report((Res.common_End) ?? "");
               }, "승인");

               // A non-blank errorLog can only come from the failure branch above, since the
               // success branch never assigns it.
               if (!string.IsNullOrWhiteSpace(errorLog))
               {
                  LogUtil.AddLog(errorLog, LogType.ERROR);
                  DialogManager.Alert(Overlay, errorLog);
                  return;
               }
            }

         }
         else
         {
            Overlay.ToastAsync(Res.common_NoSelectedItems);
         }
      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
   }

   #endregion ApproveReRegisterCommand
   #region PhotoEditCommand
   public bool CanPhotoEdit(object obj)
   {
      return true;
   }

   /// <summary>
   /// Switches the photo section into editing mode, clearing LogStr first. IsBusy is reset in
   /// finally whether or not the switch throws, for instance when no photo section exists yet.
   /// </summary>
   public async void OnPhotoEdit(object obj)
   {
      try
      {
         if (!CanPhotoEdit(obj))
         {
            return;
         }

         LogUtil.AddLog($"사진 수정:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
         LogStr = null;

         IsPhotoEditMode = true;
      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
      finally
      {
         IsBusy = false;
      }
   }
   #endregion PhotoEditCommand
   #region PhotoSaveCommand
   public bool CanPhotoSave(object obj)
   {
      return true;
   }

   public async void OnPhotoSave(object obj)
   {
      try
      {
         if (!CanPhotoSave(obj))
         {
            return;
         }

         LogUtil.AddLog($"사진 저장:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
      finally
      {
         IsBusy = false;
      }
   }
   #endregion
   #region PhotoSampleCommand
   public bool CanPhotoSample(object obj)
   {
      return true;
   }

   /// <summary>
   /// Opens the photo example menu with WorkMngTypeResult as its parameter; the request goes
   /// through MainVM rather than Overlay.
   /// </summary>
   public async void OnPhotoSample(object obj)
   {
      try
      {
         if (!CanPhotoSample(obj))
         {
            return;
         }

         LogUtil.AddLog($"사진 예시:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
         MainVM.RequestMenu(MenuType.유지관리_작업사진촬영예시, null, false, null, MenuType.NONE, WorkMngTypeResult);
      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
   }
   #endregion PhotoSampleCommand
   #region PhotoShowCommand
   public bool CanPhotoShow(object obj)
   {
      return true;
   }

   /// <summary>
   /// Opens the image viewer on a separate copy of the photo section, with download enabled and
   /// checking disabled, so the viewer's settings are applied to the copy and not to the dialog's
   /// own section.
   /// </summary>
   public async Task OnPhotoShow(object obj)
   {
      try
      {
         if (!CanPhotoShow(obj))
         {
            return;
         }

         // A photo may not be selected; the viewer then opens with no preselection.
         var selectedItem = AttatchedFileSectionVM.SelectedFileItem;
         _ = selectedItem?.FileKey;
         var suyonggaMainKey = selectedItem?.CustomKey;

         // Because it is built with the default arguments, the copy has the same slot layout as a
         // section built the same way in QueryAsync or in the DetailViewReRegistSiteInfo setter.
         var fileFileItems = InitAttatchedFileSectionVM();
         fileFileItems.IsFileDownloadEnabled = true;
         fileFileItems.IsFileCheckEnabled = false;
         fileFileItems.IsFileCheckAllEnabled = false;
         // Walks the dialog's slots by index and calls ReplaceFileItem with each current item and
         // the copy's slot at the same index. The copy must therefore have at least as many slots
         // as the original, or ElementAt throws.
         for (int i = 0; i < AttatchedFileSectionVM.FileRawDataList.Count(); i++)
         {
            var item = fileFileItems.FileRawDataList.ElementAt(i);
            var currentItem = AttatchedFileSectionVM.FileRawDataList.ElementAt(i);

            fileFileItems.ReplaceFileItem(currentItem, item);
         }

         // The viewer needs the copy's item, not the dialog's, so the selection is looked up again
         // by FileKey. A key with no match yields null, and a missing selection stays null.
         selectedItem = selectedItem == null ? null : fileFileItems.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);


         await Overlay.RequestMenu(MenuType.IMAGE_VIEW, fileFileItems, false, null, MenuType.NONE, selectedItem);
      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
   }
   #endregion PhotoShowCommand

   /// <summary>
   /// Fetches maintenance images for a key, preferring full images over thumbnails. It returns null
   /// for a blank key or a failed query, an empty sequence when the query succeeds without any
   /// image, and otherwise the chosen list.
   /// </summary>
   public async Task<IEnumerable<FileInfoViewModel>> QuerySuyonggaMaintenanceImage(string searchKey, SuyonggaMaintenanceImgSearchType searchType = SuyonggaMaintenanceImgSearchType.MAINTENANCE_KEY)
   {
      string? errorLog = null;
      if (string.IsNullOrWhiteSpace(searchKey))
      {
         errorLog = $"searchKey is NULL";
         return null;
      }
      // Starts empty so that a successful query with no images returns an empty sequence instead
      // of null.
      IEnumerable<FileInfoViewModel> imageFileList = Enumerable.Empty<FileInfoViewModel>();

      await RunActionInProgressAsync(async progress =>
      {
         LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

         progress?.Report(Res.common_Begin ?? "");


         var queryResult = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(searchType, searchKey);

         var runResult = queryResult.QueryResult;
         if (runResult.IsSuccess)
         {
            var result = queryResult.ResultData;
            if (result != null)
            {
               var suyonggaMaintenance = result.HistoryBySuyonggaMaintenance;

               var thumImageFileItems = result.HistoryBySuyonggaMaintenanceThumbnailList;
               var fileImageFileItems = result.HistoryBySuyonggaMaintenanceImageList;
               // These counts are used only in the log; a null list counts as 0.
               var thumCount = thumImageFileItems == null ? 0 : thumImageFileItems.Count();
               var fileCount = fileImageFileItems == null ? 0 : fileImageFileItems.Count();
               LogUtil.AddLog($"thumbCount={thumCount} / fileCount={fileCount}");

               // Full images win whenever there is at least one, and thumbnails are used only when
               // there are none. For example, 0 images and 4 thumbnails return the 4 thumbnails.
               if (!fileImageFileItems.IsNullOrEmpty())
               {

                  imageFileList = fileImageFileItems;
               }
               else if (!thumImageFileItems.IsNullOrEmpty())
               {

                  imageFileList = thumImageFileItems;
               }
            }
            else
            {
               // A success with no result data is still treated as an error, so the method returns
               // null.
               errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
            }
         }
         else
         {
            // The error text combines the query's ErrorLog with the result code, display code and
            // reason. It is only logged, never shown, before null is returned.
            errorLog = queryResult.ErrorLog;
            if (string.IsNullOrWhiteSpace(errorLog))
            {
               errorLog += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

            }
            else
            {
               errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
            }
         }

         progress?.Report((Res.common_End) ?? "");

      }, Res.common_OnQuery);

      if (!string.IsNullOrWhiteSpace(errorLog))
      {
         LogUtil.AddLog(errorLog, LogType.ERROR);
         return null;
      }

      return imageFileList;
   }

   #region CommTestRawDataAnalysisCommand
   public bool CanCommTestRawDataAnalysis(object obj)
   {
      return true;
   }

   public async void OnCommTestRawDataAnalysis(object obj)
   {
      try
      {
         if (!CanCommTestRawDataAnalysis(obj))
         {
            return;
         }

         LogUtil.AddLog($"통신 원본 분석 :  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
      finally
      {
         IsBusy = false;
      }
   }
   #endregion CommTestRawDataAnalysisCommand
   /// <summary>
   /// Approves the record shown in the dialog, which needs a loaded item with a non-blank
   /// ReRegistKey. An already approved record gets only a toast and is sent for approval again.
   /// </summary>
   public override async void Ok(object obj)
   {
      var reRegistSiteInfoItem = DetailViewReRegistSiteInfo?.ReRegistSiteInfoItem;
      if (reRegistSiteInfoItem == null)
      {
         Overlay.ToastAsync("재등록 정보가 없습니다!");
         return;
      }
      else if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.ReRegistKey))
      {
         Overlay.ToastAsync("재등록 키가 없습니다!");
         return;
      }
      else if (GrantStatus == ApprovalStatus.승인)
      {
         Overlay.ToastAsync("기 승인된 항목입니다! 쟁승인 요청을 진행합니다.");
      }

      // The single key is wrapped in an array so that it goes through the same list-based grant
      // query as ApproveReRegisterCommand.
      var reRegistKeyList = new[]{
         reRegistSiteInfoItem.ReRegistKey
      };

      var msg = $"승인을 진행하시겠습니까?";

      var dlgRet = DialogManager.ConfirmSave(Overlay, msg);
      if (dlgRet == DialogReturnType.YES)
      {
         string? errorLog = null;
         await RunActionInProgressAsync(async progress =>
         {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            progress?.Report(Res.common_Begin ?? "");


            var queryResult = await MainVM.DataQueryMeterUnitReRegisterGrant(reRegistKeyList, SetType.UPDATE, true, true);

            var runResult = queryResult.QueryResult;
            if (runResult.IsSuccess)
            {
               var successList = queryResult.ResultData.SuccessList;
               var failList = queryResult.ResultData.FailList;
               LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

               if (failList.Any())
                  DialogManager.Alert(Overlay, $"승인 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
               else
                  DialogManager.DisplayMessage(Overlay, "승인 성공");

               // Unlike the list approval, this message passes 현장정보_재등록_상세보기 as its second
               // argument; its target list still names only the history menu.
               var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.현장정보_재등록_이력 }.Distinct().ToList(), MenuType.현장정보_재등록_상세보기);
               this.MessagingService.SendMessage(msg);
            }
            else
            {
               errorLog = queryResult.ErrorLog;
               if (string.IsNullOrWhiteSpace(errorLog))
               {
                  errorLog += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

               }
               else
               {
                  errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
               }
            }

            progress?.Report((Res.common_End) ?? "");


         }, "승인");

         if (!string.IsNullOrWhiteSpace(errorLog))
         {
            LogUtil.AddLog(errorLog, LogType.ERROR);
            DialogManager.Alert(Overlay, errorLog);
            return;
         }
         // Reached only after a YES answer and a query with no error text. A declined confirmation
         // or a failed grant returns before base.Ok runs.
         base.Ok(obj);
      }
   }

   public override void Cancel(object obj)
   {
      base.Cancel(obj);
   }

   #region 초기화 & 로딩 & 리로딩
   /// <summary>
   /// 데이터 바인딩만 수행...(기타 무어시기를 수행하지 말지어다)
   /// </summary>
   public override void InitiaizeVM([CallerMemberName] string? caller = "")
   {
      base.InitiaizeVM(caller);
   }


   /// <summary>
   /// 실제 데이터와 결합하여 내용을 채운다.
   /// (내용을 채우기 위한 목적)
   /// </summary>
   /// <param name="loadParam"></param>
   /// <returns></returns>
   public async override Task LoadAsync(object? loadParam = null, [CallerMemberName] string? caller = "")
   {
      // Any exception during loading is logged and clears IsBusy; the finally block resets LogStr
      // and IsBusy whatever happens.
      try
      {
         await base.LoadAsync(loadParam, caller);

         var swTotal = DateTime.Now;
         IsBusy = true;
         CancellationTokenSource? cts = new();


         // Only this parameter type can be loaded. Its TargetSuyonggaInfo, when present, replaces
         // SuyonggaTotalInfo before the query, while any other parameter records a type-mismatch
         // message in LogStr.
         if (loadParam is ReRegistSiteInfoQueryParameterDtoViewModel queryParameter)
         {
            if (queryParameter.TargetSuyonggaInfo != null)
            {
               SuyonggaTotalInfo = queryParameter.TargetSuyonggaInfo;
            }

            _ = IsDebugMode;
            await QueryAsync(queryParameter);
         }
         else
         {
            LogStr = $"loadParam type mismatch: {loadParam}";
         }

         // 승인 상태에 따른 UI 제어
         UpdateGrantStatusAndEditMode(GrantStatus, EditMode);

         // LogStr here can only hold the mismatch message set above, because QueryAsync clears
         // LogStr in its own finally before returning.
         if (!string.IsNullOrWhiteSpace(LogStr))
         {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
         }

      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
         IsBusy = false;

      }
      finally
      {
         // LogStr is emptied and then set to null, so it ends up null after every load.
         LogStr = "";
         IsBusy = false;
         LogStr = null;
      }
   }

   /// <summary>
   /// Ignores its loadParam argument and passes the stored LoadParam to the base reload.
   /// </summary>
   public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string? caller = "")
   {
      await base.ReLoadAsync(LoadParam, caller);
   }
   #endregion 초기화 & 로딩 & 리로딩

   #region 메시징
   /// <summary>
   /// MessagingService is set to the MessagingManager instance before registering, so this handler
   /// and the approval paths receive and send messages through the same service.
   /// </summary>
   public override void InitMessaging([CallerMemberName] string? caller = "")
   {
      base.InitMessaging(caller);

      MessagingService = MessagingManager.Instance;

      MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
      {
         LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

         if (message != null)
         {
            // Only messages whose target list includes this detail menu trigger a re-query. The
            // re-query uses the stored LoadParam, so it reloads the same record.
            if (message.TargetList.Contains(MenuType.현장정보_재등록_상세보기))
            {
               // 재로딩
               await QueryAsync(LoadParam);
            }
         }
      });
   }
   #endregion 메시징

   protected override void OnCloseRequested()
   {
      base.OnCloseRequested();
   }

   public override void Destroyed()
   {
      // Disposes this view model's own resources, including the photo section, before the base
      // teardown runs.
      this.Dispose();

      base.Destroyed();
   }

   protected override void Dispose(bool disposing)
   {
      // The disposedValue guard makes repeat calls skip the section disposal. The section is
      // disposed once and set to null, and the base Dispose runs on every call.
      if (!disposedValue)
      {
         if (disposing)
         {
            if (AttatchedFileSectionVM != null)
            {
               AttatchedFileSectionVM.Dispose();
               AttatchedFileSectionVM = null;
            }
         }
      }

      base.Dispose(disposing);
   }
   /// <summary>
   /// 데이타 쿼리 수행
   /// </summary>
   /// <param name="loadParam"></param>
   /// <returns></returns>
   public async Task QueryAsync(object? loadParam)
   {
      // Any exception during the query is logged and clears IsBusy. The finally block always
      // empties LogStr, which LoadAsync relies on when it checks LogStr afterwards.
      try
      {
         // The same type check as in LoadAsync, because the reload message handler also calls this
         // method with LoadParam without checking its type.
         if (loadParam is ReRegistSiteInfoQueryParameterDtoViewModel queryParam)
         {
            string? errorLog = null;
            // Everything from the fetch to the rights update runs inside one progress run labelled
            // with the common query text.
            await RunActionInProgressAsync(async progress =>
            {
               LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

               progress?.Report(Res.common_Begin ?? "");

               // 계량기 유지관리 정보 
               WorkMngType = MngType.계량기관리_유지관리;
               var queryResult = await MainVM.DataQuerySiteInfoReRegistDetail(queryParam);

               var runResult = queryResult.QueryResult;
               if (runResult.IsSuccess)
               {
                  // Assigning this property may rebuild AttatchedFileSectionVM through its setter,
                  // so the copy loop further down writes into a fresh section whenever images came
                  // back.
                  DetailViewReRegistSiteInfo = queryResult.ResultData;

                  if (DetailViewReRegistSiteInfo != null)
                  {
                     var reRegistSiteInfoItem = DetailViewReRegistSiteInfo.ReRegistSiteInfoItem;
                     if (reRegistSiteInfoItem != null)
                     {
                        // Private details stay masked unless the app config allows showing them on
                        // PC; a missing config counts as not allowed.
                        var isPrivateMasked = !(MainVM.AppConfig?.IsPcShowPrivateInfo ?? false);
                        reRegistSiteInfoItem.IsPrivateInfoMasked = isPrivateMasked;

                        // Taken from the loaded record, so the later UpdateGrantStatusAndEditMode
                        // call acts on the stored status.
                        GrantStatus = reRegistSiteInfoItem.ApprovalStatus;
                        // Runs before the IsChangedBy flags below are read.
                        reRegistSiteInfoItem.IsDataChangedFrom();

                        var listRowTypeVisibleList = new List<DataColumnType>();

                        DataColumnType targetDataColumnType = DataColumnType.NONE;

                        // The column selection runs on a worker thread and writes only the local
                        // list. The bound property is assigned after the await, outside the
                        // worker.
                        await Task.Run(() =>
                        {
                           // A change across the whole record shows every configured column.
                           // Otherwise each changed field adds its own columns, and only columns
                           // present in ListRowTypeList are added.
                           if (reRegistSiteInfoItem.IsChangedByTotalInfo)
                           {
                              listRowTypeVisibleList.AddRange(this.ListRowTypeList);
                           }
                           else
                           {
                              // Some flags map to two columns: IsChangedBySuyonggaNumber adds
                              // 수용가번호 and 관리번호, IsChangedByMeterSerialNumber adds 계량기번호 and 고유번호,
                              // and IsChangedByMeterType adds 형식 and 종류. For example, if
                              // ListRowTypeList holds 수용가번호 and 구경 but not 관리번호, changes flagged
                              // by IsChangedBySuyonggaNumber and IsChangedByCaliber give [수용가번호,
                              // 구경].
                              if (reRegistSiteInfoItem.IsChangedByCustomerNumber)
                              {
                                 targetDataColumnType = DataColumnType.고객번호;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedBySuyonggaNumber)
                              {
                                 targetDataColumnType = DataColumnType.수용가번호;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                                 targetDataColumnType = DataColumnType.관리번호;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedBySuyName)
                              {
                                 targetDataColumnType = DataColumnType.수용가명;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedBySuyAddr2)
                              {
                                 targetDataColumnType = DataColumnType.주소_지번;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedBySuyAddr1)
                              {
                                 targetDataColumnType = DataColumnType.주소_도로명;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedBySuyTelNo)
                              {
                                 targetDataColumnType = DataColumnType.전화_집;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedBySuyPhoneNo)
                              {
                                 targetDataColumnType = DataColumnType.전화_휴대폰;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedByMeterManId)
                              {
                                 targetDataColumnType = DataColumnType.검침원;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedByBuildUse)
                              {
                                 targetDataColumnType = DataColumnType.건물용도;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByMeterSerialNumber)
                              {
                                 targetDataColumnType = DataColumnType.계량기번호;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                                 targetDataColumnType = DataColumnType.고유번호;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByMeterType)
                              {
                                 targetDataColumnType = DataColumnType.형식;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                                 targetDataColumnType = DataColumnType.종류;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                              if (reRegistSiteInfoItem.IsChangedByCaliber)
                              {
                                 targetDataColumnType = DataColumnType.구경;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByBusinessSectorCode)
                              {
                                 targetDataColumnType = DataColumnType.업종;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }


                              if (reRegistSiteInfoItem.IsChangedByMeterExpireDate)
                              {
                                 targetDataColumnType = DataColumnType.유효년월;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByDefectExpireDate)
                              {
                                 targetDataColumnType = DataColumnType.하자만료일시_계량기;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByBuildCompanyName)
                              {
                                 targetDataColumnType = DataColumnType.계량기업체_구축사;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByModelId)
                              {
                                 targetDataColumnType = DataColumnType.제조사;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }

                              if (reRegistSiteInfoItem.IsChangedByInstallMeterValue)
                              {
                                 targetDataColumnType = DataColumnType.현장지침;
                                 if (this.ListRowTypeList.Contains(targetDataColumnType))
                                 {
                                    listRowTypeVisibleList.Add(targetDataColumnType);
                                 }
                              }
                           }
                        });
                        // Distinct keeps the first occurrence of each column in insertion order,
                        // so repeated columns collapse while the order stays the same.
                        var newList = listRowTypeVisibleList.Distinct().ToList();
                        ListRowTypeVisibleList = newList;
                     }

                     var imgList = DetailViewReRegistSiteInfo.ImgList;
                     var fileCount = imgList?.Count() ?? 0;
                     LogUtil.AddLog($"fileCount={fileCount}");
                     if (imgList.IsNullOrEmpty())
                     {
                        LogUtil.AddLog($"처리: 원본파일 없음");
                     }
                     else
                     {
                        // Copies at most as many images as there are slots. For example, 5 slots
                        // and 3 images fill slots 0 to 2 and leave slots 3 and 4 as they were,
                        // while a 7th image is dropped. With no section the count is 0 and nothing
                        // is copied.
                        var smallCount = Math.Min(AttatchedFileSectionVM?.FileRawDataList?.Count() ?? 0, fileCount);
                        for (int i = 0; i < smallCount; i++)
                        {
                           var item = AttatchedFileSectionVM.FileRawDataList.ElementAt(i);
                           var currentItem = imgList.ElementAt(i);


                           AttatchedFileSectionVM.ReplaceFileItem(currentItem, item);
                        }
                     }
                     // Reads the first slot unconditionally, so this needs AttatchedFileSectionVM.
                     // The DetailViewReRegistSiteInfo setter only builds it when ImgList is
                     // non-empty, so an empty section is built here when none exists yet.
                     AttatchedFileSectionVM ??= InitAttatchedFileSectionVM();
                     // The first slot's CustomKey becomes the group key for the whole section, and
                     // a blank key hides the file section.
                     FileGroupKey = AttatchedFileSectionVM.FileRawDataList.First().CustomKey;

                     // The section is forced read-only after each load.
                     AttatchedFileSectionVM.IsReadOnly = true;
                     if(string.IsNullOrWhiteSpace(FileGroupKey))
                     {
                        IsFileSectionVisible = false;
                     }

                     // FileItemCount picks the caption pair by slot count: 5 uses the AsNew
                     // captions, 6 the plain meter captions and 4 the AsHold captions, while any
                     // other count gives blank, unmarked captions. For example, in a 5-slot
                     // section, slot 2 gets the third AsNew caption and flag.
                     var maxFileIndex = AttatchedFileSectionVM.FileItemCount;
                     for (int i = 0; i < AttatchedFileSectionVM.FileRawDataList.Count(); i++)
                     {
                        var item = AttatchedFileSectionVM.FileRawDataList.ElementAt(i);

                        string? placeHolder = null;
                        var isMarked = false;
                        // Items flagged IsDummy keep the caption and mark they already have.
                        if (!item.IsDummy)
                        {
                           if (maxFileIndex == 5)
                           {
                              placeHolder = placeHoldersByMeterUnitAsNew.ElementAt(i);
                              isMarked = placeHoldersMarkedByMeterUnitAsNew.ElementAt(i);
                           }
                           else if (maxFileIndex == 6)
                           {
                              placeHolder = placeHoldersByMeterUnit.ElementAt(i);
                              isMarked = placeHoldersMarkedByMeterUnit.ElementAt(i);
                           }
                           else if (maxFileIndex == 4)
                           {
                              placeHolder = placeHoldersByMeterUnitAsHold.ElementAt(i);
                              isMarked = placeHoldersMarkedByMeterUnitAsHold.ElementAt(i);
                           }
                           else
                           {

                           }
                           item.DisplayName = placeHolder ?? "";
                           item.IsDisplayNameMarked = isMarked;
                        }

                     }

                     // 승인 상태에 따른 UI 제어
                     UpdateGrantStatusAndEditMode(GrantStatus, EditMode);
                  }
               }
               else
               {
                  // errorLog starts as null, so the text begins with a line break followed by the
                  // result code, display code and reason. It is logged at once, and the alert is
                  // handed to BeginInvoke instead of being shown inside the progress run.
                  errorLog += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                  LogUtil.AddLog(errorLog, LogType.ERROR);

                  BeginInvoke(() =>
                  {
                     DialogManager.Alert(Overlay, errorLog);
                  });
               }


               progress?.Report((Res.common_End) ?? "");
            }, Res.common_OnQuery);

         }
         else
         {
            // A parameter of any other type is appended to any earlier LogStr with a separator
            // line, and the alert below then shows it.
            var msg = $"loadParam type mismatch: {loadParam}";

            if (string.IsNullOrWhiteSpace(LogStr))
            {
               LogStr = $"{msg}";
            }
            else
            {
               LogStr += $"\r\n---------------\r\n{msg}";
            }
         }

         // The matching branch never writes LogStr, so this alert normally reports the mismatch
         // message or text that earlier code left in LogStr.
         if (!string.IsNullOrWhiteSpace(LogStr))
         {
            IsBusy = false;
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
         }
      }
      catch (Exception ex)
      {
         LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
         IsBusy = false;

      }
      finally
      {
         // LogStr is reset to an empty string and IsBusy is cleared after every query, including a
         // reload triggered by a message.
         LogStr = "";
         IsBusy = false;
      }
   }
   /// <summary>
   /// Builds the photo section. The slot count and caption lists depend on the kind of work: meter
   /// work uses 5 slots for 계량기관리_신규설치 and 6 otherwise; other work keeps 5 slots and uses hold
   /// captions when the result is not 완료. With the defaults used here it is always new-install
   /// meter work with 5 slots.
   /// </summary>
   private FileItemsViewModel InitAttatchedFileSectionVM(bool isRmUnit = false, MngType mngType = MngType.계량기관리_신규설치, MngRst mngRst = MngRst.완료)
   {
      // One timestamp is captured for all slots, so every item gets the same registration time.
      var regDate = DateTime.Now;
      var title = "계량기 작업사진";
      var emptyItemCount = 5;

      var placeHolders = placeHoldersByRmUnit;
      var maskedPlaceHolders = placeHoldersMarkedByRmUnit;
      if (isRmUnit)
      {
         if (mngRst == MngRst.완료)
         {
            placeHolders = placeHoldersByRmUnit;
            maskedPlaceHolders = placeHoldersMarkedByRmUnit;
         }
         else
         {
            title = "증적사진";
            placeHolders = placeHoldersByRmUnitAsHold;
            maskedPlaceHolders = placeHoldersMarkedByRmUnitAsHold;
         }
      }
      else
      {
         // Meter work defaults to 6 slots; only 계량기관리_신규설치 reduces this to 5.
         emptyItemCount = 6;
         if (mngType == MngType.계량기관리_신규설치)
         {
            emptyItemCount = 5;
            placeHolders = placeHoldersByMeterUnitAsNew;
            maskedPlaceHolders = placeHoldersMarkedByMeterUnitAsNew;
         }
         else if (mngType == MngType.계량기관리_교체설치)
         {
            placeHolders = placeHoldersByMeterUnit;
            maskedPlaceHolders = placeHoldersMarkedByMeterUnit;
         }
         else if (mngType == MngType.계량기관리_작업취소)
         {
            // 작업취소 and every other meter work type except 신규설치 and 교체설치 share the AsHold captions
            // and keep 6 slots.
            placeHolders = placeHoldersByMeterUnitAsHold;
            maskedPlaceHolders = placeHoldersMarkedByMeterUnitAsHold;
         }
         else
         {
            placeHolders = placeHoldersByMeterUnitAsHold;
            maskedPlaceHolders = placeHoldersMarkedByMeterUnitAsHold;
         }
      }

      // A missing MainVM treats IsFileSizeShrinkDisabled as false.
      bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
      // Checking and check-all start enabled, deletion and download disabled, and show enabled;
      // IsPhotoEditMode later flips these. Showing a file runs PhotoShowCommand.
      var result = new FileItemsViewModel(false, true, false, true, emptyItemCount, placeHolders, maskedPlaceHolders, true, null, false, isFileSizeShrinkDisabled, this)
      {
         Title = title,
         IsConstraintGuideEnabled = false,
         IsFileDeleteEnabled = false,
         IsFileDownloadEnabled = false,
         IsFileShowEnabled = true,
         IsFileCheckAllEnabled = true,
         IsFileCheckEnabled = true,
         FileShowCommand = PhotoShowCommand,
      };

      // 업로드 시 추가될 업데이트 정보를 갱신한다.
      foreach (var item in result.FileRawDataList)
      {
         // Stamps every slot with the current user's IDs and the shared timestamp, so UserInfo
         // must not be null here.
         item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, regDate, UserInfo);
      }

      return result;
   }


   #region 내부 구현
   /// <summary>
   /// Sets IsOkButtonVisible and IsModifiable from the approval status, the user's role and the
   /// loaded record. AsHighCouncil users always see the OK button and may modify a record that is
   /// not yet applied, whatever its status. For an approved record nobody else gets either right.
   /// For other statuses the OK button is hidden: a 관리자 may modify an unapplied record, a 운영자 may
   /// modify an unapplied record they saved themselves in VIEW mode only, and any other authority
   /// may not.
   /// </summary>
   private void UpdateGrantStatusAndEditMode(ApprovalStatus grantStatus, EditModeType editMode)
   {
      var reRegistSiteInfoItem = DetailViewReRegistSiteInfo?.ReRegistSiteInfoItem;
      // A missing record disables modification and shows a toast but does not return. The ?.
      // checks below then read IsApplied as null, which never equals false, so no branch can
      // enable modification again.
      if (reRegistSiteInfoItem == null)
      {
         IsModifiable = false;
         Overlay.ToastAsync("재등록 정보가 없습니다!");
      }

      if (grantStatus == ApprovalStatus.승인)
      {
         // AsHighCouncil is tested before any other role, so it takes precedence over
         // AsCompanyRole and the authority type.
         if (UserInfo.AsHighCouncil)
         {
            IsOkButtonVisible = true;
            // This branch only raises IsModifiable and never lowers it, so an applied record keeps
            // whatever value IsModifiable had before.
            if (reRegistSiteInfoItem?.IsApplied == false)
            {
               IsModifiable = true;
            }
         }
         else
         {
            IsOkButtonVisible = false;
            IsModifiable = false;
         }
      }
      else
      {
         if (UserInfo.AsHighCouncil)
         {
            IsOkButtonVisible = true;
            if (reRegistSiteInfoItem?.IsApplied == false)
            {
               IsModifiable = true;
            }
         }
         else if (UserInfo.AsCompanyRole)
         {
            IsOkButtonVisible = false;
            IsModifiable = false;

            // For company-role users the authority type decides, and a 관리자 can modify any record
            // that is not yet applied.
            if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.관리자)
            {
               if (reRegistSiteInfoItem?.IsApplied == false)
               {
                  IsModifiable = true;
               }
            }
            else if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자)
            {

               IsModifiable = false;
               // For example, a 운영자 with UserSeqId 7 who views, in VIEW mode, an unapplied record
               // whose SaveUserInfo.UserSeqId is 7 may modify it. The same record opened in MODIFY
               // mode, or one saved by user 8, may not be modified.
               if (editMode == EditModeType.VIEW && reRegistSiteInfoItem != null)
               {
                  if (reRegistSiteInfoItem.SaveUserInfo?.UserSeqId == UserInfo.UserSeqId
                     && reRegistSiteInfoItem?.IsApplied == false)
                  {
                     IsModifiable = true;
                  }
               }
            }
            else
            {
               IsModifiable = false;
            }
         }
         else
         {
            // Users who are neither high council nor company role follow the same authority rules
            // as company-role users.
            IsOkButtonVisible = false;
            IsModifiable = false;

            if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.관리자)
            {
               if (reRegistSiteInfoItem?.IsApplied == false)
               {
                  IsModifiable = true;
               }
            }
            else if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자)
            {
               IsModifiable = false;
               if (editMode == EditModeType.VIEW && reRegistSiteInfoItem != null)
               {
                  if (reRegistSiteInfoItem.SaveUserInfo?.UserSeqId == UserInfo.UserSeqId
                     && reRegistSiteInfoItem?.IsApplied == false)
                  {
                     IsModifiable = true;
                  }
               }
            }
            else
            {
               IsModifiable = false;
            }
         }
      }

   }
   #endregion
}
