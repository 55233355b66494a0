/*
 * Drives a dialog that shows the metering-result history of one chosen customer (수용가) and lets the
 * user query, inspect and delete those records. A customer picked in SuyonggaSearchVM is copied
 * into QueryParameterVM, and QueryAsync uses it to build a pagination request that
 * ManualMeteringResultItemListVM runs through MainVM's page query delegate. The list VM then
 * raises events, attached weakly in the constructor and detached in Dispose. Their handlers keep
 * SelectedManualMeteringResultItem, LastPageQueryParam and the list's PaginationInfo text up to
 * date. A successful delete broadcasts a DataReloadRequestMessageWithTarget, and InitMessaging's
 * handler answers such messages by reloading, so other menus and this dialog refresh together.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 수용가별월과금사용량연계이력 VM
    /// </summary>
    public class SuyonggaTaxMonthUsageLinkHistoryViewModel : DialogViewModel
    {
        /// <summary>
        /// Builds the child view models in a fixed order: the search VM and its selection handler
        /// first, then QueryParameterVM, then the result list. The list VM and its event wiring
        /// depend on MainVM, which is read from the singleton here, so ViewModelMain.Instance and
        /// its AppConfig.UserInfo must already exist when the dialog is constructed.
        /// </summary>
        public SuyonggaTaxMonthUsageLinkHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가별 월과금사용량연계이력  VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The search VM is created against the main VM's customer info VM with this dialog as
            // its parent. It takes the logged-in user's AsCompanyRole, so customer search follows
            // the same role as the rest of the application.
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.VERTICAL,
            };

            // A customer picked in the search VM is pushed into QueryParameterVM.SelectedSuyongga,
            // which QueryAsync requires to be non-null. The null check matters because this
            // handler is attached before QueryParameterVM is assigned a few lines below.
            SuyonggaSearchVM.DataItemSelected += (sender, e) =>
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.SelectedSuyongga = SuyonggaSearchVM.SelectedSuyongga;
                }
            };

            // Reading QueryCommand and ExcelExportCommand here creates them lazily. The parameter
            // VM's buttons and this dialog's properties therefore share the same command
            // instances, and pressing the query button ends up in OnQuery.
            QueryParameterVM = new ManualMeterHistoryManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };

            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

            // In a fresh instance the backing field is still null, so this block runs once per
            // construction and sets up the result list together with all of its event
            // subscriptions.
            if (ManualMeteringResultItemListVM == null)
            {
                // Each row's display name is its metering date formatted as yyyy-MM-dd. Pages are
                // fetched through MainVM.DataQueryMeterHistoryByManualMeterHistoryManagement
                // whenever the list's page query command runs.
                ManualMeteringResultItemListVM = new ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.MeteringDateTime?.ToString("yyyy-MM-dd"),
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByManualMeterHistoryManagement,
                };
                // Objects that are not MeteringResultItemDtoViewModel always pass the filter, and
                // a blank or whitespace keyword shows every row. Otherwise the match is a
                // case-insensitive substring test on the yyyy-MM-dd text of the row. For example,
                // keyword "05" keeps any row whose formatted date contains 05 in the year, month
                // or day. Every item is assumed to carry a MeteringDateTime value.
                ManualMeteringResultItemListVM.Filter = obj =>
                {
                    if (obj is MeteringResultItemDtoViewModel _vm)
                    {
                        string keyword = ManualMeteringResultItemListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) { return true; }

                        keyword = keyword.ToLower();
                        return _vm.MeteringDateTime!.Value.ToString("yyyy-MM-dd").ToLower().Contains(keyword);
                    }

                    return true;
                };

                // Initialization comes before loading. The load is started without awaiting
                // because a constructor cannot await, so items may arrive after construction
                // returns and are handled by ItemsLoaded.
                ManualMeteringResultItemListVM.InitiaizeVM();
                _ = ManualMeteringResultItemListVM.LoadAsync();

                // Weak subscriptions keep the list VM from holding this dialog alive through its
                // events. Each AddHandler here has a matching RemoveHandler in Dispose(bool) with
                // the same event name and handler, and the two lists must be kept in step when
                // events are added or removed.
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Starts from whatever the list already has selected; with no selection this is
                // null.
                SelectedManualMeteringResultItem = ManualMeteringResultItemListVM.SelectedItem?.Payload;
            }
        }


        /// <summary>
        /// auto generated code
        /// </summary>
        public ViewModelMain MainVM
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo
        {
            get;
            set;
        }

        public SettingByMenu? MenuSetting
        {
            get;
            set;
        }

        /// <summary>
        /// 수용가 검색 VM
        /// </summary>
        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get => _suyonggaSearchVM;
            set => SetProperty(ref _suyonggaSearchVM, value);
        }
        SuyonggaSearchViewModel _suyonggaSearchVM;

        /// <summary>
        /// 수용가별지표_월별 실패수치내역 조회 파라미터 VM
        /// </summary>
        public ManualMeterHistoryManagementQueryParameterDtoViewModel QueryParameterVM
        {
            // QueryAsync and LoadAsync read the selected customer from this instance. The
            // parameter passed to them is only type-checked, so the search handler and LoadAsync
            // must write SelectedSuyongga here for a query to run.
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        ManualMeterHistoryManagementQueryParameterDtoViewModel _queryParameterVM;


        /// <summary>
        /// 수용가별지표_월별 실패수치내역 조회 결과 VM
        /// </summary>
        public ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> ManualMeteringResultItemListVM
        {
            get => _manualMeteringResultItemListVM;
            set => SetProperty(ref _manualMeteringResultItemListVM, value);
        }
        ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> _manualMeteringResultItemListVM;

        /// <summary>
        /// 수용가 정보VM
        /// (데이터 컨텍스트 용도)
        /// </summary>
        public MeteringResultItemDtoViewModel SelectedManualMeteringResultItem
        {
            // Holds the row the user is working with. It is set by row selection and, when the
            // grid selects by cell, by cell selection. ItemsLoaded resets it to null on every
            // newly loaded page.
            get => _selectedManualMeteringResultItem;
            set => SetProperty(ref _selectedManualMeteringResultItem, value);
        }
        MeteringResultItemDtoViewModel _selectedManualMeteringResultItem;

        /// <summary>
        /// 직전에 조회한 파라미터
        /// </summary>
        public PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            // QueryAsync sets this to a fresh request before running a query. ItemsLoaded then
            // overwrites it with the list VM's PageQueryDelegateParameter, so after a load it
            // describes the page actually shown.
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// auto generated code
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        RelayCommand<object> _excelExportCommand;

        /// <summary>
        /// The export command is enabled only when a command parameter is bound. A null parameter
        /// disables it, and OnExcelExport repeats the check because Execute can be called without
        /// CanExecute.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An async void handler has no caller to receive exceptions, so any failure is caught and
        /// written to the error log instead of escaping to the dispatcher. The export request is
        /// logged with its parameter.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) { return; }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// auto generated code
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        RelayCommand<object> _queryCommand;
        /// <summary>
        /// Querying is always enabled. Checks for a missing parameter VM or an unselected customer
        /// happen inside QueryAsync, which reports them to the user in an alert.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// The command parameter obj is only logged. The query always runs with this dialog's
        /// QueryParameterVM, whatever the button binds as its parameter.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) { return; }

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryParameterVM);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// auto generated code
        /// </summary>
        public ICommand RegisterManualMeteringCommand => _registerManualMeteringCommand ?? (_registerManualMeteringCommand = new RelayCommand<object>(OnRegisterManualMetering, CanRegisterManualMetering));
        RelayCommand<object>? _registerManualMeteringCommand;

        /// <summary>
        /// auto generated code
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterManualMetering(object? obj)
        {
            return true;
        }
        /// <summary>
        /// Logs the registration request with its parameter inside the same catch-all used by the
        /// other async void command handlers.
        /// </summary>
        private async void OnRegisterManualMetering(object obj)
        {
            try
            {
                if (!CanRegisterManualMetering(obj)) { return; }

                LogUtil.AddLog($"수기검침 내역 등록: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// auto generated code
        /// </summary>
        public ICommand RemoveCommand => _removeCommand ?? (_removeCommand = new RelayCommand<object>(OnRemove, CanRemove));
        RelayCommand<object>? _removeCommand;
        /// <summary>
        /// Removal is enabled only for a non-empty sequence of MeteringResultItemDtoViewModel. A
        /// null parameter, an empty sequence or a single item object all disable the command.
        /// </summary>
        private bool CanRemove(object? obj)
        {
            if (obj is IEnumerable<MeteringResultItemDtoViewModel> manualMeteringResultItemList)
            {
                return !manualMeteringResultItemList.IsNullOrEmpty();
            }
            return false;
        }

        [Obsolete]
        private async void OnRemove(object obj)
        {
            try
            {
                if (!CanRemove(obj)) { return; }

                LogUtil.AddLog($"{Res.common_Delete}: obj={obj}");

                // Declared outside the progress lambda so the lambda can write it and the code
                // after the awaited RunActionInProgressAsync can read it.
                string? errorLog = null;

                if (obj is IEnumerable<MeteringResultItemDtoViewModel> meteringResultItemList)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        progress?.Report($"{Res.common_Begin}");

                        // The results are only read here, after the awaited call inside the
                        // progress action returns.
                        DataQueryResult<SetResponseSingleBaseDto<MeteringResultItemDtoViewModel>> res = await MainVM.DataQueryMeterHistoryByManualMeterHistoryItemRemove(meteringResultItemList, SetType.DELETE, true, true);
                        // Failure is checked at two levels. First the query result itself must
                        // succeed; then the response payload must report success, and a null
                        // ResultData counts as failure because null != true.
                        RunResult result = res.QueryResult;
                        if (!result.IsSuccess)
                        {
                            errorLog = res.ErrorLog;
                            // With a blank server log, the result code, error code and reason are
                            // appended directly. When the server log has text, a dashed separator
                            // line is put between it and the appended details.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog += $"\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }
                        else if (res.ResultData?.IsSuccess != true)
                        {
                            // Falls back to a fixed failure message when the server returned no
                            // log of its own.
                            errorLog = string.IsNullOrWhiteSpace(res.ErrorLog) ? "검침 이력 삭제에 실패했습니다." : res.ErrorLog;
                        }

                        progress?.Report($"{Res.common_End}");



                    }, Res.common_OnQuery);


                    // Any non-blank errorLog means the delete failed in one of the two ways above.
                    // It is logged and shown in an alert, and no reload is sent.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                    else
                    {
                        // The target list includes this dialog's own menu type, so the reload
                        // handler registered in InitMessaging also re-queries this dialog. Other
                        // views registered for the interest-group menu refresh too.
                        var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>([MenuType.수용가별종합정보_월과금연계이력, MenuType.관심그룹, MenuType.수용가별종합정보_월과금연계이력],
                                                                                          MenuType.수용가별종합정보_월과금연계이력);
                        MessagingService.SendMessage(reloadMsg);
                    }

                    return;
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

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Only a ManualMeterHistoryManagementQueryParameterDtoViewModel is accepted as the load
        /// parameter. Its selected customer is copied into this dialog's QueryParameterVM and a
        /// query runs. Any other value, including null, is logged as a type mismatch and nothing is
        /// queried.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is ManualMeterHistoryManagementQueryParameterDtoViewModel queryParam)
            {
                QueryParameterVM.SelectedSuyongga = queryParam.SelectedSuyongga;

                await QueryAsync(loadParam);
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";

                LogUtil.AddLog(LogStr, LogType.ERROR);
            }
        }

        /// <summary>
        /// Forwards the stored LoadParam property rather than the loadParam argument. The reload
        /// message handler calls this with no argument, so the stored value is what reaches the
        /// base reload.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// MessagingService is assigned here, and Dispose(bool) later uses it to unregister. Both
        /// message registrations therefore depend on this method having run.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Reacts only to reload requests whose TargetList contains this dialog's menu
                // type. This also covers the message OnRemove sends after a successful delete.
                if (message != null && message.TargetList.Contains(MenuType.수용가별종합정보_월과금연계이력))
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);

                    await ReLoadAsync(caller: "InitMessaging");
                }
            });

            // For multi-item selection messages, the message is logged when its TargetMenus
            // include this dialog's menu type.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                if (message != null)
                {
                    var targets = message.TargetMenus;
                    var items = message.Items;

                    if (targets.Contains(MenuType.수용가별종합정보_월과금연계이력))
                    {
                        LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);

                    }
                }
            });
        }

        /// <summary>
        /// Disposal runs before the base Destroyed logic, so the override below detaches event
        /// handlers and message registrations while the list VM and messaging service are still
        /// assigned.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// The disposedValue guard keeps handlers from being removed twice, and handlers are
        /// detached only when disposing is true. The base Dispose is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ManualMeteringResultItemListVM, nameof(ManualMeteringResultItemListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Validation falls through in order: wrong parameter type, then a missing
        /// QueryParameterVM, then no selected customer. Each failure writes a message to LogStr,
        /// and any non-blank LogStr after the branches is logged and alerted. LogStr is shared with
        /// LoadAsync, so the finally block clears it for the next call.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is ManualMeterHistoryManagementQueryParameterDtoViewModel queryParamVM)
                {
                    if (QueryParameterVM == null)
                    {
                        LogStr = "조회 파라미터가 없습니다!";
                    }
                    else
                    {
                        if (QueryParameterVM.SelectedSuyongga == null)
                        {
                            LogStr = $"{Res.common_NoSelectedSuyongga} \r\n수용가를 검색하여 대상 수용가를 선택하세요!";
                        }
                        else
                        {
                            // The page query runs inside a progress overlay labelled with the
                            // common on-query text. Begin and End are reported around it, so the
                            // overlay stays up until the page command returns.
                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                                progress?.Report($"{Res.common_Begin}");

                                if (ManualMeteringResultItemListVM != null)
                                {
                                    int? currentPageIndex = ManualMeteringResultItemListVM.CurrentPageIndex;
                                    int? totalPagesCount = ManualMeteringResultItemListVM.TotalPagesCount;
                                    if (ManualMeteringResultItemListVM.PageQueryDelegateParameter != null)
                                    {
                                        var pageQueryDelegateParameter = ManualMeteringResultItemListVM.PageQueryDelegateParameter;
                                    }
                                }

                                // Every query starts from a new request built from
                                // QueryParameterVM with AsAsync set to false. The earlier value of
                                // LastPageQueryParam is replaced rather than reused.
                                LastPageQueryParam = new PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100,
                                                                                                                                             QueryParameterVM)
                                {
                                    AsAsync = false,
                                };
                                // The page command runs on a thread-pool thread. Awaiting Task.Run
                                // keeps the End report and the overlay close until Execute
                                // returns. Because of this, list events such as ItemsLoaded can be
                                // raised off the UI thread.
                                await Task.Run(() => ManualMeteringResultItemListVM.PageQueryCommand.Execute(LastPageQueryParam));

                                progress?.Report($"{Res.common_End}");

                            }, Res.common_OnQuery);
                        }
                    }
                }
                else
                {
                    string errorStr = $"loadParam type mismatch: {loadParam}";
                    // A mismatch message is appended under a dashed separator when LogStr already
                    // holds text, so earlier messages are kept and shown together.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = errorStr;
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{errorStr}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared on every exit path: here before the alert, in the catch
                    // block and again in finally.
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
                LogStr = "";

                IsBusy = false;
            }
        }

        /// <summary>
        /// Only failed runs are reported. The alert is posted through BeginInvoke rather than shown
        /// directly, because this handler can run on whichever thread raised the event, as the
        /// thread ID in the log shows.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult result = e.RunResult;
            if (!result.IsSuccess)
            {
                string errLog = null;
                errLog = result.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });

            }
        }

        /// <summary>
        /// Each newly loaded page clears the current selection and records the list VM's page
        /// request in LastPageQueryParam. PaginationInfo is then set to a load summary. For
        /// example, 12 loaded rows with no AttachedData give the text "신규 데이터 로드: 12항목 /  ".
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {ManualMeteringResultItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            SelectedManualMeteringResultItem = null;

            if (ManualMeteringResultItemListVM != null)
            {
                int itemCount = ManualMeteringResultItemListVM.Items.Count();

                if (ManualMeteringResultItemListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = ManualMeteringResultItemListVM.PageQueryDelegateParameter;
                }

                if (!ManualMeteringResultItemListVM.Items.IsNullOrEmpty())
                {
                    int count = ManualMeteringResultItemListVM.Items.Count();

                    foreach (var item in ManualMeteringResultItemListVM.Items)
                    {
                    }
                }

                ManualMeteringResultItemListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(ManualMeteringResultItemListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Writes the total number of rows in the collection view and the size of each change to
        /// the log. Nothing runs when the list has no collection view yet.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collectionView = ManualMeteringResultItemListVM.ItemCollectionView;
            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = ManualMeteringResultItemListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// Only the first item of the event is used. Its date and its day status display name go
        /// into PaginationInfo, and its payload becomes SelectedManualMeteringResultItem. An empty
        /// selection leaves the previous selection and text as they were.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {ManualMeteringResultItemListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                ManualMeteringResultItemListVM.PaginationInfo = $"{selectedItem.Payload.MeteringDateTime!.Value.ToString("yyyy-MM-dd")}/{selectedItem.Payload.MeteringStatusByDay.GetDisplayAttributeInfo(DisplayAttrType.NAME)}";

                SelectedManualMeteringResultItem = selectedItem.Payload;
            }
        }

        /// <summary>
        /// PaginationInfo is rebuilt from all currently checked items, not just the items in this
        /// event. Their yyyy-MM-dd dates are joined through AggregatedPrint with a comma separator.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var checkedItem = e.Items.FirstOrDefault();

            ManualMeteringResultItemListVM.PaginationInfo = ManualMeteringResultItemListVM.CheckedItems.Select(i => $"{i.Payload.MeteringDateTime!.Value.ToString("yyyy-MM-dd")}").AggregatedPrint(false, ",", 1, "항목");
        }

        /// <summary>
        /// Reads the grid's CurrentCell rather than the event's cells. A valid cell yields its row
        /// item and column details, and a null column header is logged as TemplateCol.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {ManualMeteringResultItemListVM.SelectionMode} / {ManualMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<MeteringResultItemDtoViewModel> selectedItem = null;

            var cell = ManualMeteringResultItemListVM.CurrentCell;
            if (cell.IsValid)
            {
                selectedItem = cell.Item as SelectableItemViewModel<MeteringResultItemDtoViewModel>;
                isFrozen = cell.Column.IsFrozen;
                displayIndex = cell.Column.DisplayIndex;
                displanName = cell.Column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // The selected row is changed only when the grid selects by cell; in other modes
            // ItemSelectionChanged sets it. In cell mode an invalid current cell, or a row that is
            // not a SelectableItemViewModel, sets the selection to null.
            if (ManualMeteringResultItemListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedManualMeteringResultItem = selectedItem?.Payload;
            }
        }

        /// <summary>
        /// Logs the column of the first double-clicked cell and, when the event carries a row item,
        /// that row's metering date in yyyy-MM-dd form.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {ManualMeteringResultItemListVM.SelectionMode} / {ManualMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            bool valid = cell.IsValid;
            var colum = cell.Column;
            var item = cell.Item;
            bool frozen = colum.IsFrozen;
            int displayIndex = colum.DisplayIndex;
            string displanName = colum.Header?.ToString() ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={frozen}");

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem.MeteringDateTime!.Value.ToString("yyyy-MM-dd")}");
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {

        }
    }
}
