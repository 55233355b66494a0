/*
 * Runs a dialog that lists remote unit records in a paged list and acts on them. The constructor
 * builds a query-parameter view model and a list view model whose PageQueryDelegate is
 * MainVM.DataQueryRemoteUnitRegistManagement, then subscribes to the list's events through
 * WeakEventManager. LoadAsync and incoming reload messages both go through QueryAsync, which asks
 * the list for page 1 of 100 rows using QueryParameterVM. Commands export the current page or
 * every page to Excel, download an uploaded file or its verification results, and open related
 * menus through the overlay. Dispose removes the event handlers, clears the list's delegates and
 * unregisters the reload message.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Collections;
using System.Data;
using System.Windows.Interop;
using System.Windows.Forms;

namespace NorveVio
{
    using RemoteUnitListViewModel = DorleZo.ItemsControlViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>;

    /// <summary>
    /// One list view model (SuyonggaTotalInfoListVM) and one query parameter view model are shared
    /// by all commands; queries and exports read QueryParameterVM when they run, so replacing it in
    /// LoadAsync changes every later query.
    /// </summary>
    public class RemoteUnitRegistManagementViewModel : DialogViewModel
    {
        public RemoteUnitRegistManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기등록관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "원격단말기 등록관리";
            // Reading ExcelExportCommand and QueryCommand here creates both lazy relay commands,
            // so the parameter view model's buttons and this class use the same command instances.
            QueryParameterVM = new RemoteUnitRegistManagementQueryParameterDtoViewModel(this) { ExcelExportCommand = ExcelExportCommand, QueryCommand = QueryCommand };

            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new RemoteUnitListViewModel(this)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryRemoteUnitRegistManagement
                };
                // A filter that accepts every item, so the list shows each row the page query
                // returns.
                SuyonggaTotalInfoListVM.Filter = (obj) => true;
                SuyonggaTotalInfoListVM.InitiaizeVM();
                // A constructor cannot await, so LoadAsync is started without waiting and the
                // handlers below are attached after it begins.
                SuyonggaTotalInfoListVM.LoadAsync();

                // Weak subscriptions keep the list from holding this view model alive; Dispose
                // removes these eight handlers by the same event names and delegates, so any event
                // added here needs a matching RemoveHandler there.
                WeakEventManager<RemoteUnitListViewModel, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<RemoteUnitListViewModel, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<RemoteUnitListViewModel, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<RemoteUnitListViewModel, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Seeds the selection from the list's current item, if any; the getter overrides
                // it whenever exactly one row is loaded.
                SelectedRemoteUnit = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
                SuyonggaTotalInfoListVM.FrozenColumnCount = 1;
            }
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Runs after the base handler and opens the MANUAL_WEB menu, passing ManualLinkUrl as
            // the last argument.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        private RemoteUnitRegistManagementQueryParameterDtoViewModel _queryParameterVM;
        public RemoteUnitRegistManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private ItemsControlViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        private SuyonggaTotalInfoDtoViewModel _selectedRemoteUnit;
        /// <summary>
        /// With exactly one item in the list, each read replaces the stored value with the first
        /// raw item, so a value set earlier is not returned; with zero or several items the last
        /// set value is returned. Reading needs SuyonggaTotalInfoListVM to be set.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedRemoteUnit
        {
            get
            {
                if (HasSingleRmunit)
                {
                    _selectedRemoteUnit = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedRemoteUnit;
            }
            set => SetProperty(ref _selectedRemoteUnit, value);
        }
        private bool _hasSingleRmunit;
        /// <summary>
        /// Recomputed from the list's Items count on every read; the backing field only keeps the
        /// last answer.
        /// </summary>
        public bool HasSingleRmunit
        {
            get
            {
                _hasSingleRmunit = (SuyonggaTotalInfoListVM.Items.Count == 1);
                return _hasSingleRmunit;
            }
        }
        public bool HasNoRmUnit
        {
            get
            {
                // True when the list's Items collection is empty.
                return ( SuyonggaTotalInfoListVM.Items.Count <= 0);
            
            }
        }
        
        /// <summary>
        /// Holds the parameter of the most recent QueryAsync request (page 1, size 100); the list's
        /// PageQueryCommand is executed with this same object.
        /// </summary>
        private PaginationQueryItemViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        private SuyonggaTotalInfoDtoViewModel _selectedHistory;
        /// <summary>
        /// Set by ItemSelectionChanged to the first selected payload, or to null when that payload
        /// has no SuyonggaInfo.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedHistory
        {
            get => _selectedHistory;
            set => SetProperty(ref _selectedHistory, value);
        }
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// Rows gathered for Excel output, one dictionary per row. OnExcelExport and
        /// AvaildUploadFileSave each assign a new list before filling it, so only the rows of the
        /// current export are held.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// Created on first read and cached; the constructor's read makes it exist before any view
        /// binds to it.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private bool CanExcelExport(object obj)
        {
            // Returns true in every case, so this command is never disabled.
            return true;
        }

        /// <summary>
        /// Async void, so callers cannot await it and any exception ends up in the catch at the
        /// bottom as a log entry only.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                    return;

                // Checks the loaded page, not TotalItemsCount: an empty current page stops both
                // export modes before the choice dialog is shown.
                if (this.SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // Reset before the dialog so rows from an earlier export are not carried into this
                // one.
                dics = new List<Dictionary<string, string>>();
                // Three buttons: current page, all records, cancel. The OK branch exports the
                // current page, and the Apply result branch below exports all records. Any other
                // result writes nothing.
                var yeOrNoTypeResult = DialogManager.ConfirmAlt(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });
                if (yeOrNoTypeResult.Value == DialogReturnType.OK)
                    {
                   
                    // A null or empty path means the save dialog was dismissed, so nothing runs.
                    string filepath = UtilExcel.OpenExcelSaveDialog("원격단말기등록관리_현재");
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);
                        // Only row conversion runs on a worker thread; building the DataTable and
                        // writing the file happen after it inside the progress action.
                        await Task.Run(() =>
                        {
                        
                                // Uses only the Items now in the list, that is, the loaded page.
                                foreach (var model in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                {
                                    var dic = new Dictionary<string, string>();
                                    ExcelConvertManager.FixColumnAdd(MenuType.원격단말기등록관리, dic, model);
                                    // Each row starts with the fixed columns from FixColumnAdd,
                                    // then gets one entry per column marked IsSelected in this
                                    // menu's column filter list, in list order; FirstOrDefault
                                    // keeps the first pair CheckColumnByDic returns for that
                                    // column.
                                    dic.AddRange(MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.원격단말기등록관리].Where(i => i.IsSelected).Select(i => ExcelConvertManager.CheckColumnByDic(i, model, MenuType.원격단말기등록관리).FirstOrDefault()));
                                    dics.Add(dic);
                                }
                        });
                        var dataTable = UtilExcel.ConvertToDataTable(dics);
                        // Writes the single table to the chosen path under the given sheet name.
                        UtilExcel.PagingExcelExport(filepath, "원격단말기등록관리", null, dataTable);
                        progress?.Report(Res.common_Excel + ": " + Res.common_End);

                    }, message: "");

                    return;
                }
                else if (yeOrNoTypeResult.Value == DialogReturnType.APPLY)
                {
                    // Same rule as the current-page branch: no path, no export.
                    string filepath = UtilExcel.OpenExcelSaveDialog("원격단말기등록관리_전체");
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin ?? "");

                        // Page count at 500 rows per page, rounded up: a TotalItemsCount of 1201
                        // gives 2.402, ceiling 3, so pages 1, 2 and 3 are fetched. A total of 0
                        // gives Range(1, 0), and no page is requested.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                        var pagelist = Enumerable.Range(1, totalpage);
                        foreach (var num in pagelist)
                        {
                            // Calls MainVM directly rather than the list's PageQueryCommand, with
                            // the current QueryParameterVM and a page size of 500, independent of
                            // the list's 100-row paging.
                            var param = new PaginationQueryItemViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, num, 500, QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {num}/{totalpage}");
                            var resultData = await this.MainVM.DataQueryRemoteUnitRegistManagement(param, false);
                            // A failed page stops the export with an alert, so no file is written
                            // with those rows missing.
                            if (!resultData.QueryResult.IsSuccess)
                            {
                                string errLog = $"{resultData.ErrorLog}\r\n- {resultData.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultData.QueryResult.ResultErrorCodeDisplay})\r\n- {resultData.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // The alert is queued through BeginInvoke rather than shown inline
                                // from the progress action.
                                this.BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {num}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            if (resultData.QueryResult.IsSuccess)
                            {
                                var result = resultData.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");
                                // An empty page adds no rows, and the loop moves on to the next
                                // page.
                                if (result.IsNullOrEmpty() == false)
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var model in result)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.원격단말기등록관리, dic, model);
                                            dic.AddRange(MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.원격단말기등록관리].Where(i => i.IsSelected).Select(i => ExcelConvertManager.CheckColumnByDic(i, model, MenuType.원격단말기등록관리).FirstOrDefault()));
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            // Waits 100 ms before requesting the next page.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // Rows from all pages are converted and written once, after the last page,
                        // so the full result set stays in memory until the write ends.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "원격단말기등록관리");

                    }, message: "");

                }
            }
            catch (Exception ex)
            {
                // Any exception, from the dialogs, the queries or the file write, ends the export
                // here with a log entry and no alert to the user.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        public bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// A missing QueryParameterVM is recorded in LogStr instead of being queried. QueryAsync
        /// clears LogStr in its finally, so after a real query the check below finds it empty and
        /// only the null case reaches the alert.
        /// </summary>
        public async void OnQuery(object obj)
        {
            try
            {
                if (this.CanQuery(obj) == false)
                    return;
                LogUtil.AddLog($"조회:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                LogStr = null;
                // QueryAsync's finally also sets IsBusy to false, so the flag is already cleared
                // when the await returns.
                IsBusy = true;

                if (QueryParameterVM == null)
                {
                    LogStr = "QueryFilterVM is NULL";
                }
                else
                {
                    await QueryAsync(QueryParameterVM);
                }
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(this.Overlay, LogStr);
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                this.IsBusy = false;
            }
        }

        private RelayCommand<object> _newRmunitUploadViewCommand;
        public ICommand NewRmunitUploadViewCommand => _newRmunitUploadViewCommand ?? (_newRmunitUploadViewCommand = new RelayCommand<object>(OnNewRmunitUploadView));

        private async void OnNewRmunitUploadView(object obj)
        {
            try
            {
                LogUtil.AddLog($"신규원격단말기등록및검증: obj={obj}");

                // Awaited, so a failure opening the menu is caught and logged below.
                await this.Overlay.RequestMenu(MenuType.신규원격단말기등록및검증, null, true, null, default, null);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        private RelayCommand<object> _uploadFileDownCommand;
        public ICommand UploadFileDownCommand => _uploadFileDownCommand ?? (_uploadFileDownCommand = new RelayCommand<object>(UploadFileDown));
        
        /// <summary>
        /// The command parameter must be a SuyonggaTotalInfoDtoViewModel; any other value does
        /// nothing. A null RemoteUnitUploadInfo throws on access and is logged by the catch.
        /// </summary>
        private async void UploadFileDown(object obj)
        {
            try
            {
                LogUtil.AddLog($"업로드파일 다운로드: obj={obj}");

                var dto = obj as SuyonggaTotalInfoDtoViewModel;
                if (dto!=null)
                {
                    var dlg = new SaveFileDialog();
                    dlg.FileName = dto.RemoteUnitUploadInfo.UploadFileName;
                    // Only Cancel stops here; any other result carries on with the chosen file
                    // name.
                    if (dlg.ShowDialog() == DialogResult.Cancel)
                        return;

                    // Filled inside the progress action and read after it returns, so the alert
                    // appears once the progress display has ended.
                    string errorLog = null;
                    var path = dlg.FileName;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin ?? "");

                        // Fetches the file stored under this row's upload key, passing 0 and false
                        // as given.
                        var result = await MainVM.DataQueryRemoteUnitUploadFileDown(dto.RemoteUnitUploadInfo.UploadKey, 0, false);
                        var runResult = result.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var resultData = result.ResultData;
                            // A successful result with no data saves nothing and shows no error.
                            if (resultData != null)
                            {
                                UtilExcel.ByteToExcelSave(resultData.FileData, path);
                            }
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            // When ErrorLog is blank, the message starts with a line break
                            // followed by the code and reason; otherwise ErrorLog appears twice
                            // with a dashed line between the copies, then the code and reason.
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            else
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, message: "확인");

                    if (string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogUtil.AddLog(errorLog);
                        DialogManager.Alert(this.Overlay, errorLog);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private RelayCommand<object> _remoteUnitSettingChangeCommand;
        public ICommand RemoteUnitSettingChangeCommand => _remoteUnitSettingChangeCommand ?? (_remoteUnitSettingChangeCommand = new RelayCommand<object>(OnRemoteUnitSettingChange, CanRemoteUnitSettingChange));
        /// <summary>
        /// Enabled only when the parameter is a non-empty sequence of
        /// SuyonggaTotalInfoDtoViewModel; the handler then works from the list's checked items, not
        /// from this parameter.
        /// </summary>
        private bool CanRemoteUnitSettingChange(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitSettingChange(object obj)
        {
            try
            {
                if (CanRemoteUnitSettingChange(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"단말기 일괄설정변경: obj={obj}");

                // The checked set must hold exactly one row: none gives the no-selection toast,
                // two or more give the single-item toast.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    this.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    this.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                    return;
                }

                var selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                // Passes the one checked raw item to the batch-setting menu.
                await this.Overlay.RequestMenu(MenuType.단말기일괄설정변경, null, false, null, default, selectedSuyongga);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }


        public override bool CanManualView(object obj) => base.CanManualView(obj);

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// A query parameter passed in replaces QueryParameterVM and is wired to this instance's
        /// commands, so its buttons drive this view model. Any other or null loadParam keeps the
        /// current parameters. The query runs once in every case.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load finishes before the query runs.
            await base.LoadAsync(loadParam, caller);

            if (loadParam is RemoteUnitRegistManagementQueryParameterDtoViewModel rUnitRegistManagementQueryParameterDto)
            {
                this.QueryParameterVM = rUnitRegistManagementQueryParameterDto;
                this.QueryParameterVM.QueryCommand = this.QueryCommand;
                this.QueryParameterVM.ExcelExportCommand = this.ExcelExportCommand;
            }

            await QueryAsync(QueryParameterVM);
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {

            // Passes the stored LoadParam property to the base reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Registers for reload messages: each message whose TargetList contains this menu type
        /// shows a saved toast and runs the query again with the current parameters. Dispose
        /// unregisters the same message type.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.원격단말기등록관리))
                {
                    this.Overlay.ToastAsync("저장되었습니다.", NotiLevel.NORMAL);
                    await QueryAsync(QueryParameterVM);
                }
            });


        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so handlers and the message registration are
            // removed first.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Once disposedValue is set, the cleanup is skipped and only the base call runs.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // WeakEventManager removes a handler only when the event name and delegate
                    // match the ones used in the constructor.
                    WeakEventManager<RemoteUnitListViewModel, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<RemoteUnitListViewModel, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<RemoteUnitListViewModel, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<RemoteUnitListViewModel, RemoteUnitListViewModel.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<RemoteUnitListViewModel, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    if (SuyonggaTotalInfoListVM != null)
                    {
                        // Clearing the delegates drops the list's references to MainVM and this
                        // instance before the list is disposed and released.
                        SuyonggaTotalInfoListVM.PageQueryDelegateParameter = null;
                        SuyonggaTotalInfoListVM.PageQueryDelegate = null;
                        SuyonggaTotalInfoListVM.Filter = null;
                        SuyonggaTotalInfoListVM.ShowMemoCommand = null;
                        SuyonggaTotalInfoListVM.Dispose();
                        SuyonggaTotalInfoListVM = null;
                    }
                    
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs a first-page query: loadParam is only type-checked, and the page-1, 100-row
        /// parameter is built from QueryParameterVM, then executed on the list's PageQueryCommand
        /// on a worker thread. A loadParam of the wrong type adds to LogStr, which is alerted
        /// below. The finally clears LogStr and IsBusy whether the query succeeded, failed or
        /// threw.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is RemoteUnitRegistManagementQueryParameterDtoViewModel csParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin ?? "");

                        var param = new PaginationQueryItemViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };
                        LastPageQueryParam = param;

                        await Task.Run(() =>
                        {
                            // Execute runs on a worker thread; results come back to this class
                            // through the list's events, which is why RunCompleted posts its alert
                            // with BeginInvoke.
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                }
                else
                {
                    var log = $"loadParam type mismatch: {loadParam}";
                    // Appends with a dashed separator when LogStr already has text, so several
                    // messages appear in one alert.
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = log ?? "";
                    else
                        LogStr = LogStr + "\r\n---------------\r\n" + log;
                }

                #region [===== ml =====]
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
                #endregion [===== ml =====]
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }




        private RelayCommand<object> _availdUploadFileDownCommand;
        public ICommand AvaildUploadFileDownCommand => _availdUploadFileDownCommand ?? (_availdUploadFileDownCommand = new RelayCommand<object>(OnAvaildUploadFileDown, CanAvaildUploadFileDown));

        public bool CanAvaildUploadFileDown(object obj)
        {
            // Same rule as CanRemoteUnitSettingChange: a non-empty sequence of rows is required.
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs exactly one checked row with a non-blank upload key. It fetches the row
        /// information for that key and hands it to AvaildUploadFileSave, which opens its own save
        /// dialog from inside the progress action.
        /// </summary>
        public async void OnAvaildUploadFileDown(object obj)
        {
            try
            {
                if (CanAvaildUploadFileDown(obj) == false)
                {
                    return;
                }

                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    this.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }
                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    this.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                    return;
                }

                var selectedSuyongga = this.SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                string errorLog = null;
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report($"검증결과 {Res.common_Query}: {Res.common_Begin}");

                    // selectedSuyongga is non-null after the checks above; a null
                    // RemoteUnitUploadInfo would throw here and be logged by the catch.
                    var uploadKey = selectedSuyongga?.RemoteUnitUploadInfo.UploadKey;
                    if (string.IsNullOrWhiteSpace(uploadKey))
                    {
                        errorLog = "업로드 키정보가 없습니다!";
                    }
                    else
                    {
                        var result = await MainVM.DataQueryRemoteUnitGetUploadRowInfo(uploadKey, false);
                        if (result.QueryResult.IsSuccess)
                        {
                            var resultData = result.ResultData;
                            if (resultData != null)
                            {
                                AvaildUploadFileSave(selectedSuyongga, resultData);
                            }
                        }
                        else
                        {
                            // A failed query with a null ErrorLog leaves errorLog empty, so no
                            // alert follows.
                            errorLog = result.ErrorLog??"";
                            LogUtil.AddLog(errorLog);
                        }
                    }

                    progress?.Report($"검증결과 {Res.common_Query}: {Res.common_End}");

                }, message: "등록관리");

                if (string.IsNullOrWhiteSpace(errorLog) == false)
                {
                    LogUtil.AddLog(errorLog);
                    DialogManager.Alert(this.Overlay, errorLog);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                this.IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }




        /// <summary>
        /// Writes one row per VerificationResult entry, each built by FixColumnAdd from that entry
        /// and the list row. An empty result still calls ConvertToDataTable and ResultExcelDown
        /// with no rows. Exceptions are logged here, so they never reach the caller's errorLog.
        /// </summary>
        void AvaildUploadFileSave(SuyonggaTotalInfoDtoViewModel history, NewRemoteUnitRegistDtoViewModel dto)
        {
            try
            {
                // The default file name is the uploaded file's name plus a fixed suffix; an empty
                // path means the dialog was dismissed.
                var filepath = UtilExcel.OpenExcelSaveDialog(history.RemoteUnitUploadInfo.UploadFileName + "_검증결과");
                if(filepath.IsNullOrEmpty())
                    return;

                dics = new List<Dictionary<string, string>>();
                if (dto.VerificationResult.Any())
                {
                    foreach (var model in dto.VerificationResult)
                    {
                        var dic = new Dictionary<string, string>();
                        ExcelConvertManager.FixColumnAdd(dic, model, history);
                        dics.Add(dic);
                    }
                }

                var dataTable = UtilExcel.ConvertToDataTable(dics);
                UtilExcel.ResultExcelDown(dataTable, filepath);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                this.IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }


        void RunCompleted(object sender, RunResultEventArgs e)
        {
            // Only failures are acted on. The query runs through Task.Run, so this can arrive off
            // the UI thread, and the alert is queued with BeginInvoke.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;
            if (runResult.IsSuccess == false)
            {
                string errLog = null;

                errLog = runResult.Reason;

                this.BeginInvoke(() => { DialogManager.Alert(this.Overlay, errLog); });
            }
        }

        void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if(this.SuyonggaTotalInfoListVM!=null)
            {
                var newItemCount = this.SuyonggaTotalInfoListVM.Items.Count();
                // Shows the loaded item count; the second part is the literal text AttachedData
                // when the list has attached data, and empty otherwise.
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newItemCount}항목 / {((this.SuyonggaTotalInfoListVM.AttachedData != null) ? nameof(this.SuyonggaTotalInfoListVM.AttachedData) : null)} ";
            }
        }

        void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var listView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (listView != null)
            {
             
                // Logging only; nothing is logged when the collection view is null.
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        void ItemSelectionChanged(object sender, RemoteUnitListViewModel.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // Only the first item in the event is used. A null first item leaves SelectedHistory
            // as it was.
            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                if (item.Payload.SuyonggaInfo != null)
                {
                    // PaginationInfo shows the first selected row's title and MeterManId.
                    this.SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
                    this.SelectedHistory = item.Payload;
                }
                else
                    this.SelectedHistory = null;
            }


        }

        void ItemCheckedChanged(object sender, RemoteUnitListViewModel.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            // Lists the titles of every checked item, joined by AggregatedPrint; a checked item
            // without SuyonggaInfo adds a null entry.
            this.SuyonggaTotalInfoListVM.PaginationInfo = this.SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint();
        }

        void SelectedCellCollectionChanged(object sender, RemoteUnitListViewModel.CellSelectionChangedEventArgs e)
        {
        }

        async void CellDoubleClick(object sender, RemoteUnitListViewModel.CellDoubleClickEventArgs e)
        {
        }
        void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
    }
}
