/*
 * Dialog view model that lists one customer's maintenance history page by page, exports the loaded
 * rows to Excel and opens a detail screen for a chosen row. The constructor builds a query filter
 * and a paginated list whose page query goes through the main view model's maintenance query.
 * LoadAsync takes the customer from its load parameter and runs the first-page query. OnQuery
 * reruns that query for the customer already held in QueryParameterVM. After each run, messages
 * gathered in LogStr are logged and shown in an alert, and a reload message naming this menu type
 * triggers ReLoadAsync until Destroyed unregisters it.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class SuyonggaMaintenanceManagementHistoryViewModel : DialogViewModel
    {
        public SuyonggaMaintenanceManagementHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가별 유지관리 이력  VM";

            // MainVM is the shared main view model; the meter-unit and customer filters and the
            // page query delegate used below all come from it.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The filter is only built when none exists yet.
            if (QueryFilterVM == null)
            {
                QueryFilterVM = new QueryFilterViewModel(this);

                var dt = DateTime.Now.StartOfDay();
                // The default range is the 93 days ending at midnight today, and DayRangeMax caps
                // any range at the same 93 days; for example, at midnight today the start is 93 ×
                // 24 hours earlier.
                var daymax = 93;
                QueryFilterVM.QueryFilterItems.Add(new QueryFilterByDateTimeBeginEndWithDivisionAndMetermanDtoViewModel(this) {
                    DayRangeMax = daymax,
                    StartDate = dt - TimeSpan.FromDays(daymax),
                    EndDate = dt,
                    DateTitle = Res.common_RegisterStartEndDate,
                    QueryFilterGroupTitle =  Res.common_QueryFilter,
                });
                // The date filter, added first, becomes the current item; the other two filter
                // items are shared instances from the main view model.
                QueryFilterVM.CurrentQueryFilterItem = QueryFilterVM.QueryFilterItems[0];
                QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
                QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);

                // The filter and the query parameter receive the same cached command instances, so
                // either one runs OnQuery and OnExcelExport.
                QueryFilterVM.QueryCommand = QueryCommand;
                QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

            }

            // The customer's maintenance history is listed as the customer overview lists it.
            QueryParameterVM = new SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
            // Rows are labelled by MaintenanceKey and grouped by the text of BaseDateTime; paging
            // calls PageQueryDelegate with QueryParameterVM as the query parameter.
            SuyonggaMaintenanceHistoryListVM = new ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => item.MaintenanceKey,
                GetItemCategoryDelegate = (item) => $"{item.BaseDateTime}",
                IsPaginationEnabled = true,
                PageQueryDelegate = MainVM.DataQueryMaintenanceManagementBySuyongga
            };
            // Called after the delegates and pagination flag are set, so initialisation sees the
            // finished configuration.
            SuyonggaMaintenanceHistoryListVM.InitiaizeVM();
        }

        /// <summary>
        /// First page (100 rows) of the customer's history, run off the UI thread like the customer overview's query.
        /// </summary>
        private Task QueryHistoryAsync() => Task.Run(() => SuyonggaMaintenanceHistoryListVM.PageQueryCommand.Execute(new PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false }));

        public SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel QueryParameterVM { get; }
        public ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel> SuyonggaMaintenanceHistoryListVM { get; }

        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }

        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        private PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// Each command is created on first access and cached, so every later read returns the
        /// instance already handed out in the constructor.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private RelayCommand<object> _detailViewCommand;
        public ICommand DetailViewCommand => _detailViewCommand ?? (_detailViewCommand = new RelayCommand<object>(OnDetailView, CanDetailView));

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, the manual is opened as a web menu at ManualLinkUrl.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }

        private bool CanExcelExport(object obj) => true;
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                // With nothing loaded, a toast is shown and no save dialog opens.
                if (SuyonggaMaintenanceHistoryListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("수용가별유지관리이력", false);
                // A cancelled or empty save dialog ends the export before any progress display
                // starts.
                if (filepath.IsNullOrEmpty()) return;

                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                    // The loaded rows, in the columns the customer overview exports for the same history.
                    var dics = new List<Dictionary<string, string>>();
                    // Only the rows currently held in Items are exported, each through its
                    // Payload, with columns fixed by the customer-overview menu type.
                    foreach (var row in SuyonggaMaintenanceHistoryListVM.Items.Select(c => c.Payload))
                    {
                        var dic = new Dictionary<string, string>();
                        ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_수용가정보, dic, row);
                        dics.Add(dic);
                    }

                    var addInfos = new Dictionary<string, string>();
                    // The period comes from QueryParameterVM's own filter, not from this dialog's
                    // QueryFilterVM, and is written as two yyyy-MM-dd dates joined by a hyphen.
                    addInfos.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                    // The dictionaries are turned into a table and written to the chosen file
                    // under the given sheet title, with the period as extra header info.
                    await ObvoTo.UtilExcel.PagingExcelExport(filepath, "수용가별유지관리이력", addInfos, ObvoTo.UtilExcel.ConvertToDataTable(dics), true);
                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception ex)
            {
                // Export failures are only logged; the user gets no alert.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        public bool CanQuery(object obj)
        {
            return true;
        }
        public async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                // LogStr is cleared first, so the alert below shows only this run's message.
                LogStr = null;
                IsBusy = true;

                // Without a selected customer, no query runs and the missing-customer text becomes
                // the alert.
                if (QueryParameterVM.SelectedSuyongga == null)
                    LogStr = Res.common_NoSelectedSuyongga;
                else
                    await QueryHistoryAsync();

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                // IsBusy is also reset in the catch, so a failed query does not leave the dialog
                // marked busy.
                IsBusy = false;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        private bool CanDetailView(object obj) => true;
        /// <summary>
        /// Only history row view models are handled; any other argument does nothing.
        /// </summary>
        private async void OnDetailView(object obj)
        {
            try
            {
                if (!CanDetailView(obj)) return;

                LogUtil.AddLog($"상세보기: obj={obj}");

                // AS rows open the AS detail, every other row the maintenance board detail.
                if (obj is HistoryBySuyonggaMaintenanceDtoViewModel history)
                {
                    // The customer passed on is the current selection in QueryParameterVM, not one
                    // read from the row.
                    var suyongga = QueryParameterVM.SelectedSuyongga;
                    // Rows of the five AS types (request, approval, rejection, processing,
                    // history) open the AS detail with the customer as both the single target list
                    // entry and the target; every other row opens the maintenance board detail,
                    // which also receives the row's MngType.
                    if (history.MngType is MngType.AS요청 or MngType.AS승인 or MngType.AS거절 or MngType.AS처리 or MngType.AS이력)
                        await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: new AfterServiceItemDetailViewQueryParameterDtoViewModel(null) { TargetSuyonggaInfoList = [suyongga], TargetSuyonggaInfo = suyongga, MaintenanceKey = history.MaintenanceKey });
                    else
                        await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null) { SuyonggaTotalInfo = suyongga, MaintenanceKey = history.MaintenanceKey, MngType = history.MngType });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                // IsBusy is set before the base load and is reset on both the normal and the
                // exception path.
                IsBusy = true;
                await base.LoadAsync(loadParam, caller);

                await Overlay.RunActionInProgressAsync(async (progress) => {
                    progress?.Report(Res.common_Begin);

                    // Callers hand the customer in a query parameter; its maintenance history is listed.
                    if (loadParam is MeterHistoryByOverallQueryParameterDtoViewModel queryParam && queryParam.SelectedSuyongga != null)
                    {
                        // The customer is copied into QueryParameterVM before the query, because
                        // the page query reads it from there.
                        QueryParameterVM.SelectedSuyongga = queryParam.SelectedSuyongga;
                        await QueryHistoryAsync();
                    }
                    else
                    {
                        // LogStr is not cleared in LoadAsync, so the mismatch text is appended
                        // under a separator when LogStr already holds text, and the alert then
                        // shows both.
                        var log = $"loadParam type mismatch: {loadParam}";
                        if (string.IsNullOrWhiteSpace(LogStr))
                            LogStr = log;
                        else
                            LogStr += $"\r\n---------------\r\n{log}";
                    }

                    progress?.Report(Res.common_End);

                }, Res.common_OnQuery);

                // An alert is raised for any text left in LogStr, including text set before this
                // load.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        /// <summary>
        /// 다시 읽기
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The loadParam argument is ignored; the LoadParam property is forwarded instead, so
            // the null passed by the reload message is not what the base receives.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The messaging manager is assigned here, and Destroyed later unregisters through the
            // same MessagingService.
            MessagingService = FensaTia.MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // The null-conditional check with == true skips a null message or one whose target
                // list lacks this menu type.
                if (message?.TargetList.Contains(MenuType.수용가별유지관리이력) == true)
                {
                    await ReLoadAsync(null, "InitMessaging");
                }
            });
        }

        public override void Destroyed()
        {
            base.Destroyed();
            // Unregistering after the base teardown stops reload messages from reaching this
            // destroyed instance.
            base.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
    }
}
