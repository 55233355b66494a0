/*
 * Exports the upload-result grid to Excel, opens the per-consumer overview menu for one checked
 * row, and runs this dialog's load, reload, messaging and dispose steps. Export asks a confirm
 * question first: YES or OK writes the rows now shown in the grid, while NO re-queries every page
 * of 500 rows from the server and writes them all. Both export paths fill the shared dics field
 * with one dictionary per row, then turn it into a DataTable, and IsBusy is cleared in finally on
 * every exit. LoadAsync picks the project and company from the load parameter with fallbacks,
 * refreshes install status, and for re-registration switches tabs and shows the pre-fetched list.
 * Dispose detaches the weak-event handlers from the list view model.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        /// <summary>
        /// Being async void, any exception thrown here would escape to the caller's synchronization
        /// context, so the whole body sits in try/catch and only logs; the user sees no error toast
        /// on a crash.
        /// </summary>
        private async void OnExcelExportByTargetUploadResult(object obj)
        {
            try
            {
                if (!CanExcelExportByTargetUploadResult(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기(엑셀 업로드 결과 목록): obj={obj}");

                // An empty grid stops here before IsBusy is set; the finally block still sets
                // IsBusy to false, which is harmless.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                    return;
                }

                // A fresh list is made on each export so rows from an earlier export never reach
                // the new file; the background lambdas below add to this field.
                dics = [];
                IsBusy = true;

                // YES or OK exports the grid as shown, NO exports everything from the server, and
                // any other answer falls through both branches and does nothing but reset IsBusy.
                var dialogResult = DialogManager.Confirm(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion);

                if (dialogResult.Value == DialogReturnType.YES || dialogResult.Value == DialogReturnType.OK)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("사업별수용가등록관리_신규등록관리_현재");

                    // An empty path means the save dialog was cancelled, so nothing is queried or
                    // written.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Environment.CurrentManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // Row dictionaries are built on a thread-pool thread so the UI stays
                        // responsive while the progress overlay is up.
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                if (ColumnSelectorVM != null)
                                {
                                    // For each column checked in the column selector, only the
                                    // first entry CheckColumnByDic yields for that column and row
                                    // is added; with no selector, the dictionary starts empty and
                                    // only what FixColumnAdd adds ends up in it.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }
                                ExcelConvertManager.FixColumnAdd(MenuType.사업별수용가등록관리_신규등록, dic, row);
                                dics.Add(dic);
                            }
                        });

                        // Conversion starts only after the awaited Task.Run finishes, so dics is
                        // complete and no longer being written.
                        var dtSource = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "사업별수용가등록관리_신규등록관리", null, dtSource, true);
                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    }, "", true);

                    return;
                }

                if (dialogResult.Value == DialogReturnType.NO)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("사업별수용가등록관리_신규등록관리_전체");

                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Environment.CurrentManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin ?? "");

                        // Dividing by 500d keeps the fraction so a last partial page is counted;
                        // for example 1234 rows give 2.468, rounded up to 3 pages, queried as 1,
                        // 2, 3. With 0 rows the range is empty, no page is queried, and the export
                        // gets an empty list.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                        var pages = Enumerable.Range(1, totalpage);
                        foreach (var p in pages)
                        {
                            // Each page query reuses the current QueryParameterVM, so the export
                            // follows the filter now applied to the grid, with page p and a fixed
                            // size of 500 to match the page count above.
                            var queryParaVM = new PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, p, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {p}/{totalpage}");
                            var response = await MainVM.DataQuerySuyonggaRegisterManagementAsNew(queryParaVM);

                            // A failed page stops the export with a warning, so no partial file is
                            // written.
                            if (!response.QueryResult.IsSuccess)
                            {
                                LogUtil.AddLog($"{response.ErrorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}", LogType.ERROR);
                                (ParentViewModel as IOverlay).ToastAsync($"엑셀 출력자료 조회에 실패했습니다. {p}/{totalpage}", NotiLevel.IMPORTANT);
                                return;
                            }
                            if (response.QueryResult.IsSuccess)
                            {
                                var result = response.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");

                                // An empty page adds no rows, and the loop carries on to the next
                                // page.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.사업별수용가등록관리_신규등록, dic, row);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }

                            // Short pause between page queries so each round trip is spaced; it
                            // runs once per page, even when a page is empty.
                            await Task.Delay(100);
                        }
                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // All rows gathered from every page go into a single DataTable and are
                        // written to one file in one call.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "사업별수용가등록관리_신규등록관리");
                    }, "", true);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only; the finally block still clears IsBusy so the dialog is
                // not left busy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Enabled only when the argument is a non-empty sequence of SuyonggaTotalInfoDtoViewModel;
        /// null or any other type gives false.
        /// </summary>
        private bool CanOverallBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Opens the overview menu for exactly one checked row, after the same can-execute check
        /// the command uses.
        /// </summary>
        private async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!CanOverallBySuyongga(obj))
                {
                    return;
                }
                LogUtil.AddLog($"수용가별 종합정보: obj={obj}");

                // Zero checked rows and more than one checked row each end with a toast and no
                // navigation.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                    return;
                }

                var selectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The parameter carries the whole raw list along with the one selected row, so the
                // opened menu receives both.
                OverallBySuyonggaQueryParameterDtoViewModel param = new(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selectedItem
                };

                // Passing nameof(OnOverallBySuyongga) as caller marks this handler as the source
                // of the menu request.
                await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: param, caller: nameof(OnOverallBySuyongga));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }

        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Dirty state and LogStr are reset before anything else so a reloaded dialog starts clean,
        /// and the apply command is told to re-check whether it can run.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            LogStr = null;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            if (loadParam is SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel queryParam)
            {
                var selectedProjectId = queryParam.SelectedProjectId;
                var selectedProjectCompanyMapId = queryParam.SelectedProjectCompanyMapId;

                // A project id of zero or less falls back to the first item that has a payload and
                // takes its id, or 0 if none. A positive id is matched on ProjectId; if no item
                // matches, the fallback below picks the first item while selectedProjectId keeps
                // the requested value.
                if (selectedProjectId <= 0)
                {
                    SelectedTargetProject = TargetProjectList.Where(i => i.Payload != null).FirstOrDefault();
                    LogUtil.AddLog($"Invalid SelectedProjectId: {selectedProjectId}");
                    selectedProjectId = SelectedTargetProject?.Payload?.ProjectId ?? 0;
                }
                else
                {
                    SelectedTargetProject = TargetProjectList.Where(i => i.Payload != null).FirstOrDefault(i => i.Payload.ProjectId == selectedProjectId);
                }
                //default 초기화
                if (SelectedTargetProject == null)
                {
                    // Last fallback may pick an item without a payload; with an empty project list
                    // it stays null and the company list below is empty.
                    SelectedTargetProject = TargetProjectList.FirstOrDefault();
                }

                // With no selected project, CompanyList becomes an empty list instead of null, so
                // later FirstOrDefault calls just return null.
                CompanyList = SelectedTargetProject?.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList() ?? [];


                // Same pattern as the project: zero or less takes the first company and its id,
                // and a positive id is matched on ProjectCompanyMapId among items with a payload.
                // Unlike the project branch, the first-item fallback here does not skip items
                // without a payload.
                if (selectedProjectCompanyMapId <= 0)
                {
                    SelectedCompany = CompanyList.FirstOrDefault();
                    LogUtil.AddLog($"\tInvalid SelectedProjectCompanyMapId: {selectedProjectCompanyMapId}");
                    selectedProjectCompanyMapId = SelectedCompany?.Payload?.ProjectCompanyMapId ?? 0;
                }
                else
                {
                    SelectedCompany = CompanyList.Where(i => i.Payload != null).FirstOrDefault(i => i.Payload.ProjectCompanyMapId == selectedProjectCompanyMapId);
                }
                if (SelectedCompany == null)
                {
                    SelectedCompany = CompanyList.FirstOrDefault();
                }

                // The resolved ids are stored before InitWithLoadParam and before the install
                // status query, which reads these properties.
                SelectedProjectId = selectedProjectId;
                SelectedProjectCompanyMapId = selectedProjectCompanyMapId;

                InitWithLoadParam(queryParam);

                // On the consumer tab, the tab's own filter gets the first project and first
                // company from its own lists, not the ones just chosen above.
                if (IsSuyonggaInfoTabSelected)
                {
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedTargetProject = QueryParameterVM.QueryFilterBySuyonggaVM.TargetProjectList.FirstOrDefault();
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCompany = QueryParameterVM.QueryFilterBySuyonggaVM.CompanyList.FirstOrDefault();
                }

                // 설치현황 업데이트
                await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));

                // 프로젝트재등록시 대상수용가(LastInfoProjectId,LastInfoProjectCompanyMapId)가 목록에 전시되도록 처리
                if (queryParam.IsProjectReRegister)
                {
                    // 수용가조회 탭은
                    IsSuyonggaInfoTabSelected = false;
                    // 엑셀업로드 탭은
                    IsExcellUploadTabSelected = false;
                    // 프로젝트재등록 탭으로
                    IsProjectReRegisterTabSelected = true;

                    // For re-registration, the pre-fetched list is shown as one read-only page:
                    // paging is turned off, the total comes from the list's own count, and page
                    // count and index are both 1.
                    if (!queryParam.SuyonggaTotalInfoList.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync($"재등록 대상 수용가목록을 전시합니다({queryParam.SuyonggaTotalInfoList.Count():N0}전)", NotiLevel.NORMAL);

                        // Read Only Grid에 사전조회된 대상수용가 리스트 표시
                        SuyonggaTotalInfoListVM.LoadData(queryParam.SuyonggaTotalInfoList);
                        SuyonggaTotalInfoListVM.IsPaginationActionEnabled = false;
                        SuyonggaTotalInfoListVM.TotalItemsCount = queryParam.SuyonggaTotalInfoList.Count();
                        SuyonggaTotalInfoListVM.TotalPagesCount = 1;
                        SuyonggaTotalInfoListVM.CurrentPageIndex = 1;
                    }
                }
            }

            // LogStr was set to null at the start, so this writes only what something during the
            // load put into it.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr);
            }
        }
        /// <summary>
        /// The loadParam argument is not used; base.ReLoadAsync receives the LoadParam property
        /// instead.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The singleton is assigned after base messaging setup has run.
            MessagingService = MessagingManager.Instance;
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        /// <summary>
        /// Disposal runs before base teardown, so event handlers are detached while the list view
        /// model still exists.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed only once, and only on the disposing path; base.Dispose below
            // runs in every case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each of these eight calls must name the same event and handler as its
                    // subscription on SuyonggaTotalInfoListVM, or that handler stays attached.
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                }
            }

            base.Dispose(disposing);
        }
    }
}
