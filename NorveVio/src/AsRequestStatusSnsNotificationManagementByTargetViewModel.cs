/*
 * Backs a dialog that lists notification target companies, lets the user pick one, edit its
 * recipients and send hours, and then save, register or unregister it through ViewModelMain's
 * query methods. The constructor wires the paged list's events. LoadAsync and the query commands
 * fill the list through QueryAsync. ItemSelectionChanged turns the chosen row into
 * SelectedAsRequestStatusSnsNotiHistoryItem and an editable copy, NotiTargetConfigItem, which the
 * recipient and send-hour commands change in place. OnSave validates that copy, asks for
 * confirmation and sends it. Register, unregister and save then publish a reload message, which
 * InitMessaging's handler answers by reloading when the message targets this screen.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TargetListVM = DorleZo.ItemsControlViewModel<NorveVio.AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, NorveVio.AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

namespace NorveVio
{
/// <summary>
/// The state shared by the commands has three parts: the selected list row, the editable copy built
/// from it, and the IsUseYN flag bound to the use toggle. The copy only takes the flag at save
/// time.
/// </summary>
public class AsRequestStatusSnsNotificationManagementByTargetViewModel : DialogViewModel
{        
        /// <summary>
        /// Builds the query parameter and the target list (paged by the target-management query)
        /// with its event handlers, as the metering SNS screens do; Dispose removes the handlers.
        /// </summary>
        public AsRequestStatusSnsNotificationManagementByTargetViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS접수현황SNS알림관리 - 대상관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            // Giving the parameter view model this view model's QueryCommand means a query started
            // from the filter UI runs OnQuery and then QueryAsync with these same parameters.
            QueryParameterVM = new AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand };
            // The list's page requests are served by
            // MainVM.DataQueryAsRequestStatusSnsNotiTargetManagement, and each row is named by its
            // CompanyNameDisplay.
            AsRequestStatusSnsNotiHistoryListVM = new TargetListVM(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.CompanyNameDisplay,
                PageQueryDelegate = MainVM.DataQueryAsRequestStatusSnsNotiTargetManagement,
            };
            // The list is initialized only after its delegates and title flag are assigned in the
            // initializer above.
            AsRequestStatusSnsNotiHistoryListVM.InitiaizeVM();
            // WeakEventManager resolves each event by its string name on the list type, so these
            // names must match real events, or AddHandler throws. Dispose(bool) removes the
            // handlers with exactly the same names and argument types.
            WeakEventManager<TargetListVM, RunResultEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "RunCompleted", RunCompleted);
            WeakEventManager<TargetListVM, EventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<TargetListVM, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<TargetListVM, TargetListVM.ItemSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<TargetListVM, TargetListVM.ItemSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<TargetListVM, TargetListVM.CellSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<TargetListVM, TargetListVM.CellDoubleClickEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, "CellDoubleClick", CellDoubleClick);
        }

        private IEnumerable<DeviceType> _deviceTypeList;
        /// <summary>
        /// Choices for the device type selector. Setting DeviceTypeSelected feeds the list search
        /// keyword and ForFilter.
        /// </summary>
        public IEnumerable<DeviceType> DeviceTypeList
        {
            get { return _deviceTypeList; }
            set { SetProperty(ref _deviceTypeList, value, nameof(DeviceTypeList)); }
        }

        private DeviceType _deviceTypeSelected;
        public DeviceType DeviceTypeSelected
        {
            get { return _deviceTypeSelected; }
            set
            {
                // SetProperty returns true only when the value really changes, so the keyword is
                // rewritten only on a new selection, never on a repeated assignment of the same
                // type.
                if (SetProperty(ref _deviceTypeSelected, value, nameof(DeviceTypeSelected)))
                {
                    if (AsRequestStatusSnsNotiHistoryListVM != null) // 값을 set하는 시점에 AsRequestStatusSnsNotiHistoryListVM이 생성되지 않은 상태일 수도 있음
                        AsRequestStatusSnsNotiHistoryListVM.SearchKeyword = DeviceTypeSelected.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
            }
        }

        /// <summary>
        /// Main application view model. It supplies the list page query and the register/unregister
        /// and save calls.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        /// <summary>
        /// Current user. OnSave passes its ID, sequence ID and the object itself into
        /// UpdateBaseDmlData to stamp the saved item.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// 범용검색 조회 파라미터 DTO
        /// </summary>
        private AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel _queryParameterVM = null;
        /// <summary>
        /// Filter parameters used by OnQuery and LoadAsync. Dispose(bool) disposes it and sets it
        /// to null, after which QueryAsync would take the type-mismatch branch.
        /// </summary>
        public AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value, nameof(QueryParameterVM)); }
        }

        ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> _asRequestStatusSnsNotiHistoryListVM;
        /// <summary>
        /// Paged grid of target rows. Its events drive selection and status text, and its
        /// PageQueryCommand is what QueryAsync executes.
        /// </summary>
        public ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> AsRequestStatusSnsNotiHistoryListVM
        {
            get
            {
                return _asRequestStatusSnsNotiHistoryListVM;
            }

            set
            {
                SetProperty(ref _asRequestStatusSnsNotiHistoryListVM, value, nameof(AsRequestStatusSnsNotiHistoryListVM));
            }
        }

        AsRequestStatusSnsNotificationHistoryInfoDtoViewModel _selectedAsRequestStatusSnsNotiHistoryItem;
        /// <summary>
        /// The list row currently in use. Register and unregister send its CompanyId, and
        /// InitNotiTargetConfigItem copies it into NotiTargetConfigItem.
        /// </summary>
        public AsRequestStatusSnsNotificationHistoryInfoDtoViewModel SelectedAsRequestStatusSnsNotiHistoryItem
        {
            get
            {
                return _selectedAsRequestStatusSnsNotiHistoryItem;
            }

            set
            {
                if (SetProperty(ref _selectedAsRequestStatusSnsNotiHistoryItem, value, nameof(SelectedAsRequestStatusSnsNotiHistoryItem)))
                {
                    // The use flag restarts from the newly selected row. A null selection gives a
                    // null flag, which OnRegisterUnregisterToggle later treats as "off".
                    IsUseYN = _selectedAsRequestStatusSnsNotiHistoryItem?.IsUseYN;
                }
            }
        }

        PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Last page request issued. QueryAsync sets it before running the page command, and
        /// ItemsLoaded replaces it with the list's own PageQueryDelegateParameter when that is
        /// present.
        /// </summary>
        public PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel> LastPageQueryParam
        {
            get
            {
                return _lastPageQueryParam;
            }
            set
            {
                SetProperty(ref _lastPageQueryParam, value, nameof(LastPageQueryParam));
            }
        }

        AsRequestStatusSnsNotificationHistoryInfoDtoViewModel _notiTargetConfigItem;
        /// <summary>
        /// Editable copy of the selected row. The recipient and send-hour commands change it,
        /// OnSave sends it, and ItemSelectionChanged checks its IsDirty flag before letting the
        /// selection move.
        /// </summary>
        public AsRequestStatusSnsNotificationHistoryInfoDtoViewModel NotiTargetConfigItem
        {
            get
            {
                return _notiTargetConfigItem;
            }

            set
            {
                SetProperty(ref _notiTargetConfigItem, value, nameof(NotiTargetConfigItem));
            }
        }


        private bool? _isUseYN;
        /// <summary>
        /// Use flag bound to the toggle. It is written into NotiTargetConfigItem.IsUseYN only when
        /// OnSave starts, and it decides whether the save validation runs.
        /// </summary>
        public bool? IsUseYN
        {
            get { return _isUseYN; }
            set { SetProperty(ref _isUseYN, value, nameof(IsUseYN)); }
        }


        #region query
        /// <summary>
        /// Backing field for the lazily created command. Dispose(bool) clears this field; the other
        /// command fields are not cleared there.
        /// </summary>
        RelayCommand<object> _queryCommand = null;
        public ICommand QueryCommand
        {
            get
            {
                // The command is created on first read and then reused, so bindings and
                // QueryParameterVM share one instance.
                return _queryCommand ?? (_queryCommand =
                    new RelayCommand<object>(OnQuery, CanQuery)
                    );
            }
        }
        /// <summary>
        /// No precondition. OnQuery still calls this so a condition added here also guards direct
        /// executions.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// async void command handler. Everything is inside try/catch because an exception escaping
        /// an async void method cannot be observed by the caller; here it is only logged.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!this.CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                // Runs the paged query with the current filter parameters, not the search-all
                // reset.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion
       
        /// <summary>메뉴얼 보기 버튼 활성화 여부</summary>
        public override Boolean CanManualView(Object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>메뉴얼보기 버튼</summary>
        public override void OnManualView(Object obj)
        {
            base.OnManualView(obj);

            // After the base handling, the overlay opens the web manual menu pointing at
            // ManualLinkUrl.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl, "OnManualView");
        }


        #region register
        /// <summary>
        /// Command that registers the selected company as a notification target (SetType.INSERT).
        /// </summary>
        RelayCommand<object> _registerCommand = null;
        public ICommand RegisterCommand
        {
            get
            {
                return _registerCommand ?? (_registerCommand =
                    new RelayCommand<object>(OnRegister, CanRegister)
                    );
            }
        }
        /// <summary>
        /// Always allows execution. No selection check is made here.
        /// </summary>
        private bool CanRegister(object obj)
        {
            return true;
        }

        /// <summary>
        /// The whole request runs inside RunActionInProgressAsync, which receives an optional
        /// progress reporter. The outer catch logs whatever escapes that call.
        /// </summary>
        private async void OnRegister(object obj)
        {
            try
            {
                if (!this.CanRegister(obj))
                    return;

                LogUtil.AddLog($"등록: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                // Set inside the background lambda and read by the UI alert closure in the failure
                // branch.
                string errorLog = null;
                await base.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, AppBase.UILogSrcType);

                    // progress may be null, hence the conditional calls for the begin and end
                    // reports.
                    progress?.Report(Res.common_Register + ": " + Res.common_Begin);

                    // The request carries exactly one ID: the selected row's CompanyId.
                    List<int> targetAsRequestStatusSnsNotiHistoryIDs = new List<int>() { SelectedAsRequestStatusSnsNotiHistoryItem.CompanyId };

                    // ConfigureAwait(false) lets the rest of the lambda continue off the UI
                    // context. That is why the alerts below are marshalled with BeginInvoke
                    // instead of being shown directly.
                    var queryResult = await MainVM.DataQueryAsRequestStatusSnsNotiTargetManagementRegisterUnregister(targetAsRequestStatusSnsNotiHistoryIDs, SetType.INSERT, true, true).ConfigureAwait(false);

                    var localQueryResult = queryResult.QueryResult;
                    // On success, ResultData splits the IDs into SuccessList and FailList. For
                    // example, with one ID sent, a FailList with one entry produces the "partial
                    // failure" alert showing 0 successes and 1 failure.
                    if (localQueryResult.IsSuccess)
                    {
                        // 서버 리턴값 return
                        var successList = queryResult.ResultData.SuccessList;
                        var failList = queryResult.ResultData.FailList;

                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.DEBUG, AppBase.UILogSrcType);
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Re-queries the whole target list, with the keyword filter cleared, so
                        // the newly registered company shows up.
                        SuyonggaSearchByNotiTargetCommand?.Execute(null);

                        // 데이터 재조회 요청 메시지 발행
                        DataReloadRequestMessageWithTarget<MenuType> send = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>().Distinct().ToList(), MenuType.AS접수현황SNS알림관리_대상관리);
                        // The message is built from an empty menu list and this screen's menu
                        // type. InitMessaging's handler reloads this view model only when the
                        // message's TargetList contains this screen's menu type.
                        MessagingService.SendMessage(send);
                    }
                    else
                    {
                        // Error text combines the query's ErrorLog with the result code, its
                        // display form and the server reason. It goes to the log and to an alert
                        // on the UI thread.
                        errorLog = $"{queryResult.ErrorLog}\r\n- {localQueryResult.ResultCode}({Res.common_ErrorCode}: {localQueryResult.ResultErrorCodeDisplay})\r\n- {localQueryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, AppBase.UILogSrcType);
                        this.BeginInvoke(new System.Action(() =>
                        {
                            // 알림팝업
                            DialogManager.Alert(this.Overlay, errorLog);
                        }));
                    }

                    // Closing progress report. It runs on both the success and the failure branch.
                    progress?.Report(Res.common_Register + ": " + Res.common_End);

                }, "SNS알림관리-대상관리:대상 등록", true, false, false, true);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        #region unregister
        /// <summary>
        /// Command that removes the selected company from the targets (SetType.DELETE).
        /// </summary>
        RelayCommand<object> _unRegisterCommand = null;
        public ICommand UnRegisterCommand
        {
            get
            {
                return _unRegisterCommand ?? (_unRegisterCommand =
                    new RelayCommand<object>(OnUnRegister, CanUnRegister)
                    );
            }
        }
        private bool CanUnRegister(object obj)
        {
            return true;
        }

        /// <summary>
        /// 해당 신청이력 대상 단일객체 등록해지: SP 호출
        /// </summary>
        /// <param name="obj"></param>
        private async void OnUnRegister(object obj)
        {
            // Same structure as OnRegister: one CompanyId, a background lambda, partial-failure
            // and error alerts. It differs in that success does not run the search-all command; it
            // only publishes the reload message.
            try
            {
                if (!this.CanUnRegister(obj))
                    return;

                LogUtil.AddLog($"등록 해지: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string errorLog = null;
                await base.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, AppBase.UILogSrcType);

                    progress?.Report(Res.common_UnRegister + ": " + Res.common_Begin);

                    List<int> targetAsRequestStatusSnsNotiHistoryIDs = new List<int>() { SelectedAsRequestStatusSnsNotiHistoryItem.CompanyId };

                    // ConfigureAwait(false) again, so every UI call that follows goes through
                    // BeginInvoke.
                    var queryResult = await MainVM.DataQueryAsRequestStatusSnsNotiTargetManagementRegisterUnregister(targetAsRequestStatusSnsNotiHistoryIDs, SetType.DELETE, true, true).ConfigureAwait(false);

                    if (queryResult.QueryResult.IsSuccess)
                    {
                        // 서버 리턴값 return
                        var successList = queryResult.ResultData.SuccessList.ToList();
                        // successList is materialized with ToList above, so the alert closure
                        // counts a fixed list.
                        var failList = queryResult.ResultData.FailList;
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // 데이터 재조회 요청 메시지 발행
                        DataReloadRequestMessageWithTarget<MenuType> send = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>().Distinct().ToList(), MenuType.AS접수현황SNS알림관리_대상관리);
                        // Publishes the same reload message as OnRegister, with an empty menu list
                        // and this screen as the menu type.
                        MessagingService.SendMessage(send);
                    }
                    else
                    {
                        errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, AppBase.UILogSrcType);
                        this.BeginInvoke(new System.Action(() =>
                        {
                            // 알림팝업
                            DialogManager.Alert(this.Overlay, errorLog);
                        }));
                    }
                    progress?.Report(Res.common_UnRegister + ": " + Res.common_End);
                }, "SNS알림관리-대상관리:대상 삭제", true, false, false, true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }

        #endregion


        #region Register UnRegister Toggle
        RelayCommand<object> _registerUnregisterToggleCommand = null;
        public ICommand RegisterUnregisterToggleCommand
        {
            get
            {
                return _registerUnregisterToggleCommand ?? (_registerUnregisterToggleCommand =
                    new RelayCommand<object>(OnRegisterUnregisterToggle, CanRegisterUnregisterToggle)
                    );
            }
        }
        private bool CanRegisterUnregisterToggle(object obj)
        {
            return true;
        }

        /// <summary>
        /// Flips the view-model use flag after three guards: the list has rows, a row is selected,
        /// and an editable copy exists. The copy's own flag changes only in OnSave.
        /// </summary>
        private async void OnRegisterUnregisterToggle(object obj)
        {
            try
            {
                if (!(CanRegisterUnregisterToggle(obj)))
                    return;

                LogUtil.AddLog($"등록/해제 토글: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                // The current flag is captured before the guards. When a guard fails, the method
                // returns without touching it.
                var org = IsUseYN;

                // 리스트가 비어있는 경우
                if (AsRequestStatusSnsNotiHistoryListVM == null || AsRequestStatusSnsNotiHistoryListVM.ItemsCount <= 0)
                {
                    // ToastAsync is started without being awaited, and the method returns at once.
                    this.Overlay.ToastAsync("대상 업체 목록이 없습니다");
                    return;
                }

                // SelectedAsRequestStatusSnsNotiHistoryItem이 선택되진 않은 경우
                if (SelectedAsRequestStatusSnsNotiHistoryItem == null)
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                // 설정 객체가 없는 경우
                if (NotiTargetConfigItem == null)
                {
                    this.Overlay.ToastAsync("설정 객체가 없습니다(NotiTargetConfigItem)");

                    return;
                }
                // null or false becomes true, and true becomes false. For example, a row loaded
                // with IsUseYN null toggles to true on the first click.
                IsUseYN = (org.HasValue && org == true) ? false : true;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        #region save
        RelayCommand<object> _saveCommand = null;
        public ICommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand =
                    new RelayCommand<object>(OnSave, CanSave)
                    );
            }
        }
        /// <summary>
        /// Save needs both a selected row and an editable copy. RelayCommand does not re-query this
        /// rule on its own, so ItemSelectionChanged calls NotifyCanExecuteChanged after changing
        /// either value.
        /// </summary>
        private bool CanSave(object obj)
        {
            //SelectedAsRequestStatusSnsNotiHistoryItem
            //  최초 리스트 조회직후에 선택아이템이 없음
            //  이때 저장버튼 비활성화 

            if (NotiTargetConfigItem != null
                && SelectedAsRequestStatusSnsNotiHistoryItem != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Order of steps: copy the use flag, validate when enabled, stamp the audit data, confirm,
        /// then send the save in the background and reset the editor on success.
        /// </summary>
        private async void OnSave(object obj)
        {
            try
            {
                if (!(CanSave(obj)))
                    return;

                LogUtil.AddLog($"저장: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string log = null;

                // Inner guard for the editable copy. It shows a toast and a log entry and returns
                // before anything is changed.
                if (NotiTargetConfigItem == null)
                {
                    log = "설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 업체 목록에서 항목을 선택하세요";
                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                    this.Overlay.ToastAsync(log);
                    return;
                }

                // The flag is copied before validation, so a save rejected below still leaves the
                // new flag on NotiTargetConfigItem. That also makes it count as unsaved.
                NotiTargetConfigItem.IsUseYN = IsUseYN;

                #region BASIC VALIDATION

                // IsUseYN = TRUE 인경우 시간 Validation
                if (IsUseYN == true)
                {
                    // One or two send hours are required. For example, [9] or [9, 18] pass, while
                    // an empty or null list and [6, 9, 18] are rejected.
                    if (
                        NotiTargetConfigItem.SendConfigTime.IsNullOrEmpty()
                        )
                    {
                        log = "알람 설정 시간을 지정하세요.";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                        this.Overlay.ToastAsync(log);
                        return;
                    }
                    else
                    {
                        if (NotiTargetConfigItem.SendConfigTime.Count() > 2)
                        {
                            log = "알람 설정 시간은 최대 2까지만 지정할 수 있습니다.";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                            this.Overlay.ToastAsync(log);
                            return;
                        }
                    }

                    // 수신 전화번호 validation rule
                    int receiveNumberCountUserInput = (NotiTargetConfigItem.ReceiveTargetNumberList?.Count()) ?? 0;
                    // 수신인 validation rule
                    int receiveNameCountUserInput = (NotiTargetConfigItem.ReceiveTargetUserList?.Count()) ?? 0;

                    // Recipient rules when use is on: names and numbers must both be present,
                    // equal in count, and at most 5 each. For example, 3 names with 3 numbers
                    // pass, 2 names with 3 numbers are rejected, and 6 pairs are rejected.
                    if (NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty()
                        && NotiTargetConfigItem.ReceiveTargetUserList.IsNullOrEmpty())
                    {
                        log = "수신자/전화번호를 지정하세요\r\n최소 1항목 ~ 최대 5항목";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                        this.Overlay.ToastAsync(log);
                        return;
                    }
                    else
                    {
                        // Both lists are non-empty here, so only the count match and the upper
                        // limit of 5 remain to check.
                        if (!NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty()
                            && !NotiTargetConfigItem.ReceiveTargetUserList.IsNullOrEmpty())
                        {
                            if (receiveNumberCountUserInput != receiveNameCountUserInput)
                            {
                                log = $"수신인 목록({receiveNameCountUserInput}개) & 수신전화 목록({receiveNumberCountUserInput}개) 불일치\r\n데이터를 확인하세요";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                this.Overlay.ToastAsync(log);
                                return;
                            }

                            if (receiveNameCountUserInput > 5
                                || receiveNumberCountUserInput > 5)
                            {
                                log = $"입력가능한 최대 수신자/전화번호 항목을 초과합니다: 수신인 목록({receiveNameCountUserInput}개) / 수신전화 목록({receiveNumberCountUserInput}개)\r\n데이터를 확인하세요";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                this.Overlay.ToastAsync(log);
                                return;
                            }
                        }
                        else
                        {
                            // Exactly one of the two lists is empty. That is reported as a count
                            // mismatch, e.g. 0 names against 2 numbers.
                            log = $"수신인 목록({receiveNameCountUserInput}개) & 수신전화 목록({receiveNumberCountUserInput}개) 불일치\r\n데이터를 확인하세요";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            this.Overlay.ToastAsync(log);
                            return;
                        }
                    }
                }

                #endregion


                // One timestamp is shared by the audit stamp and, through ModifyTime, the register
                // date set below.
                var currTime = DateTime.Now;

                bool isRegister = false;
                // CompanyId above 0 marks an existing target, saved as an update (isRegister
                // false). Otherwise the item is saved as a new registration, with CompanyId and
                // Sender taken from CompanyInfo. A missing CompanyInfo leaves CompanyId 0 and
                // Sender null.
                if (NotiTargetConfigItem.CompanyId > 0)
                {
                    isRegister = false;
                    NotiTargetConfigItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, currTime, UserInfo, isRegister);
                }
                else
                {
                    isRegister = true;
                    NotiTargetConfigItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, currTime, UserInfo, isRegister);

                    NotiTargetConfigItem.CompanyId = NotiTargetConfigItem.CompanyInfo?.CompanyId ?? 0;
                    NotiTargetConfigItem.Sender = NotiTargetConfigItem.CompanyInfo?.CompanyName;
                }

                // The register date and user are set from the ModifyTime and ModifyUserInfo
                // present after the UpdateBaseDmlData call above.
                NotiTargetConfigItem.RegisterDateTime = NotiTargetConfigItem.ModifyTime;
                NotiTargetConfigItem.RegisterUser = NotiTargetConfigItem.ModifyUserInfo;

                string popupLog = "설정을 저장 하시겠습니까?";

                // The confirmation comes after the stamping, so answering anything other than YES
                // returns with the flag and audit changes still on NotiTargetConfigItem.
                var dlgRslt = DialogManager.Confirm(
                    Overlay,
                    popupLog,
                    null, false, false, false, MessageBoxIconType.INFO
                );

                // Only YES proceeds to the server call.
                if (dlgRslt == DialogReturnType.YES)
                {
                    string errorLog = null;
                    await base.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, AppBase.UILogSrcType);

                        progress?.Report(Res.common_Save + ": " + Res.common_Begin);

                        // isRegister tells the save call whether this is a new registration or an
                        // update of an existing target.
                        var queryResult = await MainVM.DataQueryAsRequestStatusSnsNotiTargetManagementSaveNotiConfig(NotiTargetConfigItem, isRegister, true, true).ConfigureAwait(false);

                        var localQueryResult = queryResult.QueryResult;
                        // Success may still be partial. The FailList count drives the same
                        // partial-failure alert used by register.
                        if (localQueryResult.IsSuccess)
                        {
                            // 서버 리턴값 return
                            var successList = queryResult.ResultData.SuccessList;
                            var failList = queryResult.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.DEBUG, AppBase.UILogSrcType);
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // 입력창 초기화 버튼 강제 클릭
                            TargetClearCommand?.Execute(null);

                            // 데이터 재조회 요청 메시지 발행
                            DataReloadRequestMessageWithTarget<MenuType> send = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.AS접수현황SNS알림관리, MenuType.AS접수현황SNS알림관리_대상관리 }.Distinct().ToList(), MenuType.AS접수현황SNS알림관리_대상관리);
                            // On success TargetClearCommand rebuilds the editor from the selected
                            // row, and this message names both SNS menu types, so this screen's
                            // reload handler reacts as well.
                            MessagingService.SendMessage(send);
                        }
                        else
                        {
                            // Failure text is built and shown the same way as in OnRegister.
                            errorLog = $"{queryResult.ErrorLog}\r\n- {localQueryResult.ResultCode}({Res.common_ErrorCode}: {localQueryResult.ResultErrorCodeDisplay})\r\n- {localQueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR, AppBase.UILogSrcType);
                            this.BeginInvoke(new System.Action(() =>
                            {
                                // 알림팝업
                                DialogManager.Alert(this.Overlay, errorLog);
                            }));
                        }

                        // Closing progress report, reached after either branch.
                        progress?.Report(Res.common_Save + ": " + Res.common_End);
                        
                    }, "SNS알림관리: 알림설정 저장", true, false, false, true);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        #region target clear
        RelayCommand<object> _targetClearCommand = null;
        public ICommand TargetClearCommand
        {
            get
            {
                return _targetClearCommand ?? (_targetClearCommand =
                    new RelayCommand<object>(OnTargetClear, CanTargetClear)
                    );
            }
        }
        /// <summary>
        /// Same rule as CanSave: reset needs a selected row and an existing editable copy.
        /// </summary>
        private bool CanTargetClear(object obj)
        {
            if (NotiTargetConfigItem != null
                && SelectedAsRequestStatusSnsNotiHistoryItem != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 알림대상 관리: 대상 변경 등을 취소하고 선택됨 업체로 초기화 (reset)
        /// </summary>
        /// <param name="obj"></param>
        private async void OnTargetClear(object obj)
        {
            // Reset throws away every edit by rebuilding NotiTargetConfigItem from the selected
            // row; that rebuild also clears IsDirty.
            try
            {
                if (!(CanTargetClear(obj)))
                    return;

                LogUtil.AddLog($"저장 대상 초기화: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                // Checked again here even though CanTargetClear requires it, since the command can
                // also be executed directly, as OnSave does.
                if (SelectedAsRequestStatusSnsNotiHistoryItem != null)
                {
                    InitNotiTargetConfigItem(SelectedAsRequestStatusSnsNotiHistoryItem);
                }
                else
                {
                    LogUtil.AddLog($"선택 항목 없음: obj={obj}", LogType.ERROR, AppBase.UILogSrcType);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion


        #region suyongga target detail search
        RelayCommand<object> _suyonggaSearchByNotiTargetCommand = null;
        public ICommand SuyonggaSearchByNotiTargetCommand
        {
            get
            {
                return _suyonggaSearchByNotiTargetCommand ?? (_suyonggaSearchByNotiTargetCommand =
                    new RelayCommand<object>(OnSuyonggaSearchByNotiTarget, CanSuyonggaSearchByNotiTarget)
                    );
            }
        }
        private bool CanSuyonggaSearchByNotiTarget(object obj)
        {
            return true;
        }

        /// <summary>
        /// 검색조건을 비우고 알림대상 업체 전체 조회
        /// </summary>
        private async void OnSuyonggaSearchByNotiTarget(object obj)
        {
            // Clears the keyword filter and then queries in search-all mode, which starts from a
            // fresh parameter object.
            try
            {
                if (!(CanSuyonggaSearchByNotiTarget(obj)))
                    return;

                LogUtil.AddLog($"알림대상 업체 전체 검색: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                // 검색조건필터: AsRequestStatusSnsNotiHistory ID
                var queryFilterAsRequestStatusSnsNotiHistoryIDs = QueryParameterVM.QueryFilterVM.QueryFilterItems
                   .Where(i => i.QueryFilterGroup == QueryFilterGroupType.KEYWORD);

                // Only the first KEYWORD filter item is cleared. Any further keyword items keep
                // their text, although search-all mode does not use QueryParameterVM's filters.
                if (!queryFilterAsRequestStatusSnsNotiHistoryIDs.IsNullOrEmpty())
                {
                    var qf = queryFilterAsRequestStatusSnsNotiHistoryIDs.First();
                    qf.Text = null;
                }

                // QueryParameterVM is passed only to pass QueryAsync's type check. With
                // isSearchAll true, the page request is built from a new default parameter
                // instance.
                await QueryAsync(QueryParameterVM, true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        #region 수신 전화번호 추가
        RelayCommand<object> _addReceiveNumberCommand = null;
        public ICommand AddReceiveNumberCommand
        {
            get
            {
                return _addReceiveNumberCommand ?? (_addReceiveNumberCommand =
                    new RelayCommand<object>(OnAddReceiveNumber, CanAddReceiveNumber)
                    );
            }
        }
        private bool CanAddReceiveNumber(object obj)
        {
            return true;
        }

        /// <summary>
        /// Adds one name/number pair to the editable copy. obj must be the copy itself, which the
        /// view passes as the command parameter.
        /// </summary>
        private async void OnAddReceiveNumber(object obj)
        {
            try
            {
                if (!(CanAddReceiveNumber(obj)))
                    return;

                LogUtil.AddLog($"수신 전화번호 추가: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string log = null;
                // Any other parameter type, or null, falls through to the "no settings object"
                // toast at the end.
                if (obj is AsRequestStatusSnsNotificationHistoryInfoDtoViewModel)
                {
                    // 파라미터 클래스의 객체 자신인지 확인
                    if (NotiTargetConfigItem != obj)
                    {
                        log = "파라미터 객체 불일치: NotiTargetConfigItem != notiTargetConfigItem";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                        this.Overlay.ToastAsync(log);
                        return;
                    }

                    string receiveName = ((AsRequestStatusSnsNotificationHistoryInfoDtoViewModel)obj).ReceiveUserNameUserInput;
                    // The number input is first formatted with '-' separators. The dashes are
                    // removed again before validation and put back before storage.
                    string receiveNumber = ((AsRequestStatusSnsNotificationHistoryInfoDtoViewModel)obj).ReceiveTargetNumberUserInput.FormatAsCellPhoneNumber("-");

                    if (NotiTargetConfigItem != null) // Input 객체가 NULL이 아닌 경우
                    {
                        // 최대갯수 초과시
                        if (!(NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty())
                            && NotiTargetConfigItem.ReceiveTargetNumberList.Count() >= 5
                            )
                        {
                            log = "더 이상 추가할 수 없습니다.최대 추가 가능한 갯수는 5개 입니다";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            base.Overlay.ToastAsync(log);

                            return;
                        }

                        // 수신자가 공백이면 오류
                        if (string.IsNullOrWhiteSpace(receiveName))
                        {
                            log = $"수신자를 입력하세요";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            base.Overlay.ToastAsync(log);

                            return;
                        }
                        else
                        {
                            // All spaces are removed, inner ones included, before the length
                            // check. For example, "ab c" becomes "abc", length 3, which is inside
                            // the 2–10 range. A one-letter name is rejected.
                            receiveName = receiveName.Replace(" ", "");

                            //수신인 길이 최소 ~ 최대 제한
                            int receiveNameMinimumLen = 2;
                            int receiveNameMaximumLen = 10;
                            int receiveNameLen = receiveName.Length;
                            if (receiveNameLen < receiveNameMinimumLen
                                || receiveNameLen > receiveNameMaximumLen)
                            {
                                log = $"수신자 길이를 확인하세요: 최소({receiveNameMinimumLen}) ~ 최대({receiveNameMaximumLen})";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                base.Overlay.ToastAsync(log);
                                return;
                            }
                        }

                        // 전화번호가 공백이면 오류
                        if (string.IsNullOrWhiteSpace(receiveNumber))
                        {
                            log = $"전화번호를 입력하세요";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            base.Overlay.ToastAsync(log);
                            return;
                        }
                        else
                        {
                            // Spaces and dashes are stripped, so validation always sees digits
                            // only, whatever form the user typed.
                            receiveNumber = receiveNumber.Replace(" ", "");
                            receiveNumber = receiveNumber.Replace("-", "");

                            // 유효한 휴대전화번호 검증
                            if (!receiveNumber.IsValidCellPhoneNumber())
                            {
                                log = $"유효한 휴대전화번호가 아닙니다";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                base.Overlay.ToastAsync(log);
                                return;
                            }
                        }



                        // 리스트에 추가하기
                        List<String> NotiTargetReceiveUserList = new List<String>();
                        // Fresh lists are filled from the current ones and assigned back, so the
                        // stored lists are replaced rather than changed in place.
                        List<String> NotiTargetReceiveTargetNumberList = new List<String>();

                        int receiveNumberCountUserInput = (NotiTargetConfigItem.ReceiveTargetNumberList?.Count()) ?? 0;
                        int receiveNameCountUserInput = (NotiTargetConfigItem.ReceiveTargetUserList?.Count()) ?? 0;

                        // Stored lists must be both empty or both non-empty with equal counts. Two
                        // empty lists skip this block and start from empty copies.
                        if (!NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty()
                            || !NotiTargetConfigItem.ReceiveTargetUserList.IsNullOrEmpty())
                        {
                            if (!NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty()
                                && !NotiTargetConfigItem.ReceiveTargetUserList.IsNullOrEmpty())
                            {
                                // For example, 2 stored names with 3 stored numbers block the add
                                // until the data is corrected.
                                if (receiveNameCountUserInput != receiveNumberCountUserInput)
                                {
                                    log = $"수신인 목록({receiveNameCountUserInput}개) & 수신전화 목록({receiveNumberCountUserInput}개) 불일치\r\n기존 데이터를 확인하세요";
                                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                    this.Overlay.ToastAsync(log);
                                    return;
                                }

                                if (!NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty())
                                    NotiTargetReceiveTargetNumberList.AddRange(NotiTargetConfigItem.ReceiveTargetNumberList);
                                if (!NotiTargetConfigItem.ReceiveTargetUserList.IsNullOrEmpty())
                                    NotiTargetReceiveUserList.AddRange(NotiTargetConfigItem.ReceiveTargetUserList);
                            }
                            else
                            {
                                // One list is empty and the other is not, for example 0 names with
                                // 1 number, which is treated as a mismatch.
                                log = $"수신인 목록({receiveNameCountUserInput}개) & 수신전화 목록({receiveNumberCountUserInput}개) 불일치\r\n기존 데이터를 확인하세요";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                this.Overlay.ToastAsync(log);
                                return;
                            }
                        }

                        // display 포맷으로 전화번호 포맷터 수정
                        receiveNumber = receiveNumber.FormatAsCellPhoneNumber("-");

                        // 리스트에 이미 존재하는 항목인지 체크
                        if (NotiTargetReceiveTargetNumberList.Contains(receiveNumber))
                        {
                            // The duplicate check compares the dash-formatted number with the
                            // stored entries, so it matches only numbers stored in the same
                            // format. Names may repeat freely.
                            log = $"이미 존재하는 번호입니다.";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            base.Overlay.ToastAsync(log);
                            return;
                        }

                        // 항목 추가
                        NotiTargetReceiveUserList.Add(receiveName);
                        // Name and number are appended together, so index i of both lists stays
                        // one recipient pair.
                        NotiTargetConfigItem.ReceiveTargetUserList = NotiTargetReceiveUserList;

                        NotiTargetReceiveTargetNumberList.Add(receiveNumber);
                        NotiTargetConfigItem.ReceiveTargetNumberList = NotiTargetReceiveTargetNumberList;

                        //디스플레이용 문자열 리스트 새로고침: 수신자/수신전화번호 결합
                        IEnumerable<string>? NotiReceiveTargetNumberDisplayListUserInput = Enumerable.Empty<string>();
                        string? NotiReceiveTargetNumberListDisplayUserInput = null;
                        // Zip pairs numbers and names by index into "number / name" strings and
                        // stops at the shorter list. For example, numbers [N1, N2] with names [U1,
                        // U2] give ["N1 / U1", "N2 / U2"].
                        NotiReceiveTargetNumberDisplayListUserInput = NotiTargetReceiveTargetNumberList
                                                .Zip(NotiTargetReceiveUserList, (tel, user) => $"{tel} / {user}");
                        NotiReceiveTargetNumberListDisplayUserInput = NotiReceiveTargetNumberDisplayListUserInput.AggregatedPrint<string>(true, ",", 1, "항목");

                        // These display strings are the exact text that OnRemoveReceiveNumber
                        // matches to find the pair to delete.
                        NotiTargetConfigItem.ReceiveTargetNumberDisplayListUserInput = NotiReceiveTargetNumberDisplayListUserInput;
                        NotiTargetConfigItem.ReceiveTargetNumberListDisplayUserInput = NotiReceiveTargetNumberListDisplayUserInput;

                        // 입력한 텍스트값 지우기
                        NotiTargetConfigItem.ReceiveTargetNumberUserInput = null;
                        // The two input boxes are cleared only after a successful add. Every
                        // rejection above leaves the typed text in place.
                        NotiTargetConfigItem.ReceiveUserNameUserInput = null;
                    }
                    else
                    {
                        log = "설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 업체 목록에서 항목을 선택하세요";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                        base.Overlay.ToastAsync(log);
                    }
                }
                else
                {
                    // Reached when the parameter is not the expected DTO type.
                    log = "설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 업체 목록에서 항목을 선택하세요";
                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                    base.Overlay.ToastAsync(log);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        #region 수신 전화번호 삭제
        RelayCommand<object> _removeReceiveNumberCommand = null;
        public ICommand RemoveReceiveNumberCommand
        {
            get
            {
                return _removeReceiveNumberCommand ?? (_removeReceiveNumberCommand =
                    new RelayCommand<object>(OnRemoveReceiveNumber, CanRemoveReceiveNumber)
                    );
            }
        }
        /// <summary>
        /// The parameter must be a non-blank display string of the form "number / name", as
        /// produced by the add command.
        /// </summary>
        private bool CanRemoveReceiveNumber(object obj)
        {
            if (obj is string text
                && !(string.IsNullOrWhiteSpace(text)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes one pair from the editable copy. It finds the pair's position in the display
        /// list, then rebuilds the names, numbers and display strings.
        /// </summary>
        private async void OnRemoveReceiveNumber(object obj)
        {
            try
            {
                if (!(CanRemoveReceiveNumber(obj)))
                    return;

                LogUtil.AddLog($"수신 전화번호 삭제: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string log = null;

                if (NotiTargetConfigItem is not null)
                {
                    // At least one number must remain. With exactly 1 stored, removal is refused;
                    // with 2 or more, one can go.
                    if (NotiTargetConfigItem.ReceiveTargetNumberList.IsNullOrEmpty())
                    {
                        log = "수신 전화번호 목록이 비어있습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                        base.Overlay.ToastAsync(log);
                        return;
                    }
                    else
                    {
                        if (NotiTargetConfigItem.ReceiveTargetNumberList.Count() <= 1)
                        {
                            log = "더 이상 삭제할 수 없습니다.최소 1개 항목은 존재해야합니다";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            base.Overlay.ToastAsync(log);
                            return;
                        }
                    }

                    // 리스트에서 해당 항목 삭제하기
                    List<String> NotiTargetReceiveUserList = new List<String>();
                    List<String> NotiTargetReceiveTargetNumberList = new List<String>();

                    // [1] 문자열 파싱
                    string delItemSingle = (obj as string);
                    if (String.IsNullOrWhiteSpace(delItemSingle))
                    {
                        log = "항목 내용이 없습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                        base.Overlay.ToastAsync(log);
                        return;
                    }

                    int listIndex = -1;
                    int currIndex = 0;
                    // listIndex is the position of the first display entry equal to the parameter
                    // text. It stays -1 when no entry matches.
                    if (!NotiTargetConfigItem.ReceiveTargetNumberDisplayListUserInput.IsNullOrEmpty())
                    {
                        foreach (var item in NotiTargetConfigItem.ReceiveTargetNumberDisplayListUserInput)
                        {
                            if (item == delItemSingle)
                            {
                                listIndex = currIndex;
                                break;
                            }

                            currIndex++;
                        }
                    }
                    else
                    {
                        log = "유효한 목록이 없습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                        base.Overlay.ToastAsync(log);
                        return;
                    }


                    // Spaces are removed before splitting on '/'. For example, "N1 / U1" becomes
                    // "N1/U1", then ["N1", "U1"]: index 0 is the number, index 1 the name.
                    delItemSingle = delItemSingle.Replace(" ", "");
                    var parse = delItemSingle.Split('/', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    // A string without both parts, for example "N1/", is rejected before any list
                    // is changed.
                    if (parse.Length < 2)
                    {
                        log = $"수신자/수신번호 항목이 유효하지 않습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                        base.Overlay.ToastAsync(log);
                        return;
                    }

                    // index:0 수신번호, index:1 수신인(이름)
                    string receiveNumber = parse[0];
                    string receiveName = parse[1];

                    if (String.IsNullOrWhiteSpace(receiveNumber))
                    {
                        log = $"유효한 전화번호가 없습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                        base.Overlay.ToastAsync(log);
                        return;
                    }
                    // The parsed number is reformatted here, but the removal below is driven by
                    // listIndex, not by this parsed value.
                    receiveNumber = receiveNumber.FormatAsCellPhoneNumber("-");

                    // [1] 수신인(이름) 항목
                    var notiTargetReceiveUserListEnum =
                        NotiTargetConfigItem.ReceiveTargetUserList.Where((i, idx) => idx != listIndex);
                    // Names are removed by position. Only the entry at listIndex is dropped.
                    if (!notiTargetReceiveUserListEnum.IsNullOrEmpty())
                    {
                        NotiTargetReceiveUserList.AddRange(notiTargetReceiveUserListEnum);
                    }
                    NotiTargetConfigItem.ReceiveTargetUserList = NotiTargetReceiveUserList;

                    // [2] 수신전화번호 항목
                    string removeTargetNum = NotiTargetConfigItem.ReceiveTargetNumberList.ElementAt(listIndex);

                    // Numbers are removed by value: every entry equal to the number stored at
                    // listIndex is dropped. The add command's duplicate check normally keeps
                    // numbers unique, so one entry goes.
                    var notiTargetReceiveTargetNumberListEnum =
                    NotiTargetConfigItem.ReceiveTargetNumberList.Where(i => i != removeTargetNum);
                    if (!notiTargetReceiveTargetNumberListEnum.IsNullOrEmpty())
                    {
                        NotiTargetReceiveTargetNumberList.AddRange(notiTargetReceiveTargetNumberListEnum);
                    }
                    NotiTargetConfigItem.ReceiveTargetNumberList = NotiTargetReceiveTargetNumberList;

                    //디스플레이용 문자열 리스트 새로고침: 수신자/수신전화번호 결합
                    IEnumerable<string>? NotiReceiveTargetNumberDisplayListUserInput = Enumerable.Empty<string>();
                    string? NotiReceiveTargetNumberListDisplayUserInput = null;

                    // The display values are rebuilt only when both lists still have entries.
                    // Otherwise they become an empty sequence and null.
                    if (NotiTargetReceiveTargetNumberList.IsNullOrEmpty() == false
                        && NotiTargetReceiveUserList.IsNullOrEmpty() == false)
                    {
                        NotiReceiveTargetNumberDisplayListUserInput = NotiTargetReceiveTargetNumberList
                                            .Zip(NotiTargetReceiveUserList, (tel, user) => $"{tel} / {user}");
                        NotiReceiveTargetNumberListDisplayUserInput = NotiReceiveTargetNumberDisplayListUserInput.AggregatedPrint<string>(true, ",", 1, "항목");
                    }

                    // Updating the display values keeps later removals aligned, since they look up
                    // positions in this list.
                    NotiTargetConfigItem.ReceiveTargetNumberDisplayListUserInput = NotiReceiveTargetNumberDisplayListUserInput;
                    NotiTargetConfigItem.ReceiveTargetNumberListDisplayUserInput = NotiReceiveTargetNumberListDisplayUserInput;
                }
                else
                {
                    log = "설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 업체 목록에서 항목을 선택하세요";
                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);
                    base.Overlay.ToastAsync(log);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        #region 설정시간목록 토글
        RelayCommand<object> _notiTimeToggleCommand = null;
        public ICommand NotiTimeToggleCommand
        {
            get
            {
                return _notiTimeToggleCommand ?? (_notiTimeToggleCommand =
                    new RelayCommand<object>(OnNotiTimeToggle, CanNotiTimeToggle)
                    );
            }
        }
        private bool CanNotiTimeToggle(object obj)
        {
            return true;
        }

        /// <summary>
        /// Reacts to a change in the per-hour toggle list (up to 24 flags, hours 00–23).
        /// SendConfigTime is rebuilt from the indices that are on.
        /// </summary>
        private async void OnNotiTimeToggle(object obj)
        {
            try
            {
                if (!(CanNotiTimeToggle(obj)))
                    return;

                LogUtil.AddLog($"알림 시간 토글: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string log = null;
                if (NotiTargetConfigItem != null)
                {
                    // An empty or missing toggle list means there is nothing to read hours from,
                    // so the method only reports it.
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.IsNullOrEmpty())
                    {
                        log = "알림 설정 시간 목록이 비어있습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                        this.Overlay.ToastAsync(log);
                    }
                    else
                    {
                        if (NotiTargetConfigItem.SendConfigTimeToggleList.Count() > 24) // 00 ~ 23 까지
                        {
                            log = "알림 설정 시간 목록 항목 수량이 잘못되었습니다. 00~23 까지 24개를 초과할 수 없습니다.";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            this.Overlay.ToastAsync(log);
                        }
                        else if (NotiTargetConfigItem.SendConfigTimeToggleList.Where(i => i == true).Count() >= 2)
                        {
                            log = "더 이상 추가할 수 없습니다.최대 2개 까지 설정가능합니다.";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            this.Overlay.ToastAsync(log);

                            // 마지막으로 켜진 요소 Off 처리
                            int lastIndex = NotiTargetConfigItem.SendConfigTimeToggleList.LastIndexOf(i => i == true);
                            if (lastIndex != -1)
                            {
                                // The toggle list is changed through its indexer here, unlike the
                                // recipient lists, which are replaced.
                                NotiTargetConfigItem.SendConfigTimeToggleList[lastIndex] = false;
                            }
                        }
                        else
                        {
                            // Each flag that is on contributes its index as an hour. For example,
                            // only index 9 on gives SendConfigTime = [9].
                            List<int> list = new List<int>();
                            for (int i = 0; i < NotiTargetConfigItem.SendConfigTimeToggleList.Count(); i++)
                            {
                                if (NotiTargetConfigItem.SendConfigTimeToggleList[i] == true)
                                    list.Add(i);
                            }
                            NotiTargetConfigItem.SendConfigTime = list;
                        }
                    }
                }
                else
                {
                    log = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                    this.Overlay.ToastAsync(log);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion





        #region 설정시간목록 On
        RelayCommand<object> _notiTimeToggleOnCommand = null;
        public ICommand NotiTimeToggleOnCommand
        {
            get
            {
                return _notiTimeToggleOnCommand ?? (_notiTimeToggleOnCommand =
                    new RelayCommand<object>(OnNotiTimeToggleOn, CanNotiTimeToggleOn)
                    );
            }
        }
        private bool CanNotiTimeToggleOn(object obj)
        {
            return true;
        }

        /// <summary>
        /// Adds the hour in obj to SendConfigTime unless two toggles are already on. obj must be a
        /// boxed int; any other value throws InvalidCastException, which is only logged.
        /// </summary>
        private async void OnNotiTimeToggleOn(object obj)
        {
            try
            {
                if (!(CanNotiTimeToggleOn(obj)))
                    return;

                LogUtil.AddLog($"알림 시간 토글 ON: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string log = null;
                if (NotiTargetConfigItem != null)
                {
                    // Same guards as the plain toggle: the list must be non-empty and no longer
                    // than 24.
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.IsNullOrEmpty())
                    {
                        log = "알림 설정 시간 목록이 비어있습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                        this.Overlay.ToastAsync(log);
                    }
                    else
                    {
                        if (NotiTargetConfigItem.SendConfigTimeToggleList.Count() > 24) // 00 ~ 23 까지
                        {
                            log = "알림 설정 시간 목록 항목 수량이 잘못되었습니다. 00~23 까지 24개를 초과할 수 없습니다.";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            this.Overlay.ToastAsync(log);
                        }
                        else
                        {
                            // 현재 목록 획득
                            List<int> list = new List<int>();
                            // A copy of the current hours is taken first. It is either extended or
                            // reassigned unchanged to restore the previous state.
                            if (!NotiTargetConfigItem.SendConfigTime.IsNullOrEmpty())
                                list.AddRange(NotiTargetConfigItem.SendConfigTime);
                            // With 2 toggles already on, the click is refused. For example, [9,
                            // 14] stays [9, 14] and the extra toggle is reset by assigning the old
                            // list again.
                            if (NotiTargetConfigItem.SendConfigTimeToggleList.Where(i => i == true).Count() >= 2)
                            {
                                log = "더 이상 추가할 수 없습니다.최대 2개 까지 설정가능합니다.";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                this.Overlay.ToastAsync(log);

                                // IsDirty is captured before the reassignment. If the item was
                                // clean, it is set back to false, so a refused click does not
                                // trigger the unsaved-changes prompt.
                                bool isInitialized = NotiTargetConfigItem.IsDirty;

                                // 바로 이전 정보를 다시 설정
                                NotiTargetConfigItem.SendConfigTime = list;

                                // Dirty 여부 복원
                                if (isInitialized == false)
                                {
                                    NotiTargetConfigItem.IsDirty = false;
                                }
                            }
                            else
                            {
                                // Accepted case: for example, [9] with hour 14 clicked becomes [9,
                                // 14]. The hour is appended without a duplicate check.
                                int val = (int)obj;
                                list.Add(val);

                                // 갱신된 목록 설정
                                NotiTargetConfigItem.SendConfigTime = list;
                            }
                        }
                    }
                }
                else
                {
                    log = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                    this.Overlay.ToastAsync(log);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion


        #region 설정시간목록 Off
        RelayCommand<object> _notiTimeToggleOffCommand = null;
        public ICommand NotiTimeToggleOffCommand
        {
            get
            {
                return _notiTimeToggleOffCommand ?? (_notiTimeToggleOffCommand =
                    new RelayCommand<object>(OnNotiTimeToggleOff, CanNotiTimeToggleOff)
                    );
            }
        }
        private bool CanNotiTimeToggleOff(object obj)
        {
            return true;
        }

        /// <summary>
        /// Removes the hour in obj from SendConfigTime unless only one toggle is on. obj must be a
        /// boxed int.
        /// </summary>
        private async void OnNotiTimeToggleOff(object obj)
        {
            try
            {
                if (!(CanNotiTimeToggleOff(obj)))
                    return;

                LogUtil.AddLog($"알림 시간 토글 OFF: obj={obj}", LogType.DEBUG, AppBase.UILogSrcType);

                string log = null;
                if (NotiTargetConfigItem != null)
                {
                    if (NotiTargetConfigItem.SendConfigTimeToggleList.IsNullOrEmpty())
                    {
                        log = "알림 설정 시간 목록이 비어있습니다";
                        LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                        this.Overlay.ToastAsync(log);
                    }
                    else
                    {
                        if (NotiTargetConfigItem.SendConfigTimeToggleList.Count() > 24) // 00 ~ 23 까지
                        {
                            log = "알림 설정 시간 목록 항목 수량이 잘못되었습니다. 00~23 까지 24개를 초과할 수 없습니다.";
                            LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                            this.Overlay.ToastAsync(log);
                        }
                        else
                        {
                            // 현재 목록 획득
                            List<int> list = new List<int>();
                            // As with the On command, the current hours are copied so they can be
                            // restored when the removal is refused.
                            if (!NotiTargetConfigItem.SendConfigTime.IsNullOrEmpty())
                                list.AddRange(NotiTargetConfigItem.SendConfigTime);
                            // With one or no toggle on, the removal is refused, so at least one
                            // send hour remains through this command.
                            if (NotiTargetConfigItem.SendConfigTimeToggleList.Where(i => i == true).Count() <= 1)
                            {
                                log = "더 이상 삭제할 수 없습니다.적어도 1개 항목은 존재해야 합니다.";
                                LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                                this.Overlay.ToastAsync(log);

                                // IsDirty is kept clean across the restore in the same way as in
                                // OnNotiTimeToggleOn.
                                bool isInitialized = NotiTargetConfigItem.IsDirty;

                                // 바로 이전 정보를 다시 설정
                                NotiTargetConfigItem.SendConfigTime = list;

                                // Dirty 여부 복원
                                if (isInitialized == false)
                                {
                                    NotiTargetConfigItem.IsDirty = false;
                                }
                            }
                            else
                            {
                                // List.Remove drops only the first matching hour. For example, [9,
                                // 14] with 14 switched off becomes [9].
                                int val = (int)obj;
                                list.Remove(val);

                                // 갱신된 목록 설정
                                NotiTargetConfigItem.SendConfigTime = list;
                            }
                        }
                    }
                }
                else
                {
                    log = $"설정 객체가 없습니다.설정 작업을 수행할 수 없습니다.\r\n알림대상 수용가 목록에서 항목을 선택하세요";
                    LogUtil.AddLog(log, LogType.ERROR, AppBase.UILogSrcType);

                    this.Overlay.ToastAsync(log);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }
        }
        #endregion

        /// <summary>
        /// Passes straight through to the base initialization.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] String caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// First load: the base load runs, then a query with the current filter parameters.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] String caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            await QueryAsync(QueryParameterVM);

            // QueryAsync resets LogStr in its finally block, so this check reports only text set
            // after that point.
            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog($"{LogStr}", LogType.ERROR, AppBase.UILogSrcType);
                DialogManager.Alert(this.Overlay, LogStr);
            }
        }

        /// <summary>
        /// Forwards to the base reload with the LoadParam property. It is what the reload message
        /// handler calls.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] String caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Sets up the shared messaging service and this view model's two subscriptions.
        /// Dispose(bool) unregisters both by message type.
        /// </summary>
        public override void InitMessaging([CallerMemberName] String caller = "")
        {
            base.InitMessaging(caller);

            // 서비스 초기화
            MessagingService = MessagingManager.Instance;

            #region NotificationManagementSnsTargetViewModel

            // Reload requests from register, unregister or save, here or on other screens, reach
            // this handler. It reloads only when TargetList includes this screen's menu type.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG, AppBase.UILogSrcType);

                if (message != null && message.TargetList.Contains(MenuType.AS접수현황SNS알림관리_대상관리))
                {
                    await ReLoadAsync();
                }
            });

            #endregion



            #region SuyonggaListViewModel - SuyonggaViewModel

            // Multi-item selection messages are subscribed to but only logged.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG, AppBase.UILogSrcType);
            });

            #endregion
        }

        /// <summary>
        /// The object is disposed, which runs Dispose(bool) below, before the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Teardown under the disposedValue guard: event handlers off, child view models disposed
        /// and cleared, command field cleared, message subscriptions removed. The base Dispose runs
        /// on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {

                    #region AsRequestStatusSnsNotiHistoryListVM
                    // Removals must use the same event names and argument types as the
                    // constructor's AddHandler calls, or those handlers stay registered with the
                    // manager.
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, EventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, "CellDoubleClick", CellDoubleClick);
                    #endregion

                    // Once this is null, a later QueryAsync call with it fails the type check and
                    // only reports a mismatch.
                    QueryParameterVM?.Dispose();
                    QueryParameterVM = null;
                    if (AsRequestStatusSnsNotiHistoryListVM != null)
                    {

                        // The list's query delegate, its parameter, filter and memo command are
                        // cleared before the list is disposed, so it no longer holds MainVM's
                        // method or this view model's commands.
                        AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegateParameter = null;
                        AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegate = null;
                        AsRequestStatusSnsNotiHistoryListVM.Filter = null;
                        AsRequestStatusSnsNotiHistoryListVM.ShowMemoCommand = null;
                        AsRequestStatusSnsNotiHistoryListVM.Dispose();
                        AsRequestStatusSnsNotiHistoryListVM = null;
                    }

                    // Also disposes the selected row and the last page request, then clears both
                    // properties.
                    SelectedAsRequestStatusSnsNotiHistoryItem?.Dispose();
                    SelectedAsRequestStatusSnsNotiHistoryItem = null;
                    LastPageQueryParam?.Dispose();
                    LastPageQueryParam = null;

                    _queryCommand = null;


                    // Unregisters both message types subscribed in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  AS/SNS알림관리: 대상관리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="isSearchAll"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam, bool isSearchAll = false)
        {
            // loadParam serves only as a type check. The page request itself uses
            // QueryParameterVM, or a fresh default instance when isSearchAll is true.
            try
            {
                // LogStr collects errors for this call only, so it starts empty.
                LogStr = "";

                // Null or any other type skips the query and goes to the mismatch message below.
                if (loadParam is AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel)
                {
                    await base.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, AppBase.UILogSrcType);

                        progress?.Report(Res.common_Begin ?? "");

                        // 수동 리로딩 정보는 초기화
                        var pageQueryParam = new PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        { AsAsync = false };
                        // Search-all swaps in a new parameter object with default filters but the
                        // same QueryCommand. The other constructor arguments stay as in the
                        // default request.
                        if (isSearchAll)
                            pageQueryParam = new PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, new AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel(this) { QueryCommand = this.QueryCommand, })
                            { AsAsync = false };
                        // Stored before execution, so LastPageQueryParam names the request in
                        // flight. ItemsLoaded may later replace it with the list's own parameter.
                        LastPageQueryParam = pageQueryParam;

                        // The page command runs on a thread-pool thread and is awaited there. The
                        // end progress report therefore follows Execute's return.
                        await Task.Run(() => { AsRequestStatusSnsNotiHistoryListVM.PageQueryCommand.Execute(LastPageQueryParam); });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, true, false, false, true);
                }
                else
                {
                    // LogStr was reset at the top, so the first branch applies here. The separator
                    // form joins it to earlier text when any exists.
                    if (String.IsNullOrWhiteSpace(LogStr))
                        LogStr = $"loadParam type mismatch: {loadParam}" ?? "";
                    else
                        LogStr = LogStr + "\r\n---------------\r\n" + $"loadParam type mismatch: {loadParam}";
                }

                // Any collected error clears the busy flag, is logged and is shown as an alert.
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR, AppBase.UILogSrcType);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
                IsBusy = false;
            }
            finally
            {
                // Every exit, success, mismatch or exception, leaves LogStr empty and IsBusy
                // false.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 선택 항목의 정보로 알림 설정 입력 객체 초기화
        /// </summary>
        /// <param name="fromItem"></param>
        /// <return>
        /// false: fromitem null / true: 성공
        /// </return>
        private bool InitNotiTargetConfigItem(AsRequestStatusSnsNotificationHistoryInfoDtoViewModel? fromItem)
        {
            // Builds a new editable copy from a row and returns true. A null row gives a toast and
            // false; an exception is logged and gives false.
            try
            {
                // On null the existing NotiTargetConfigItem is left as it was.
                if (fromItem == null)
                {
                    this.Overlay.ToastAsync("fromItem is NULL!");
                    return false;
                }

                // 입력창  초기화
                NotiTargetConfigItem = new AsRequestStatusSnsNotificationHistoryInfoDtoViewModel(null);

                // 기본 타입
                if (fromItem != null)
                {
                    NotiTargetConfigItem.CustomerSite = fromItem.CustomerSite;
                    NotiTargetConfigItem.SaveTime = fromItem.SaveTime;
                    NotiTargetConfigItem.SaveUserID = fromItem.SaveUserID;
                    NotiTargetConfigItem.SaveUserSequenceID = fromItem.SaveUserSequenceID;
                    NotiTargetConfigItem.ModifyTime = fromItem.ModifyTime;
                    NotiTargetConfigItem.ModifyUserID = fromItem.ModifyUserID;
                    NotiTargetConfigItem.ModifyUserSequenceID = fromItem.ModifyUserSequenceID;

                    NotiTargetConfigItem.SaveUserInfo = fromItem.SaveUserInfo;
                    NotiTargetConfigItem.ModifyUserInfo = fromItem.ModifyUserInfo;
                }

                // 기본 항목
                NotiTargetConfigItem.RegisterDateTime = fromItem.RegisterDateTime;
                NotiTargetConfigItem.RegisterUser = fromItem.RegisterUser;
                // Send hours, company, recipients and display texts are copied from the row. The
                // edit commands later assign new lists to these properties instead of changing the
                // existing ones.
                NotiTargetConfigItem.SendConfigTime = fromItem.SendConfigTime;
                NotiTargetConfigItem.CompanyId = fromItem.CompanyId;
                NotiTargetConfigItem.CompanyInfo = fromItem.CompanyInfo;
                NotiTargetConfigItem.IsHoliday = fromItem.IsHoliday;
                NotiTargetConfigItem.Sender = fromItem.Sender;
                // 수신자 IDs
                NotiTargetConfigItem.ReceiveTargetNumberList = fromItem.ReceiveTargetNumberList;
                NotiTargetConfigItem.ReceiveTargetUserList = fromItem.ReceiveTargetUserList;

                NotiTargetConfigItem.ReceiveTargetNumberDisplayList = (fromItem.ReceiveTargetNumberDisplayList);
                NotiTargetConfigItem.ReceiveTargetNumberListDisplay = fromItem.ReceiveTargetNumberListDisplay;

                NotiTargetConfigItem.ReceiveTargetNumberDisplayListUserInput = (fromItem.ReceiveTargetNumberDisplayListUserInput);
                NotiTargetConfigItem.ReceiveTargetNumberListDisplayUserInput = fromItem.ReceiveTargetNumberListDisplayUserInput;

                // userinput view model item:
                NotiTargetConfigItem.ReceiveUserName = fromItem.ReceiveUserName;
                NotiTargetConfigItem.ReceiveTargetNumber = fromItem.ReceiveTargetNumber;
                // IsDirty is reset right after this last assignment, so the copying itself does
                // not count as an unsaved edit for ItemSelectionChanged's prompt.
                NotiTargetConfigItem.IsUseYN = fromItem.IsUseYN;

                // IsDirty 초기화
                NotiTargetConfigItem.IsDirty = false;

                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, AppBase.UILogSrcType);
            }

            // Reached only after an exception; the caller gets false.
            return false;
        }

        /// <summary>
        /// A failed list run shows its Reason as an alert. BeginInvoke is used because the event
        /// may be raised off the UI thread.
        /// </summary>
        private void RunCompleted(Object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);

            var rslt = e.RunResult;
            if (!rslt.IsSuccess)
            {
                string? errLog = null;
                errLog = rslt.Reason;
                base.BeginInvoke(new System.Action(() => {
                    DialogManager.Alert(this.Overlay, errLog);
                }));
            }
        }

        private void ItemsLoaded(Object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);

            // After a load, the item count is shown in the list's PaginationInfo, and the list's
            // own page parameter, when present, becomes LastPageQueryParam.
            if (AsRequestStatusSnsNotiHistoryListVM != null)
            {
                int itemCount = AsRequestStatusSnsNotiHistoryListVM.Items.Count();
                if (AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegateParameter != null)
                    LastPageQueryParam = AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegateParameter;

                // 쿼리 추가항목을 UI label에 표시
                AsRequestStatusSnsNotiHistoryListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(AsRequestStatusSnsNotiHistoryListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Diagnostic only: logs the collection change against the view's total count.
        /// </summary>
        private void ItemCollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ListCollectionView? lstView = AsRequestStatusSnsNotiHistoryListVM.ItemCollectionView;

            if (lstView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lstView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);
            }
        }

        /// <summary>
        /// Moves the selection to the first item of the event. If the current copy has unsaved
        /// edits, it asks first and either switches or restores the previous row.
        /// </summary>
        private void ItemSelectionChanged(Object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);

            var selItem = e.Items.FirstOrDefault();
            if (selItem != null)
            {
                AsRequestStatusSnsNotiHistoryListVM.PaginationInfo = $"{selItem.Payload.CompanyNameDisplay}/{selItem.Payload.RegisterUser}";

                var orgSelItem = SelectedAsRequestStatusSnsNotiHistoryItem;
                var newSelItem = selItem.Payload;

                // 동일 객체이면 무시
                if (orgSelItem == newSelItem)
                    return;

                // 저장되지 않은 입력 변경사항이 있으면 선택 변경 여부 확인
                if (NotiTargetConfigItem != null && NotiTargetConfigItem.IsDirty)
                {
                    string msg = "[" + NotiTargetConfigItem.CompanyNameDisplay + "]에 대한 \r\n알림설정이 저장되지 않았습니다.\r\n삭제 후 선택 변경 하시겠습니까 ?";

                    base.UiDispatcher.Invoke(new System.Action(() =>
                    {
                        var confirm = DialogManager.Confirm(this.Overlay, msg, null, false, false, false, MessageBoxIconType.INFO);
                        if (confirm == DialogReturnType.YES || confirm == DialogReturnType.YES)
                        {
                            SelectedAsRequestStatusSnsNotiHistoryItem = newSelItem;
                            InitNotiTargetConfigItem(SelectedAsRequestStatusSnsNotiHistoryItem);
                        }
                        else
                        {
                            // 원래 선택객체로 복귀
                            this.AsRequestStatusSnsNotiHistoryListVM.SelectedItem =
                                this.AsRequestStatusSnsNotiHistoryListVM.Items.Where(i => i.Payload == orgSelItem).FirstOrDefault();

                            SelectedAsRequestStatusSnsNotiHistoryItem = orgSelItem;
                        }
                    }));
                }
                else
                {
                    // Without unsaved edits the switch happens at once and the editor is rebuilt
                    // from the new row.
                    SelectedAsRequestStatusSnsNotiHistoryItem = newSelItem;
                    InitNotiTargetConfigItem(SelectedAsRequestStatusSnsNotiHistoryItem);
                }

                // Save and reset depend on the selection and the editable copy, so their buttons
                // are re-evaluated after every change here.
                _saveCommand?.NotifyCanExecuteChanged();
                _targetClearCommand?.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// Shows the checked rows' SendStartDate values, formatted yyyy-MM-dd, as the list's status
        /// text.
        /// </summary>
        private void ItemCheckedChanged(Object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}" +
                $" / ManagedThreadId={Thread.CurrentThread.ManagedThreadId} " +
                $" / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);

            // PaginationInfo에 체크된 항목 표시
            AsRequestStatusSnsNotiHistoryListVM.PaginationInfo =
                AsRequestStatusSnsNotiHistoryListVM.CheckedItems.Select(
                i => i.Payload.SendStartDate.ToString("yyyy-MM-dd")).AggregatedPrint(false, ",", 1, "항목");
        }

        /// <summary>
        /// Reads the current cell's column for logging. The selection is taken from the cell only
        /// when the grid works in Cell selection mode.
        /// </summary>
        private void SelectedCellCollectionChanged(Object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} / {AsRequestStatusSnsNotiHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);

            // SelectedCell: Grid가 포커스를 잃어버리면 SelectedCell 초기화 됨
            int selCellIdx = -1;
            bool selCellIsFrozen = false;
            string? selCellheaderName = null;
            SelectableItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>? selItem = null;
            var sel = this.AsRequestStatusSnsNotiHistoryListVM.CurrentCell;
            // When the grid loses focus, the current cell is cleared, IsValid is false, and
            // selItem stays null.
            if (sel.IsValid)
            {
                var col = sel.Column;
                selItem = sel.Item as SelectableItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;
                selCellIsFrozen = col.IsFrozen;
                selCellIdx = col.DisplayIndex;
                selCellheaderName = col.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={selCellIdx} / displanName={selCellheaderName} / isFrozen={selCellIsFrozen}", LogType.DEBUG, AppBase.UILogSrcType);
            }

            // Cell Mode인 경우: Single만 가능
            if (AsRequestStatusSnsNotiHistoryListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                // 선택된 항목 설정
                SelectedAsRequestStatusSnsNotiHistoryItem = selItem?.Payload;
            }
        }

        /// <summary>
        /// Diagnostic only: logs the double-clicked column and, when present, the row's company
        /// name.
        /// </summary>
        private async void CellDoubleClick(Object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} / {AsRequestStatusSnsNotiHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG, AppBase.UILogSrcType);

            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            var col = cell.Column;
            bool selCellIsFrozen = col.IsFrozen;
            int selCellIdx = col.DisplayIndex;
            string? selCellheaderName = col.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={selCellIdx} / displanName={selCellheaderName} / isFrozen={selCellIsFrozen}", LogType.DEBUG, AppBase.UILogSrcType);
            if (rowItem != null)
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.CompanyNameDisplay}", LogType.DEBUG, AppBase.UILogSrcType);
        }

        private void BookMarkStatusChanged(Object sender, BookMarkStatusChangedEventArgs e)
        {
        }


        /// <summary>
        /// Row filter by device type. A non-DTO or null row, a blank type name, or the NONE or ALL
        /// type all pass.
        /// </summary>
        private bool ForFilter(AsRequestStatusSnsNotificationHistoryInfoDtoViewModel? obj)
        {
            if (obj is AsRequestStatusSnsNotificationHistoryInfoDtoViewModel dtoViewModel)
            {
                // 문자열 필터 시작
                string? filterStr = DeviceTypeSelected.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                if (string.IsNullOrWhiteSpace(filterStr))
                    return true;
               

                if (DeviceTypeSelected == DeviceType.NONE
                    || DeviceTypeSelected == DeviceType.ALL)
                    return true;

                // Case-insensitive substring match. For example, a selected name "Meter" becomes
                // "meter" and matches a row displaying "Water Meter".
                filterStr = filterStr.ToLower();

                return dtoViewModel.DeviceTypeDisplay.ToLower().Contains(filterStr);
            }

            return true;
        }
    }
}
