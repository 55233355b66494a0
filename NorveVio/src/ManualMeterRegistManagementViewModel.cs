/*
 * Runs the screen for manual meter-reading Excel uploads. It keeps a paged history grid, exports
 * that grid to Excel, uploads a new workbook for server-side validation, and downloads earlier
 * uploads and their validation results. The constructor wires a query-parameter view model to this
 * class's commands and sets up an items view model whose PageQueryDelegate fetches pages from
 * ViewModelMain. LoadAsync, OnQuery and reload messages all go through QueryAsync, which asks that
 * items view model for page 1. An upload reads the chosen workbook into rows and sends them for
 * validation; the result is stored in ManualMeterUploadResultInfoDtoVM, and OnMenualExcelUpload
 * opens a result popup when that is set. Most operations share IsBusy and LogStr: they collect an
 * error text in LogStr, show it in an alert, and clear both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text.Json;
using DorleZo;
using NorveVio.Localization;
using System.IO;
using ObvoTo;
using System.Windows.Input;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Windows.Documents;
using System.Collections;
using System.Windows.Forms;
using Res = FensaTia.Localization.Res;
using Path = System.IO.Path;


namespace NorveVio
{
    /// <summary>
    /// Screen view model. The history grid is owned by ManualMeterExcelUploadHistoryVM, and this
    /// class subscribes to that grid's events and disposes it in Dispose.
    /// </summary>
    public class ManualMeterRegistManagementViewModel : DialogViewModel
    {
        ManualMeterRegistManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Grid of upload history rows. It is created once in the constructor and disposed and set
        /// to null in Dispose, so any code that runs after disposal sees null here.
        /// </summary>
        ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel> _manualMeterExcelUploadHistoryVM;
        /// <summary>
        /// Holds the page request last sent by QueryAsync: page 1, 100 rows, built from
        /// QueryParameterVM.
        /// </summary>
        PaginationQueryItemViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        ManualMeterExcelUploadHistoryDtoViewModel _selectedHistory;
        ManualMeterUploadResultInfoDtoViewModel _manualMeterUploadResultInfoDtoVM;
        /// <summary>
        /// Supplies the upload window, MeterDateBaseBegin to MeterDateBaseEnd. It is set only by
        /// LoadAsync, and only when the load parameter is a MeteringResultItemDtoViewModel.
        /// OnMenualExcelUpload reads it, so the manual upload depends on that load.
        /// </summary>
        MeteringResultItemDtoViewModel _meteringResultItemDtoVM;

        ICommand _excelExportCommand;
        ICommand _queryCommand;
        ICommand _uploadFileDownCommand;
        ICommand _menualExcelUploadCommand;
        ICommand _availdUploadFileDownCommand;


        /// <summary>
        /// Sets screen identity and title, builds the query panel and the history grid, starts the
        /// first grid load, and subscribes to grid events. Dispose undoes each subscription in the
        /// same order.
        /// </summary>
        public ManualMeterRegistManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수기검침 업로드 및 검증 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = MenuType.수기검침_업로드_검증.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.NAME);

            // Hands this view model's export and query commands to the parameter panel. Its
            // buttons then run OnExcelExport and OnQuery here, and the lazy command getters create
            // those commands now.
            QueryParameterVM = new ManualMeterRegistManagementQueryParameterDtoViewModel(this)
            {
                ExcelExportCommand = this.ExcelExportCommand,
                QueryCommand = this.QueryCommand
            };
            if (ManualMeterExcelUploadHistoryVM == null)
            {
                // The grid pages through MainVM.DataQueryMeterHistoryByManualMeterExcelUpload. The
                // "whole" export branch of OnExcelExport calls the same query directly with
                // 500-row pages.
                ManualMeterExcelUploadHistoryVM = new ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByManualMeterExcelUpload
                };

                ManualMeterExcelUploadHistoryVM.Filter = obj =>
                {
                    if (obj is ManualMeterExcelUploadHistoryDtoViewModel )
                    {
                        bool bFilter = true;

                        string s = ManualMeterExcelUploadHistoryVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(s)) return true;
                        s = s.ToLower();
                        return bFilter;
                    }
                    return true;
                };

                // Initialisation comes before the load. LoadAsync is started without awaiting, so
                // the constructor returns while the first page may still be loading.
                ManualMeterExcelUploadHistoryVM.InitiaizeVM();
                _ = ManualMeterExcelUploadHistoryVM.LoadAsync();
                // WeakEventManager subscriptions let the grid raise events without holding a
                // strong reference to this view model. Dispose still removes each one explicitly.
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, RunResultEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, EventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(ManualMeterExcelUploadHistoryVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Keeps the first three grid columns fixed while scrolling horizontally.
                ManualMeterExcelUploadHistoryVM.FrozenColumnCount = 3;

            }
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }


        public ManualMeterRegistManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }

        public ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel> ManualMeterExcelUploadHistoryVM
        {
            get { return _manualMeterExcelUploadHistoryVM; }
            set { SetProperty(ref _manualMeterExcelUploadHistoryVM, value); }
        }

        public PaginationQueryItemViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        public ManualMeterExcelUploadHistoryDtoViewModel SelectedHistory
        {
            get { return _selectedHistory; }
            set { SetProperty(ref _selectedHistory, value); }
        }

        public ManualMeterUploadResultInfoDtoViewModel ManualMeterUploadResultInfoDtoVM
        {
            get { return _manualMeterUploadResultInfoDtoVM; }
            set { SetProperty(ref _manualMeterUploadResultInfoDtoVM, value); }
        }

        public MeteringResultItemDtoViewModel MeteringResultItemDtoVM
        {
            get { return _meteringResultItemDtoVM; }
            set { SetProperty(ref _meteringResultItemDtoVM, value); }
        }

        /// <summary>
        /// Row buffer for the grid export: one dictionary per history row, with column keys filled
        /// by ExcelConvertManager.FixColumnAdd. OnExcelExport replaces it before each export, and
        /// the page loops append to it. ExcelExportAsync uses its own local list of the same name
        /// instead.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }



        /// <summary>
        /// Commands are created lazily on first read and then cached, so the same instance is
        /// handed to the parameter panel and to bindings.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand
            = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        public ICommand QueryCommand => _queryCommand ?? (_queryCommand
            = new RelayCommand<object>(OnQuery, CanQuery));

        /// <summary>
        /// Has no CanExecute, so it is always enabled. UploadFileDown expects a history row view
        /// model as its parameter and shows a toast for anything else.
        /// </summary>
        public ICommand UploadFileDownCommand => _uploadFileDownCommand ?? (_uploadFileDownCommand
            = new RelayCommand<object>(UploadFileDown));


        public ICommand MenualExcelUploadCommand => _menualExcelUploadCommand ?? (_menualExcelUploadCommand
            = new RelayCommand<object>(OnMenualExcelUpload, CanMenualExcelUpload));

        /// <summary>
        /// CanExecute depends on the command parameter being a non-empty sequence of history rows.
        /// The handler itself decides on the grid's checked items, not on that parameter.
        /// </summary>
        public ICommand AvaildUploadFileDownCommand => _availdUploadFileDownCommand ?? (_availdUploadFileDownCommand
            = new RelayCommand<object>(OnAvaildUploadFileDown, CanAvaildUploadFileDown));

        bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Exports the history grid to Excel in one of two modes picked by the user. Errors thrown
        /// inside are only logged, because an async void handler has no caller to observe them.
        /// </summary>
        async void OnExcelExport(object obj)
        {
            try
            {

                if (!CanExcelExport(obj)) return;
                // Checks the rows loaded on screen, not TotalItemsCount. An empty screen therefore
                // blocks both modes, even the one that queries the server.
                if(ManualMeterExcelUploadHistoryVM.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // Starts from a fresh buffer so rows from an earlier export are not written again.
                dics = new List<Dictionary<string, string>>();


                // Three buttons: the OK branch writes only the rows already on screen, and the
                // Apply branch re-queries every page from the server. The third button matches
                // neither branch, so nothing happens.
                DialogReturnType? ret = DialogManager.ConfirmAlt(Overlay,
                                Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false,
                                new List<string>() { "현재", "전체", "취소" });

                if (ret == DialogReturnType.OK)
                {
                    // An empty or null path means the save dialog was dismissed, and the export
                    // ends before any progress window opens.
                    string filepath = UtilExcel.OpenExcelSaveDialog("수기검침_업로드및검증_현재", false);
                    if (string.IsNullOrEmpty(filepath))
                        return;


                    await RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        // Turns each on-screen row's Payload into a column dictionary on a
                        // thread-pool thread. The DataTable conversion and file write then run
                        // after that task has finished.
                        await Task.Run(() =>
                        {
                            foreach (ManualMeterExcelUploadHistoryDtoViewModel viewModel in ManualMeterExcelUploadHistoryVM.Items.Select(c => c.Payload))
                            {
                                var NewDic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.수기검침_업로드_검증, NewDic, viewModel);
                                dics.Add(NewDic);
                            }
                        });

                        DataTable table = UtilExcel.ConvertToDataTable(dics);

                        // Writes the table to the chosen file under the fixed sheet name. The null
                        // argument is passed straight through to UtilExcel.
                        UtilExcel.PagingExcelExport(filepath, "수기검침_업로드및검증",null,table);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    },
                    "",
                    true);



                }
                else if (ret == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("수기검침_업로드및검증_전체", false);
                    // Filled inside the progress lambda and read after it returns. This carries a
                    // page failure out to the alert at the end of this branch.
                    string exportError = null;
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Begin}");

                        // Page count at 500 rows per page, rounded up. For example,
                        // TotalItemsCount 1234 gives ceil(2.468) = 3, so pages 1, 2 and 3 are
                        // fetched. A count of 0 gives 0 pages, Enumerable.Range(1, 0) is empty,
                        // and only an empty table reaches the file writer.
                        int totalpage = (int)Math.Ceiling(ManualMeterExcelUploadHistoryVM.TotalItemsCount / 500.0);
                        IEnumerable<int> listPage = Enumerable.Range(1, totalpage);
                        foreach (int page in listPage)
                        {


                            // Asks for a designated page of 500 rows, which matches the divisor
                            // above. The current QueryParameterVM is used, so filters changed
                            // since the last grid query apply to the export.
                            PaginationQueryItemViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel> PaginationQuery = new PaginationQueryItemViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                            // This local ret is a different variable from the dialog result ret
                            // outside the lambda.
                            DataQueryResult<PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>> ret = await MainVM.DataQueryMeterHistoryByManualMeterExcelUpload(PaginationQuery, false);

                            // A failed page stops the export, so no partial file is written, and
                            // the reason is shown afterwards.
                            if (ret.QueryResult.IsSuccess)
                            {
                                IEnumerable<ManualMeterExcelUploadHistoryDtoViewModel> result = ret.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");


                                // An empty page adds nothing but does not stop the loop. Only a
                                // failed query ends the export.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (ManualMeterExcelUploadHistoryDtoViewModel viewModel in result)
                                        {
                                            var NewDic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.수기검침_업로드_검증, NewDic, viewModel);
                                            dics.Add(NewDic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                exportError = string.IsNullOrWhiteSpace(ret.ErrorLog) ? $"엑셀 출력자료 조회 실패 {page}/{totalpage}" : ret.ErrorLog;
                                // This return leaves the progress lambda only. OnExcelExport
                                // carries on to the exportError alert below.
                                return;
                            }
                            // Pauses 100 ms between page requests, so a 3-page export waits about
                            // 300 ms in total besides the queries.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // Converts the buffer to a table asynchronously, then writes every row to
                        // the file. The 10000 is passed unchanged to AllRowExcelExport.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "수기검침_업로드및검증", null, 10000);
                    },
                    "",
                    true);

                    if (!string.IsNullOrWhiteSpace(exportError))
                    {
                        LogUtil.AddLog(exportError);
                        DialogManager.Alert(Overlay, exportError);
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        public bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Handler for the query button. It marks the screen busy, runs QueryAsync and shows any
        /// message left in LogStr.
        /// </summary>
        public async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // Clears any earlier message so only text from this run is shown.
                LogStr = null; IsBusy = true;

                if (QueryParameterVM == null) LogStr = "QueryFilterVM is NULL";
                else await QueryAsync(QueryParameterVM);

                // QueryAsync clears LogStr and IsBusy in its own finally block and shows its own
                // alerts. At this point LogStr holds text only when the null-parameter case above
                // was hit.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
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
        /// Saves the workbook originally uploaded for one history row. The server returns it as
        /// bytes, keyed by the row's UploadKey.
        /// </summary>
        private async void UploadFileDown(object obj)
        {
            try
            {
                LogUtil.AddLog($"업로드파일 다운로드: obj={obj}");

                if (obj is ManualMeterExcelUploadHistoryDtoViewModel viewModel)
                {                    
                    SaveFileDialog fileDialog = new SaveFileDialog();

                    // Pre-fills the save dialog with the name the file had when it was uploaded.
                    fileDialog.FileName = viewModel.UploadFileName;

                    // Only Cancel stops here. Any other dialog result goes on with the chosen
                    // path.
                    if (fileDialog.ShowDialog() == DialogResult.Cancel) return;

                    string errorLog = null;

                    string path = fileDialog.FileName;

                    string uploadkey = viewModel.UploadKey;

                    // A row without an upload key cannot be fetched, so the request is skipped and
                    // only the alert below is shown.
                    if (string.IsNullOrWhiteSpace(uploadkey))
                    {
                        errorLog = "업로드 키정보가 없습니다!";
                    }
                    else
                    {
                        await RunActionInProgressAsync(async (IProgress<string> progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"{Res.common_Begin}");

                            DataQueryResult<ManualMeterUploadInfoDtoViewModel> ret = await MainVM.DataQueryMenuakUnitUploadFileDown(uploadkey, false);

                            RunResult runRet = ret.QueryResult;
                            if (runRet.IsSuccess)
                            {
                                // A successful query with no result data saves nothing and raises
                                // no error.
                                ManualMeterUploadInfoDtoViewModel dto = ret.ResultData;
                                if (dto != null)
                                {                                    
                                    // Writes the returned FileData bytes to the path picked before
                                    // the progress window opened.
                                    UtilExcel.ByteToExcelSave(dto.FileData, path);
                                }
                            }
                            else
                            {
                                errorLog = ret.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog)) { errorLog = $"{errorLog}\r\n- {runRet.ResultCode}({Res.common_ErrorCode}: {runRet.ResultErrorCodeDisplay})\r\n- {runRet.Reason}"; }
                                else { errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runRet.ResultCode}({Res.common_ErrorCode}: {runRet.ResultErrorCodeDisplay})\r\n- {runRet.Reason}"; }
                            }

                            progress?.Report($"{Res.common_End}");
                        },
                        $"확인",
                        true);


                    }

                    // errorLog is captured by the progress lambda and read here after it has been
                    // awaited. This way the key check and the server failure end in the same
                    // alert.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                }
                else
                {
                    ToastAsync("파일정보를 찾을 수 없습니다.");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }


        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, opens the manual web page for this screen at ManualLinkUrl.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }


        bool CanMenualExcelUpload(object obj)
        {
            return true;
        }
        /// <summary>
        /// Lets the user pick an .xlsx file, uploads it for validation, and opens a result popup if
        /// the server returned a result.
        /// </summary>
        private async void OnMenualExcelUpload(object obj)
        {
            try
            {

                if (!CanMenualExcelUpload(obj)) return;


                DateTime dateTime = DateTime.Now;



                // Compares the current date and time with the window from MeteringResultItemDtoVM.
                // For example, with Begin 03-01 00:00 and End 03-05 00:00, a click at 03-05 09:00
                // is after End and is refused with the date-range alert.
                if(dateTime < MeteringResultItemDtoVM.MeterDateBaseBegin || dateTime > MeteringResultItemDtoVM.MeterDateBaseEnd)
                {
                    DialogManager.Alert(Overlay, $"{MeteringResultItemDtoVM.MeterDateBaseBegin.ToString("MM월dd일")} ~ {MeteringResultItemDtoVM.MeterDateBaseEnd.ToString("MM월dd일")}에 수기등록이 가능합니다.\r\n날짜를 확인해주세요.");
                    return;
                }


                string filePath = null;
                // Starts the file picker on the user's desktop and offers only .xlsx workbooks.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                IEnumerable<string> filePathList = UtilUI.OpenFileDialog(Res.common_SelectFile, path, "Excel Workbook (*.xlsx)|*.xlsx");
                if (filePathList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedFiles);
                    return;
                }

                // When several files are chosen, only the first is uploaded.
                filePath = filePathList.First();

                // Clears any earlier result first. The popup check below then reacts only to a
                // result stored by this upload.
                ManualMeterUploadResultInfoDtoVM = null;
                await UploadAsync(filePath);



                if (ManualMeterUploadResultInfoDtoVM != null)
                {
                    var popupVM = new ManualMeterUploadResultViewModel(this)
                    {
                        OkContents = FensaTia.Localization.Res.common_Save
                    };

                    // Opens the validation-result menu as a popup with the result as its data.
                    // OkContents labels its confirm button with the common Save text.
                    await Overlay.RequestMenu(MenuType.수기검침_일괄업로드_검증결과확인, popupVM, true, null, MenuType.NONE, this.ManualMeterUploadResultInfoDtoVM);

                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }


        /// <summary>
        /// Command gate. It is true only for a non-empty sequence of history rows; null or any
        /// other parameter type disables the command.
        /// </summary>
        public bool CanAvaildUploadFileDown(object obj)
        {


            if (obj is IEnumerable<ManualMeterExcelUploadHistoryDtoViewModel>  checedItems)
            {
                if(!checedItems.IsNullOrEmpty()) return true;
            }
            return false;
        }

        /// <summary>
        /// Fetches the validation result for exactly one checked history row and offers to save it
        /// as an Excel file.
        /// </summary>
        public async void OnAvaildUploadFileDown(object obj)
        {
            try
            {
            

                if (!CanAvaildUploadFileDown(obj)) return;                

                // The grid's checked rows decide the target, whatever the command parameter held.
                // No checked row, or more than one, ends with a toast.
                if (ManualMeterExcelUploadHistoryVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (ManualMeterExcelUploadHistoryVM.CheckedRawItems.Count() > 1)
                {
                    ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                ManualMeterExcelUploadHistoryDtoViewModel selectedHistory = ManualMeterExcelUploadHistoryVM.CheckedRawItems.FirstOrDefault();

                string errorLog = null;

                #region 검증결과 검색하기

                await RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"검증결과 {Res.common_Query}: {Res.common_Begin}");

                    // The null-conditional keeps a missing row from throwing; it falls into the
                    // no-key message instead.
                    string uploadKey = selectedHistory?.UploadKey;
                    if (string.IsNullOrWhiteSpace(uploadKey))
                    {
                        errorLog = "업로드 키정보가 없습니다!";
                    }
                    else
                    {
                        // Asks the server for the validated row data of this upload. A success
                        // with null data saves nothing and shows no message.
                        DataQueryResult<ManualMeterUploadResultInfoDtoViewModel> ret = await MainVM.DataQueryManualMeterUnitGetUploadRowInfo(uploadKey, false);

                        if (ret.QueryResult.IsSuccess)
                        {
                            ManualMeterUploadResultInfoDtoViewModel dtoViewModel = ret.ResultData;
                            if (dtoViewModel != null)
                            {
                                // 해당 업로드 건 파일 다운로드
                                AvaildUploadFileSave(selectedHistory, dtoViewModel);
                            }
                        }
                        else
                        {
                            // A null ErrorLog becomes an empty string. The alert below then skips
                            // it, because it fires only on non-blank text.
                            errorLog = ret.ErrorLog ?? "";
                            LogUtil.AddLog(errorLog);
                        }
                    }
                    
                    progress?.Report($"검증결과 {Res.common_Query}: {Res.common_End}");
                },
                "등록관리",
                true);

                
                #endregion

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // The finally block resets the shared message and busy flag whether the steps
                // above succeeded, returned early or threw.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 업로드 파일로 서버에서 검증작업진행
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public async Task UploadAsync(string filePath)
        {
            bool rejectedAsBusy = false;
            // Saved so that a call refused as busy can put back the message of the operation that
            // is running, instead of clearing it.
            string priorLogStr = LogStr;
            try
            {
                string errorLog = null;

                LogStr = null;
                // Refuses to start while another operation holds IsBusy. The finally block releases
                // it again, except for a call rejected as busy.
                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    LogStr = $"{Res.common_IsBusy}";
                }
                else if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = $"{Res.common_NullOrEmptyValue}";
                }
                else if (!File.Exists(filePath))
                {
                    LogStr = $"{Res.common_FileNotExists}";
                }
                else
                {
                    IsBusy = true;


                    // Data rows begin at worksheet row 11, counted from 1. The rows above it are
                    // not read.
                    int startRow = 11;         // 데이터 시작 행
                    #region 업로드 파일 읽기
                    await Overlay.RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Begin}");

                        // DataTable 읽기: the first sheet from row startRow (0-based index startRow - 1),
                        // columns 0..11 as ToQuarelixBasicMenualGumchimExcelUploadType reads them.
                        DataTable dataTable = UtilExcel.ReadExcelToDataTable(filePath, startRow - 1, 11, false);

                        // A null table means the workbook could not be read, and no request is
                        // sent.
                        if (dataTable == null)
                        {
                            LogStr = $"{Res.common_ExcelReadFailed}, 업로드 파일 확인필요";
                        }
                        else
                        {
                            var dto = new ManualMeterUploadInfoDtoViewModel();

                            dto.UpLoadFilePath = filePath;
                            // Keeps the part after the last backslash. For example,
                            // C:\Users\a\meter.xlsx gives meter.xlsx.
                            dto.FileName = filePath.Split('\\').Last();

                            List<ManualMeterExcelRowInfoDtoViewModel> RowDatalist = new List<ManualMeterExcelRowInfoDtoViewModel>();

                            DataRowCollection rows = dataTable.Rows;

                            int jumpRowcount = 0;

                            ManualMeterExcelRowInfoDtoViewModel Row;
                            // Each sheet row is turned into a typed row for the customer site. A
                            // null result drops the row and adds one to jumpRowcount, so only
                            // converted rows are sent.
                            foreach (DataRow dt in rows)
                            {
                                Row = new ManualMeterExcelRowInfoDtoViewModel(null);
                                Row = dt.ToQuarelixBasicMenualGumchimExcelUploadType(MainVM.CustomerSite);
                                if (Row != null)
                                {
                                    RowDatalist.Add(Row);
                                }
                                else jumpRowcount += 1;
                            }

                            // When no row converts, nothing is sent and the message is shown
                            // through the alert at the end.
                            if (RowDatalist.IsNullOrEmpty())
                            {
                                LogStr = "유효한 레코드가 없습니다!";
                            }

                            else
                            {
                                dto.UpLoadDataList = RowDatalist;


                                DataQueryResult<ManualMeterUploadResultInfoDtoViewModel> ret = await MainVM.DataQueryMeterByManualMeterExcelUploadValid(dto, false);

                                RunResult runRet = ret.QueryResult;
                                if (runRet.IsSuccess)
                                {
                                    // Stores the server's validation result. OnMenualExcelUpload
                                    // opens the result popup only when this property is non-null.
                                    ManualMeterUploadResultInfoDtoVM = ret.ResultData;
                                }
                                else 
                                { 
                                    errorLog = ret.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog)) { errorLog = $"{errorLog}\r\n- {runRet.ResultCode}({Res.common_ErrorCode}: {runRet.ResultErrorCodeDisplay})\r\n- {runRet.Reason}"; }
                                    else { errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runRet.ResultCode}({Res.common_ErrorCode}: {runRet.ResultErrorCodeDisplay})\r\n- {runRet.Reason}"; }
                                }

                                if (string.IsNullOrWhiteSpace(LogStr)) LogStr = errorLog;
                                else LogStr = LogStr + "\r\n---------------\r\n" + LogStr;
                            }
                        }

                        progress?.Report($"{Res.common_End}");
                    },
                    Res.common_OnQuery,
                    true);
                    #endregion

                }


                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // Resets the shared state. The saved message is restored only for a busy refusal,
                // because that call never took IsBusy.
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Runs the base load first, then picks up the metering item that sets the upload date
        /// window, then queries the history grid.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is MeteringResultItemDtoViewModel meteringResultItemDtoViewModel)
            {
                this.MeteringResultItemDtoVM = meteringResultItemDtoViewModel;
            }


            // Queries with whatever QueryParameterVM currently holds, even when loadParam was a
            // metering item.
            await QueryAsync(QueryParameterVM);

        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reload only forwards to the base implementation.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            // Re-queries the grid when a reload message names this screen's menu. Messages aimed
            // at other menus are ignored.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null && message.TargetList.Contains(MenuType.수기검침_업로드_검증))
                {
                    await QueryAsync(QueryParameterVM);
                }
            }
            );
        }


        /// <summary>
        /// Disposes this view model before letting the base class finish its teardown.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue guards the cleanup, so a repeated Dispose call only reaches the base.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (ManualMeterExcelUploadHistoryVM != null)
                    {
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, RunResultEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "RunCompleted", RunCompleted);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, EventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "ItemsLoaded", ItemsLoaded);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "ItemCollectionChanged", ItemCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "ItemSelectionChanged", ItemSelectionChanged);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "ItemCheckedChanged", ItemCheckedChanged);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "CellDoubleClick", CellDoubleClick);
                        WeakEventManager<ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ManualMeterExcelUploadHistoryVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                        // Clears the delegates and the filter closure, which refer back to MainVM
                        // and this view model, before the grid is disposed and released.
                        ManualMeterExcelUploadHistoryVM.PageQueryDelegateParameter = null;
                        ManualMeterExcelUploadHistoryVM.PageQueryDelegate = null;
                        ManualMeterExcelUploadHistoryVM.Filter = null;

                        ManualMeterExcelUploadHistoryVM.ShowMemoCommand = null;
                        ManualMeterExcelUploadHistoryVM.Dispose();
                        ManualMeterExcelUploadHistoryVM = null;
                    }


                    // Pairs with the registration in InitMessaging, so reload messages no longer
                    // reach a disposed screen.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 데이터베이스 조회
        /// </summary>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is ManualMeterRegistManagementQueryParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Begin}");


                        // The page request is built from the QueryParameterVM property. The type
                        // check on loadParam only decides whether a query runs at all.
                        var LasrQueryParam = new PaginationQueryItemViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        LastPageQueryParam = LasrQueryParam;


                        // Runs the page command on a thread-pool thread and waits for Execute to
                        // return. The progress end report follows after that.
                        await Task.Run(() => ManualMeterExcelUploadHistoryVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report($"{Res.common_End}");
                    },
                    Res.common_OnQuery,
                    true);
                }
                else
                {
                    // A wrong parameter type is appended to any message already in LogStr, with a
                    // separator line, so both appear in one alert.
                    string s = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(LogStr)) LogStr = $"{s}";
                    else LogStr = LogStr + "\r\n---------------\r\n" + s;
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // Clears the shared message and busy flag even after an exception or an early
                // alert.
                LogStr = "";
                IsBusy = false;
            }
        }


        /// <summary>
        /// 검증결과 파일 저장
        /// </summary>
        /// <param name="history"></param>
        /// <param name="dto"></param>
        private async void AvaildUploadFileSave(ManualMeterExcelUploadHistoryDtoViewModel history, ManualMeterUploadResultInfoDtoViewModel dto)
        {
            try
            {
                
                // A history row without an upload file name cannot give a default name, so the
                // save stops with an alert.
                if(history.UploadFileName.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, $"파일명 정보가 없습니다.");
                    return;
                }

                // Strips only the last extension. For example, a.b.xlsx gives a.b. A name like
                // .xlsx has its dot at index 0 and is kept whole, so the default name is never
                // empty.
                int dotIndex = history.UploadFileName.LastIndexOf('.');
                string defaultName = dotIndex > 0 ? history.UploadFileName.Substring(0, dotIndex) : history.UploadFileName;

                string filePath = UtilExcel.OpenExcelSaveDialog($"{defaultName}_검증결과");
                if (filePath.IsNullOrEmpty()) return;


                // This method is async void, and OnAvaildUploadFileDown calls it without awaiting.
                // That caller's progress lambda moves on while the dialog and the export below
                // run.
                await ExcelExportAsync(filePath, dto);

                return;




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



        #region [Events]

        /// <summary>
        /// Fills the site's Excel template with the validated rows and writes the result to
        /// filePath. It refuses to run while IsBusy is set or when no path is given.
        /// </summary>
        public async Task ExcelExportAsync(String filePath, ManualMeterUploadResultInfoDtoViewModel dto)
        {
            try
            {

                if (IsBusy)
                {
                    LogStr = $"{Res.common_IsBusy}";
                }
                else if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = $"{Res.common_NullOrEmptyValue}";
                }
                else
                {

                    string name = "수기검침일괄업로드.xlsx";
                    // Builds a relative path under Data, choosing the template folder by the
                    // group-name display attribute of the customer site. For example, group X
                    // gives Data\서식\수기검침일괄업로드\X\수기검침일괄업로드.xlsx.
                    string path =  Path.Combine("Data\\서식\\수기검침일괄업로드\\", MainVM.CustomerSite.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME), name);

                    // A site with no template file stops the export with an alert before any rows
                    // are converted.
                    if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                    {
                        DialogManager.Alert(Overlay, $"서식정보가 없거나 준비중입니다.");
                        return;
                    }
                    // Local list that hides the dics property, so this export leaves the grid
                    // export buffer unchanged.
                    var dics = new List<Dictionary<string, string>>();
                    foreach (ManualMeterExcelRowInfoDtoViewModel viewModel in dto?.UpLoadDataList)
                    {
                        var NewDic = new Dictionary<string, string>();
                        ExcelConvertManager.FixColumnAdd(MenuType.수기검침_일괄업로드_검증결과확인, NewDic, viewModel);
                        dics.Add(NewDic);
                    }
                    DataTable table = UtilExcel.ConvertToDataTable(dics);

                    // Opens the template read-only. The using declaration closes it when the
                    // enclosing else block ends, after the export call below.
                    using var reader = new FileStream(path,System.IO.FileMode.Open, FileAccess.Read);
                    UtilExcel.MeterDeviceExportResultDown(filePath, reader, 1, table,true, table);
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

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        /// <summary>
        /// Handles the grid's run-completed event. On failure it shows the reason in an alert;
        /// success is ignored.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult ret = e.RunResult;
            if (!ret.IsSuccess)
            {
                string errLog = null;

                errLog = ret.Reason;
                // The reason is copied into errLog first, so the queued callback shows the text as
                // it was when the event fired.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// Writes a short status line to the grid's pagination text after each load. For example,
        /// 40 loaded rows give a line with the count 40.
        /// </summary>
        void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {ManualMeterExcelUploadHistoryVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            if (ManualMeterExcelUploadHistoryVM != null)
            {
                int intCount = ManualMeterExcelUploadHistoryVM.Items.Count();

                ManualMeterExcelUploadHistoryVM.PaginationInfo = $"신규 데이터 로드: {intCount}항목 / {(ManualMeterExcelUploadHistoryVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }


        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Logs the change only when the grid has a collection view. Totals come from that
            // view, and the changed-item counts may be null.
            var dcv = ManualMeterExcelUploadHistoryVM.ItemCollectionView;
            if (dcv != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {dcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }


        /// <summary>
        /// Grid selection changes are only logged. SelectedHistory is not updated here.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {ManualMeterExcelUploadHistoryVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }


        /// <summary>
        /// Changes to checked rows are only logged. OnAvaildUploadFileDown reads CheckedRawItems at
        /// click time instead.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
        }


        // ★ 행, 열 선택 변경 이벤트
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.CellSelectionChangedEventArgs e)
        {
        }

        // ★ 더블클릭 이벤트
        private async void CellDoubleClick(object sender, ItemsControlViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel, ManualMeterExcelUploadHistoryDtoViewModel>.CellDoubleClickEventArgs e)
        {

        }

        /// <summary>
        /// Subscribed in the constructor and removed in Dispose. Bookmark status changes cause no
        /// action on this screen.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }

        #endregion

    }
}
