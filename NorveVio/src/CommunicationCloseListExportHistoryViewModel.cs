/*
 * Drives a dialog with two paged lists: a history list filled by
 * MainVM.DataQueryCommunicationCloseListExportHistory from the filters in QueryParameterVM, and a
 * detail list filled by MainVM.DataQueryCommunicationCloseListExportDetailHistory. The detail list
 * is keyed on the CancelExportKey of the history row the user selects. Commands cover the rest of
 * the screen: Excel export (either the loaded rows, or every page re-queried into files of 10000
 * rows each), uploading one file against the selected history row, saving a row's attached file,
 * and opening the change-history view for one checked detail row. The constructor builds both
 * lists and subscribes weak event handlers, and Dispose removes them again. LogStr and IsBusy are
 * shared by all the query paths: they are set during a run, any message in LogStr is shown as an
 * alert, and both are reset in finally blocks.
 */
using System.Collections.Specialized;
using System.IO;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.DependencyInjection;
using static System.Net.Mime.MediaTypeNames;
using System.Data;
using System.Windows.Forms;

namespace NorveVio;
/// <summary>
/// Dialog view model that owns the history list, the detail list, the query filters and the
/// commands acting on them. It relies on its parent being a ViewModelMain for all server queries.
/// </summary>
public class CommunicationCloseListExportHistoryViewModel : DialogViewModel
{
    /// <summary>
    /// Set in the constructor by casting the parent. It is null when the parent is not a
    /// ViewModelMain, yet the constructor reads the page query delegates from it, so a
    /// ViewModelMain parent is a precondition.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Filter values for the history query. The same instance is passed as the query payload for
    /// the first-page query and for every page of the full Excel export.
    /// </summary>
    private CommunicationCloseListExportHistoryQueryParameterDtoViewModel _queryParameterVM;
    public CommunicationCloseListExportHistoryQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    /// <summary>
    /// History list: its query parameter is the filter view model and each row wraps a
    /// SuyonggaTotalInfoDtoViewModel payload.
    /// </summary>
    private ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _historyVM;
    public ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> HistoryVM
    {
        get => _historyVM;
        set => SetProperty(ref _historyVM, value);
    }

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    /// <summary>
    /// Current history row, which supplies the CancelExportKey for detail queries and uploads.
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            // When the list holds exactly one item, the getter overwrites the stored value with
            // that item on every read. With one row loaded it is returned even if the setter last
            // stored null; with zero or several rows the last stored value is returned.
            if (HasSingleSuyongga == true)
            {
                _selectedSuyongga = HistoryVM.RawItems.First();
            }

            return _selectedSuyongga;
        }
        set => SetProperty(ref _selectedSuyongga, value);
    }

    private bool _hasSingleSuyongga = false;
    /// <summary>
    /// Recomputed from HistoryVM.Items on every read; the backing field only keeps the last
    /// computed answer. Both this and SelectedSuyongga read HistoryVM, so neither can be read
    /// before the constructor has built it.
    /// </summary>
    public bool HasSingleSuyongga
    {
        get
        {
            _hasSingleSuyongga = HistoryVM.Items.Count() == 1;

            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// Items.Count() cannot be negative, so this is true exactly when the history list has no
    /// items.
    /// </summary>
    public bool HasNoSuyongga
    {
        get
        {
            return HistoryVM.Items.Count() <= 0;
        }
    }

    /// <summary>
    /// Detail list: its query parameter is a request DTO carrying the CancelExportKey of the
    /// selected history row, and its rows use the same payload type as the history list.
    /// </summary>
    private ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel> _detailHistoryVM;
    public ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel> DetailHistoryVM
    {
        get => _detailHistoryVM;
        set => SetProperty(ref _detailHistoryVM, value);
    }
    private SuyonggaTotalInfoDtoViewModel _selectedHistory;
    /// <summary>
    /// Current detail row, set from the detail list's selection events.
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedHistory
    {
        get
        {
            // Falls back lazily to the first raw item only while nothing is stored. If RawItems is
            // also empty at that point, First throws InvalidOperationException.
            if (_selectedHistory == null)
            {
                _selectedHistory = DetailHistoryVM.RawItems.First();
            }

            return _selectedHistory;
        }
        set => SetProperty(ref _selectedHistory, value);
    }

    /// <summary>
    /// The pagination request last built by QueryAsync: designated page 1 with 100 rows, carrying
    /// QueryParameterVM.
    /// </summary>
    private PaginationQueryItemViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
    public PaginationQueryItemViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    /// <summary>
    /// Order matters here. QueryParameterVM is built first, and reading ExcelExportCommand and
    /// QueryCommand creates those commands so the filter view shares the same instances. Then each
    /// list is built, initialised, started loading and subscribed.
    /// </summary>
    public CommunicationCloseListExportHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신해지 목록 출력이력 VM";

        MainVM = parentViewModel as ViewModelMain;

        // The filter view model is created with a null parent; it only receives references to this
        // view model's two commands.
        QueryParameterVM = new(null)
        {
            ExcelExportCommand = ExcelExportCommand,
            QueryCommand = QueryCommand,
        };

        // In a freshly constructed instance both list properties are still null, so this block and
        // the detail one each run once.
        if (HistoryVM == null)
        {
            HistoryVM = new(this)
            {
                IsTitleVisible = false,
                PageQueryDelegate = MainVM.DataQueryCommunicationCloseListExportHistory,
            };

            // InitiaizeVM runs before loading starts. The task from LoadAsync is discarded, so the
            // constructor carries on while the list loads.
            HistoryVM.InitiaizeVM();
            HistoryVM.LoadAsync();

            // The handlers are attached by event name through WeakEventManager, so the list does
            // not hold a strong reference to this view model. The names must match the list's
            // event names exactly, and Dispose removes the same eight pairs.
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(HistoryVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(HistoryVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(HistoryVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(HistoryVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(HistoryVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(HistoryVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(HistoryVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(HistoryVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Null when the list has no selected item yet. The setter just stores it, and the
            // SelectedSuyongga getter still substitutes the sole item when only one row is loaded.
            SelectedSuyongga = HistoryVM.SelectedItem?.Payload;
        }

        // Same setup as the history list: each subscribed event is routed to its ByDetail handler,
        // and DetailHistoryVM.PageQueryCommand is later driven by ItemSelectionChanged.
        if (DetailHistoryVM == null)
        {
            DetailHistoryVM = new(this)
            {
                IsTitleVisible = false,
                PageQueryDelegate = MainVM.DataQueryCommunicationCloseListExportDetailHistory,
            };

            DetailHistoryVM.InitiaizeVM();
            DetailHistoryVM.LoadAsync();

            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(DetailHistoryVM, "RunCompleted", RunCompletedByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(DetailHistoryVM, "ItemsLoaded", ItemsLoadedByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(DetailHistoryVM, "ItemCollectionChanged", ItemCollectionChangedByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(DetailHistoryVM, "ItemSelectionChanged", ItemSelectionChangedByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(DetailHistoryVM, "ItemCheckedChanged", ItemCheckedChangedByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(DetailHistoryVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(DetailHistoryVM, "CellDoubleClick", CellDoubleClickByDetail);
            WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(DetailHistoryVM, "BookMarkStatusChanged", BookMarkStatusChangedByDetail);

            // Goes through the setter, so a null payload is stored as null and the getter's
            // first-item fallback applies on the next read.
            SelectedHistory = DetailHistoryVM.SelectedItem?.Payload;
        }
    }

    /// <summary>
    /// Created on first access and reused afterwards. CanExcelExport returns true, so the command
    /// is always enabled.
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
    private RelayCommand<object> _excelExportCommand;
    private bool CanExcelExport(object obj)
    {
        return true;
    }
    /// <summary>
    /// This handler is async void, so the catch block is the only place its failures surface; they
    /// are logged rather than rethrown. The OK choice writes the rows currently in HistoryVM to one
    /// file, and the APPLY choice re-queries all pages into numbered files.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (CanExcelExport(obj) == false)
                return;

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            // The three buttons are read by position: "현재" (current) maps to OK, "전체" (all) maps
            // to APPLY, and "취소" (cancel) maps to neither, so that choice does nothing.
            DialogReturnType? result = DialogManager.ConfirmAlt(base.Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, null);
            if (result == DialogReturnType.OK)
            {
                // An empty path means the save dialog was cancelled, and the export stops before
                // any progress run begins.
                var filepath = UtilExcel.OpenExcelSaveDialog("통신해지목록출력관리");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                // RunActionInProgressAsync wraps the export in a progress run; the begin and end
                // texts are reported through its progress reporter.
                await RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    // Each row becomes a dictionary from column name to cell text;
                    // ConvertToDataTable turns the list into a table after the loop.
                    List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

                    // Rows are built on a thread-pool thread. dics is only read after this await
                    // completes, so the table conversion sees every row.
                    await Task.Run(() =>
                    {
                        // Exports only the items loaded into HistoryVM (the current page), not the
                        // full result on the server.
                        foreach (var item in HistoryVM.Items.Select(c => c.Payload))
                        {
                            var dictionary = new Dictionary<string, string>();

                            // FixColumnAdd puts in the fixed columns first. The columns the user
                            // selected in the app config's filter list for this screen are then
                            // appended in list order, each as the first entry CheckColumnByDic
                            // yields for that row.
                            ExcelConvertManager.FixColumnAdd(MenuType.통신해지_목록_출력이력, dictionary, item, null, false);
                            dictionary.AddRange(MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.통신해지_목록_출력이력].Where(i => i.IsSelected).Select(i => ExcelConvertManager.CheckColumnByDic(i, item, MenuType.통신해지_목록_출력이력).FirstOrDefault()));

                            dics.Add(dictionary);
                        }
                    });

                    // The whole table is written to the chosen path in a single call.
                    var dt = UtilExcel.ConvertToDataTable(dics);

                    UtilExcel.PagingExcelExport(filepath, "통신해지목록출력관리", null, dt);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            else if (result == DialogReturnType.APPLY)
            {
                var filepath = UtilExcel.OpenExcelSaveDialog("통신해지목록출력관리");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Begin}");

                    // Divides by 10000.0 so the partial last page is counted: 25000 rows gives
                    // 2.5, ceiling 3, so pages 1 to 3. A total of 0 gives Range(1, 0), which is
                    // empty, so no file is written.
                    int totalPages = (int)Math.Ceiling(HistoryVM.TotalItemsCount / 10000.0);
                    var numbers = Enumerable.Range(1, totalPages);

                    foreach (var i in numbers)
                    {
                        // Each page gets a fresh request for designated page i with 10000 rows and
                        // the current filters, marked AsAsync.
                        var pageQueryParam = new PaginationQueryItemViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, i, 10000, QueryParameterVM)
                        {
                            AsAsync = true
                        };

                        // The pages are awaited one after another, so the files are queried and
                        // written in page order rather than in parallel.
                        await ExcelQueryAsync(filepath, pageQueryParam);
                    }
                });
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    /// <summary>
    /// Queries one page straight from the server without going through HistoryVM, and writes it to
    /// its own file named after the page index. A loadParam of any other type does nothing except
    /// run the finally block.
    /// </summary>
    public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null)
    {
        try
        {
            if (loadParam is PaginationQueryItemViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel> param)
            {
                // This nests inside the caller's progress run when called from the APPLY branch of
                // OnExcelExport.
                await RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Begin}");
                    progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");
                    LogUtil.AddLog($"Start Excel Export 서버조회시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");
                    var responseData = await MainVM.DataQueryCommunicationCloseListExportHistory(param, false);

                    // A failed query does not throw, so the caller's page loop goes on to the next
                    // page after the alert.
                    if (responseData.QueryResult.IsSuccess == true)
                    {
                        var result = responseData.ResultData.Items;
                        LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");

                        // A page with no rows only writes a log line; no file is created for it.
                        if (result.IsNullOrEmpty() == false)
                        {
                            List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

                            await Task.Run(() =>
                            {
                                foreach (var item in result)
                                {
                                    var dictionary = new Dictionary<string, string>();

                                    // Uses the same column building as the current-page export, so
                                    // both export paths give the same column layout.
                                    ExcelConvertManager.FixColumnAdd(MenuType.통신해지_목록_출력이력, dictionary, item, null, false);
                                    dictionary.AddRange(MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.통신해지_목록_출력이력].Where(i => i.IsSelected).Select(i => ExcelConvertManager.CheckColumnByDic(i, item, MenuType.통신해지_목록_출력이력).FirstOrDefault()));

                                    dics.Add(dictionary);
                                }
                            });

                            DataTable dtExcel = UtilExcel.ConvertToDataTable(dics);

                            // Drops the last five characters, so the path is expected to end in a
                            // five-character extension such as .xlsx. For example,
                            // C:\out\list.xlsx with page 2 becomes C:\out\list, then
                            // C:\out\list_2.xlsx.
                            var withoutExtension = path.Substring(0, path.Length - 5);


                            LogUtil.AddLog("End Excel Export 가공종료/엑셀출력시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");
                            UtilExcel.PagingExcelExport(withoutExtension + $"_{param.TargetPageIndex}.xlsx", "통신해지목록출력관리", null, dtExcel, false);
                            LogUtil.AddLog("End Excel Export 엑셀출력종료: " + DateTime.Now.ToString("HH:mm:ss") + ")");
                        }
                        else
                        {
                            LogUtil.AddLog("Excel Export 서버조회종료 RowCount = 0 ; " + DateTime.Now.ToString("HH:mm:ss") + ")");
                        }
                    }
                    else
                    {
                        // The error text joins the response's ErrorLog with the result code, the
                        // display error code and the reason. The alert is sent through BeginInvoke
                        // so it is shown via the view model's dispatcher rather than from this
                        // run's thread.
                        var errLog = $"{responseData.ErrorLog}\r\n- {responseData.QueryResult.ResultCode}({Res.common_ErrorCode}: {responseData.QueryResult.ResultErrorCodeDisplay})\r\n- {responseData.QueryResult.Reason}";
                        LogUtil.AddLog(errLog);
                        BeginInvoke(() => DialogManager.Alert(base.Overlay, $"엑셀 {param.TargetPageIndex}페이지 출력 실패\r\n{errLog}"));
                    }
                });
            }
        }
        catch (Exception ex)
        {
            // The finally block below also clears LogStr and IsBusy, so IsBusy is false after
            // every page, even inside the outer export run.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }


    /// <summary>
    /// Created on first access; CanQuery returns true, so the command is always enabled.
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
    private RelayCommand<object> _queryCommand;
    public bool CanQuery(object obj)
    {
        return true;
    }
    /// <summary>
    /// Sets IsBusy, runs QueryAsync with the current filters and alerts on any LogStr message.
    /// Failures are caught and logged because this method is async void.
    /// </summary>
    public async void OnQuery(object obj)
    {
        try
        {
            if (CanQuery(obj) == false)
                return;

            LogUtil.AddLog($"조회:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

            LogStr = null;
            IsBusy = true;

            // Without a filter view model no query is sent; only the message below is shown.
            if (QueryParameterVM == null)
            {
                LogStr = "QueryFilterVM is NULL";
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }

            // QueryAsync clears LogStr in its finally block, so after it returns this alert only
            // fires for the missing-filter message set above.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(base.Overlay, LogStr);
            }

            IsBusy = false;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
        }
    }

    /// <summary>
    /// Opens the remote unit change-history menu for a detail row; exactly one detail row must be
    /// checked.
    /// </summary>
    public ICommand RemoteUnitInfoChangeHistoryCommand => _remoteUnitInfoChangeHistoryCommand ??= new RelayCommand<object>(OnRemoteUnitInfoChangeHistory, CanRemoteUnitInfoChangeHistory);
    private RelayCommand<object> _remoteUnitInfoChangeHistoryCommand;
    private bool CanRemoteUnitInfoChangeHistory(object obj)
    {
        return true;
    }
    private async void OnRemoteUnitInfoChangeHistory(object obj)
    {
        try
        {
            if (CanRemoteUnitInfoChangeHistory(obj) == false)
                return;

            LogUtil.AddLog($" 단말기 변동이력: obj={obj}");

            // Works on checked rows, not on the selected row; an empty check set shows a toast and
            // stops.
            if (DetailHistoryVM.CheckedRawItems.IsNullOrEmpty() == true)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                return;
            }

            if (DetailHistoryVM.CheckedRawItems.Count() > 1)
            {
                // The toasts are not awaited; the handler returns right after starting them.
                Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
                return;
            }

            // The history view opens for the single checked detail row, and only if that record
            // has a remote unit with a non-blank RemoteUnitKey.
            var checkedHistory = DetailHistoryVM.CheckedRawItems.First();
            if (checkedHistory.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(checkedHistory.RemoteUnitInfo.RemoteUnitKey))
            {
                DialogManager.Alert(this.Overlay, "설치된 단말기 정보가 없습니다");
                return;
            }

            // The filter view model is created with a null parent and carries the checked record
            // to the history menu.
            var parameter = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(null)
            {
                SuyonggaTotalInfo = checkedHistory,
            };

            // RequestMenu opens the change-history view with this parameter, and it is awaited so
            // a failure lands in the catch below.
            await Overlay.RequestMenu(MenuType.원격단말기_변동이력, null, false, null, MenuType.NONE, parameter);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Uploads one file as cancel-request data for the selected history row. Its guard reuses
    /// CanRemoteUnitInfoChangeHistory, which returns true.
    /// </summary>
    public ICommand RemoteUnitCloseDataUploadCommand => _remoteUnitCloseDataUploadCommand ??= new RelayCommand<object>(OnRemoteUnitCloseDataUpload);
    private RelayCommand<object> _remoteUnitCloseDataUploadCommand;
    private async void OnRemoteUnitCloseDataUpload(object obj)
    {
        try
        {
            if (CanRemoteUnitInfoChangeHistory(obj) == false)
            {
                return;
            }

            LogUtil.AddLog($" 해지신청 자료 업로드: obj={obj}");

            // Reading SelectedSuyongga here picks the sole row automatically when the list holds
            // exactly one item.
            if (SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                return;
            }

            // The dialog opens on the desktop with an all-files filter, and its result is a
            // collection of paths; more than one path is rejected below.
            var files = UtilUI.OpenFileDialog(Res.common_AddFile, Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "All files|*.*", true);

            if (files.IsNullOrEmpty() == true)
            {
                return;
            }

            if (files.Count() > 1)
            {
                // Several files are refused with a message asking for a single zip archive, so the
                // loop below runs at most once.
                LogStr = "다수 파일일 경우, 압축파일(zip)으로 압축 후 업로드 하세요.";
                DialogManager.Alert(base.Overlay, LogStr);
                return;
            }

            foreach (var f in files)
            {
                FileInfo fileInfo = new FileInfo(f);

                if (fileInfo != null)
                {
                    string fileName = System.IO.Path.GetFileName(fileInfo.Name);
                    // The whole file is read into memory and sent as a byte array in the request.
                    var byteArrayFileData = UtilExcel.FileToByteArray(fileInfo.FullName);

                    var request = new RmUnitCancelUploadInfoSetRequestDTO();
                    // The upload is tied to the history row through its CancelExportKey, read
                    // through the nested extension and info view models.
                    request.CancelExportKey = SelectedSuyongga.RmUnitCancelExportInfoExtensionDtoVM.RmUnitCancelExportInfoDtoVM.CancelExportKey;
                    request.FileData = byteArrayFileData;
                    request.FileName = fileName;
                    request.FileType = AttatchedFileType.FILE;

                    // Awaited, so any error alert or list reload from the upload happens before
                    // this handler returns.
                    await CloseReqestFileUploadQueryAsync(request);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = $"파일 추가 실패. fileItem is NULL\r\n- {f}";
                    else
                        LogStr += $"\r\n파일 추가 실패. fileItem is NULL\r\n- {f}";

                    LogUtil.AddLog(LogStr);
                }
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Logs and shows a toast; no file is read or written by this command.
    /// </summary>
    public ICommand ExportFileDownCommand => _exportFileDownCommand ??= new RelayCommand<object>(OnExportFileDown);
    private RelayCommand<object> _exportFileDownCommand;
    private async void OnExportFileDown(object obj)
    {
        try
        {
            LogUtil.AddLog($" 출력파일 다운: obj={obj}");

            Overlay.ToastAsync("준비중입니다.", NotiLevel.IMPORTANT);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Saves the upload file attached to a history row, passed as the command parameter, to a path
    /// the user picks.
    /// </summary>
    public ICommand CloseRegistFileDownCommand => _closeRegistFileDownCommand ??= new RelayCommand<object>(OnCloseRegistFileDown);
    private RelayCommand<object> _closeRegistFileDownCommand;
    private async void OnCloseRegistFileDown(object obj)
    {
        try
        {
            LogUtil.AddLog($" 해지신청 자료 출력: obj={obj}");

            if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                // An empty byte array shows an alert and stops. A null FileData throws
                // NullReferenceException here, which the catch turns into the save-failed alert.
                if (item.RmUnitCancelExportInfoExtensionDtoVM.RmUnitCancelExportUploadFileInfo.FileData.Length == 0)
                {
                    DialogManager.Alert(base.Overlay, "파일이 정보가 없습니다.");
                    return;
                }

                // This is the Windows Forms SaveFileDialog, which is why System.Windows.Forms is
                // imported; the stored file name is offered as the default.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = item.RmUnitCancelExportInfoExtensionDtoVM.RmUnitCancelExportUploadFileInfo.FileName;
                DialogResult result = saveFileDialog.ShowDialog();
                // Only Cancel stops the save; any other dialog result writes the file.
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    // WriteAllBytes replaces any existing file at the chosen path with the stored
                    // bytes.
                    File.WriteAllBytes(saveFileDialog.FileName, item.RmUnitCancelExportInfoExtensionDtoVM.RmUnitCancelExportUploadFileInfo.FileData);
                    DialogManager.Alert(base.Overlay, "파일이 저장되었습니다.");
                }
            }



            // Runs after a successful save and also when obj is not a
            // SuyonggaTotalInfoDtoViewModel.
            Overlay.ToastAsync("준비중입니다.", NotiLevel.IMPORTANT);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            DialogManager.Alert(base.Overlay, "파일 저장중 문제가 발생했습니다.");
        }
    }

    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    /// <summary>
    /// After the base handling, it opens the web manual menu with the base class's ManualLinkUrl;
    /// the returned task is discarded.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

        _ = Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, base.ManualLinkUrl);
    }

    /// <summary>
    /// Loads page 1 of the history list with 100 rows using QueryParameterVM; loadParam is not
    /// read. For example, with 250 matching rows the first 100 are shown and the rest stay on the
    /// server.
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            await RunActionInProgressAsync(async (IProgress<string> progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                progress?.Report($"{Res.common_Begin}");

                // Stored in LastPageQueryParam so the last request can be read back. AsAsync is
                // false here, unlike the 10000-row export pages.
                LastPageQueryParam = new PaginationQueryItemViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };

                // The list's PageQueryCommand is executed from a thread-pool thread rather than
                // directly from the caller.
                await Task.Run(() =>
                {
                    HistoryVM.PageQueryCommand.Execute(LastPageQueryParam);
                });

                progress?.Report($"{Res.common_End}");
            }, message: Res.common_OnQuery);

            // An alert here needs LogStr to have been set during the run; the finally block then
            // clears it and IsBusy.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;

                LogUtil.AddLog(LogStr);
                DialogManager.Alert(base.Overlay, LogStr);
            }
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

    /// <summary>
    /// Sends the upload request through MainVM.DataQueryCloseReqestFileUpload. A success shows a
    /// toast and reloads the screen, and a failure puts the error text into LogStr and shows it as
    /// an alert. A loadParam of any other type only runs the finally block.
    /// </summary>
    public async Task CloseReqestFileUploadQueryAsync(object loadParam)
    {
        try
        {
            // Declared outside the lambda so the failure text built inside the progress run is
            // visible to the check after it.
            string errorLog = null;

            if (loadParam is RmUnitCancelUploadInfoSetRequestDTO req)
            {
                await RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Begin}");
                    progress?.Report($"해지신청 자료 업로드");
                    var qr = await MainVM.DataQueryCloseReqestFileUpload(req, false);

                    if (qr.QueryResult.IsSuccess == true)
                    {
                        Overlay.ToastAsync("해지신청 파일을 업로드 했습니다.");
                    }
                    else
                    {
                        // The alert text combines the response's ErrorLog, when present, with the
                        // result code, display error code and reason.
                        errorLog = qr.ErrorLog;
                        
                        if(string.IsNullOrWhiteSpace(errorLog) == true)
                        {
                            errorLog = $"{errorLog}\r\n- {qr.QueryResult.ResultCode}({Res.common_ErrorCode}: {qr.QueryResult.ResultErrorCodeDisplay})\r\n- {qr.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {qr.QueryResult.ResultCode}({Res.common_ErrorCode}: {qr.QueryResult.ResultErrorCodeDisplay})\r\n- {qr.QueryResult.Reason}";
                        }
                    }

                    if(string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogStr = errorLog;
                    }

                    progress?.Report($"{Res.common_End}");
                }, message: Res.common_OnQuery);

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(base.Overlay, LogStr);
                }
                else
                {
                    // A successful upload triggers a full LoadAsync without awaiting it, which
                    // re-runs the first-page history query so the list reflects the upload.
                    _ = LoadAsync();
                }
            }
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

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    /// <summary>
    /// Also started after each successful upload to refresh the history list.
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // After it finishes, the screen runs its own first-page query.
        await base.LoadAsync(loadParam, caller);

        // QueryAsync ignores its argument, so passing null still queries with the current filters.
        await QueryAsync(null);
    }
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }
    /// <summary>
    /// After the base setup it points MessagingService at the shared MessagingManager instance.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;
    }
    /// <summary>
    /// Disposes first, which removes the weak event handlers, and only then runs the base teardown.
    /// </summary>
    public override void Destroyed()
    {
        base.Dispose();

        base.Destroyed();
    }
    /// <summary>
    /// Removes the same sixteen weak handlers the constructor added, eight per list, but only on
    /// the first explicit dispose. base.Dispose runs in every case.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(HistoryVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(HistoryVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(HistoryVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(HistoryVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(HistoryVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(HistoryVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(HistoryVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(HistoryVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(DetailHistoryVM, "RunCompleted", RunCompletedByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(DetailHistoryVM, "ItemsLoaded", ItemsLoadedByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(DetailHistoryVM, "ItemCollectionChanged", ItemCollectionChangedByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(DetailHistoryVM, "ItemSelectionChanged", ItemSelectionChangedByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(DetailHistoryVM, "ItemCheckedChanged", ItemCheckedChangedByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(DetailHistoryVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(DetailHistoryVM, "CellDoubleClick", CellDoubleClickByDetail);
                WeakEventManager<ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(DetailHistoryVM, "BookMarkStatusChanged", BookMarkStatusChangedByDetail);
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Does nothing on success. On failure the Reason is shown in an alert posted through
    /// BeginInvoke.
    /// </summary>
    private void RunCompleted(object sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        var result = e.RunResult;
        if (!result.IsSuccess)
        {
            string errLog = null;
            // 다른 스레드에서 데이터를 처리하였으므로 UI 업데이트 전에 OnComplete를 UI 스레드에서 실행해야한다.												 
            errLog = result.Reason;

            BeginInvoke(() =>
            {
                // UI 스레드에서 알림창 표시
                DialogManager.Alert(base.Overlay, errLog);
            });
        }
    }

    /// <summary>
    /// Replaces the list's pagination text with the number of loaded items and a marker when
    /// AttachedData is set. The log line above the null check already reads HistoryVM.
    /// </summary>
    private void ItemsLoaded(object sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {HistoryVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        if (HistoryVM != null)
        {
            var itemsCount = HistoryVM.Items.Count();

            HistoryVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {((HistoryVM.AttachedData != null) ? "AttachedData" : "")} ";
        }
    }

    /// <summary>
    /// Only logs the view's count and the change details; the lists themselves are not touched.
    /// </summary>
    private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        var collectionView = HistoryVM.ItemCollectionView;
        if (collectionView != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        }
    }

    /// <summary>
    /// Selecting a history row drives the detail list: it stores the row's payload and queries page
    /// 1 of the details, 100 rows, for that row's CancelExportKey. An empty selection changes
    /// nothing, so the detail list keeps its previous rows.
    /// </summary>
    private async void ItemSelectionChanged(object sender, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {HistoryVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        var firstItem = e.Items.FirstOrDefault();

        if (firstItem != null)
        {
            // Set before the request below, because the request reads the CancelExportKey back
            // through SelectedSuyongga.
            SelectedSuyongga = firstItem.Payload;


            var req = new RmUnitCancelUploadInfoSetRequestDTO()
            {
                CancelExportKey = SelectedSuyongga.RmUnitCancelExportInfoExtensionDtoVM.RmUnitCancelExportInfoDtoVM.CancelExportKey
            };


            var pageQueryParam = new PaginationQueryItemViewModel<RmUnitCancelUploadInfoSetRequestDTO>(PageMoveType.DesignatedPage, 0, 1, 100, req) { AsAsync = false };

            // Async void: the detail query runs on a thread-pool thread and the event raiser does
            // not wait for it.
            await Task.Run(() =>
            {
                DetailHistoryVM.PageQueryCommand.Execute(pageQueryParam);
            });
        }


    }

    /// <summary>
    /// Only logs the number of checked items; checked history rows are not used by any command
    /// here.
    /// </summary>
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// Empty handlers like this one still exist so that every subscribed event has a target to add
    /// and remove.
    /// </summary>
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
    }

    private async void CellDoubleClick(object sender, ItemsControlViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
    }

    private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
    {
    }



    /// <summary>
    /// Same behaviour as RunCompleted, but for detail-list query results.
    /// </summary>
    private void RunCompletedByDetail(object sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        var result = e.RunResult;
        if (!result.IsSuccess)
        {
            string errLog = null;
            // 다른 스레드에서 데이터를 처리하였으므로 UI 업데이트 전에 OnComplete를 UI 스레드에서 실행해야한다.												 
            errLog = result.Reason;

            BeginInvoke(() =>
            {
                // UI 스레드에서 알림창 표시
                DialogManager.Alert(base.Overlay, errLog);
            });
        }
    }

    /// <summary>
    /// Only logs; unlike ItemsLoaded it leaves the detail list's pagination text unchanged.
    /// </summary>
    private void ItemsLoadedByDetail(object sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {DetailHistoryVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// Only logs the detail view's count and the change details.
    /// </summary>
    private void ItemCollectionChangedByDetail(object sender, NotifyCollectionChangedEventArgs e)
    {
        var collectionView = DetailHistoryVM.ItemCollectionView;
        if (collectionView != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        }
    }

    /// <summary>
    /// An empty selection leaves the previous SelectedHistory in place.
    /// </summary>
    private void ItemSelectionChangedByDetail(object sender, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {DetailHistoryVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        var firstItem = e.Items.FirstOrDefault();

        if (firstItem != null)
        {
            // The detail selection is kept in SelectedHistory.
            SelectedHistory = firstItem.Payload;
        }
    }

    /// <summary>
    /// Only logs. The change-history command reads DetailHistoryVM.CheckedRawItems directly instead
    /// of tracking checks here.
    /// </summary>
    private void ItemCheckedChangedByDetail(object sender, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// Empty so the detail list's subscriptions all have a target; the same holds for the handlers
    /// below.
    /// </summary>
    private void SelectedCellCollectionChangedByDetail(object sender, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
    }

    private async void CellDoubleClickByDetail(object sender, ItemsControlViewModel<RmUnitCancelUploadInfoSetRequestDTO, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
    }

    private void BookMarkStatusChangedByDetail(object sender, BookMarkStatusChangedEventArgs e)
    {
    }
}
