/*
 * Command handlers for a dialog listing suyongga rows registered by project: toggling the column
 * selector, applying bookmarks, showing or registering memos, AS registration, running a query,
 * opening install dialogs and exporting to Excel. Each On* handler first checks its matching Can*
 * predicate, logs the request, and catches every exception, which is logged and never rethrown to
 * the caller. Most handlers pick their target rows from SuyonggaTotalInfoListVM.CheckedRawItems or
 * from the command parameter and hand them to another menu through MainVM.RequestMenu or
 * Overlay.RequestMenu. The Excel export also writes the shared dics field and holds IsBusy true
 * until it ends.
 */
using LanvoRix;
using MelvaNex;
using FensaTia.Localization;
using DorleZo;
using FensaTia;
using ObvoTo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region Methods

        /// <summary>
        /// Flips ColumnSelectorVisible, so each call shows a hidden selector or hides a shown one;
        /// it returns early when CanSelectColumn rejects obj.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                // The state is logged before the flip, so the log shows the old value.
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var items = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Bookmark changes can be applied only while IsDirty is true.
        /// </summary>
        private bool CanApplyInterestSuyongga(object? obj) => IsDirty;
        /// <summary>
        /// Takes one of two paths. When HasOnlyRemoveItems is set, the removal list is deleted
        /// directly inside a progress action and the method returns. Otherwise, when
        /// ShowBookMarkGroupPopup is set, the interest group menu opens with the add and remove
        /// lists. If neither flag is set, nothing happens.
        /// </summary>
        private async void OnApplyInterestSuyongga(object? obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj))
                    return;

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO);
                    // The trailing flags are passed through to RunActionInProgressAsync as they
                    // stand.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        string errorLog;
                        LanvoRix.LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // Sends the whole removal list in a single call with SetType.DELETE and
                        // awaits a result holding a QueryResult plus success and fail lists.
                        var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove,
                                                                                       SetType.DELETE,
                                                                                       true,
                                                                                       true);
                        var queryResult = result.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            var successList = result.ResultData.SuccessList;
                            var failList = result.ResultData.FailList;
                            LanvoRix.LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure still counts as a successful query: for example, 3
                            // successes and 1 failure show an alert with those two counts, and the
                            // reload message below is still sent.
                            if (failList.Any())
                            {
                                // The alert is queued through BeginInvoke rather than shown
                                // directly from inside the progress action.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // Asks both the new-registration and the registration-cancel menus to
                            // reload, with the new-registration menu passed as the second
                            // argument; Distinct has no effect on these two different values.
                            var reloadRequestMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.사업별수용가등록관리_신규등록, MenuType.사업별수용가등록관리_등록취소 }.Distinct().ToList(), MenuType.사업별수용가등록관리_신규등록);
                            MessagingService.SendMessage(reloadRequestMessage);
                        }
                        else
                        {
                            // The error text combines the result's ErrorLog with the result code,
                            // the error code display and the reason, and the same text goes to
                            // both the log and the alert.
                            errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LanvoRix.LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }
                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");

                    }, Res.common_BookmarkSuyongga, true, false, false, true);
                    // Returning here keeps the removal-only path from also opening the group popup
                    // below.
                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // Union drops duplicates by the element type's equality, so a row that sits in
                    // both lists is sent once.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // This exception is caught by the handler's own catch and only logged, so the
                    // user sees no message when there are no targets.
                    if (bookmarkTargetItems.Count() <= 0)
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);
                    // The combined targets are passed as the load parameter, and the call is not
                    // awaited.
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.사업별수용가등록관리_신규등록, bookmarkTargetItems, caller: "OnApplyInterestSuyongga");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Accepts a non-empty sequence of row view models or a single row view model; null and any
        /// other type return false.
        /// </summary>
        private bool CanShowMemo(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel> items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items is not null && !items.IsNullOrEmpty())
                return true;

            if (obj is SuyonggaTotalInfoDtoViewModel)
                return true;

            return false;
        }
        /// <summary>
        /// For a sequence parameter, the items themselves are ignored and the target comes from the
        /// checked rows, which must number exactly one. A single row parameter is used directly. In
        /// both cases the memo detail menu opens only when the row's memo passes
        /// IsValidSuyonggaMemo; otherwise a toast is shown.
        /// </summary>
        private async void OnShowMemo(object? obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                    return;

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                IEnumerable<SuyonggaTotalInfoDtoViewModel> items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (items is not null && !items.IsNullOrEmpty())
                {
                    // For example, a sequence with 5 rows but no checked row produces the
                    // no-selection toast, and 2 checked rows produce the single-item-only toast.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
                        return;
                    }

                    // At this point exactly one row is checked, so FirstOrDefault returns that
                    // row.
                    var targetItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault()!;
                    if (targetItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null
                        , MenuType.NONE, targetItem, caller: "OnShowMemo");
                    }
                    else
                    {

                        (ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
                    }
                }
                else
                if (obj is SuyonggaTotalInfoDtoViewModel row)
                {
                    // Same memo check as the sequence path, applied to the row that was passed in.
                    if (row.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null
                        , MenuType.NONE, row, caller: "OnShowMemo");
                    }
                    else
                    {

                        (ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
                    }
                }
                else
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Export is always enabled; the empty-list check happens inside the handler.
        /// </summary>
        private bool CanExcelExport(object? obj) => true;
        /// <summary>
        /// Resets dics and sets IsBusy, then asks whether to export the current page or all pages.
        /// Every exit, including early returns and caught errors, clears IsBusy in the finally
        /// block.
        /// </summary>
        private async void OnExcelExport(object? obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                // This check runs before IsBusy is set, but the finally block still resets IsBusy
                // on this return.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // A fresh dics for each export keeps rows from an earlier export out of this file.
                dics = new();

                IsBusy = true;

                const string currentPageOut = "현재";
                const string allPageOut = "전체";
                const string cancel = "취소";

                var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                    altButtonTextList: new List<string>() { currentPageOut, allPageOut, cancel });

                // In the three-answer dialog, OK maps to the first answer (current page) and Apply
                // to the second (all pages). Anything else, including cancel, falls through and
                // does nothing.
                if (result!.Value == DialogReturnType.OK) // 현재페이지
                {
                    // 엑셀 저장경로
                    var filepath = UtilExcel.OpenExcelSaveDialog("사업별수용가등록관리_신규등록관리_현재", false);
                    // An empty path ends the export without writing a file; the finally block
                    // still clears IsBusy.
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    // 조회
                    await (ParentViewModel as IOverlay)!.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // Only the rows already loaded in SuyonggaTotalInfoListVM.Items are
                        // exported, and each row dictionary is built on a worker task.
                        await Task.Run(() =>
                        {
                            // Each row's dictionary holds the checked selector columns first, then
                            // the fixed columns added by FixColumnAdd.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> rowDict = new();

                                if (ColumnSelectorVM != null)
                                {
                                    // For each checked column, only the first entry returned by
                                    // CheckColumnByDic is kept. When ColumnSelectorVM is null,
                                    // only the fixed columns are written.
                                    rowDict.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                                                                                                                   .FirstOrDefault()));
                                }

                                ExcelConvertManager.FixColumnAdd(MenuType.사업별수용가등록관리_신규등록, rowDict, row);

                                dics.Add(rowDict);
                            }
                        });

                        // DataTable 생성
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        // The collected rows become a DataTable that is written to the chosen path
                        // with a title and no subtitle.
                        UtilExcel.PagingExcelExport(filepath,
                                         title: "사업별수용가등록관리_신규등록관리",
                                         subTitle: null,
                                         table: dt);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);

                    }, "", true, false, false, true);
                }
                else
                if (result.Value == DialogReturnType.APPLY) // 전체페이지
                {
                    // 엑셀 저장경로
                    var filepath = UtilExcel.OpenExcelSaveDialog("사업별수용가등록관리_신규등록관리_전체", false);
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await (ParentViewModel as IOverlay)!.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        // Pages are counted at 500 rows each and rounded up: 1234 items give
                        // 2.468, so 3 pages are queried. With 0 items the loop is skipped and an
                        // empty table is exported.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                        var pages = Enumerable.Range(1, totalpage);
                        foreach (var page in pages)
                        {
                            // The page size of 500 here must stay equal to the divisor above, or
                            // rows are skipped or fetched twice; page numbers start at 1.
                            var queryParameter = new PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel>(default(PageMoveType), 0, page, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };
                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");


                            // Pages are queried one after another, and each query is awaited
                            // before the next one starts.
                            var data = await MainVM.DataQuerySuyonggaRegisterManagementAsNew(queryParameter);
                            // A page whose query fails stops the export with an alert, and no
                            // file is written.
                            if (data.QueryResult.IsSuccess)
                            {
                                var result = data.ResultData!.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                // An empty page adds no rows, and the loop goes on to the next
                                // page.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                         foreach (var row in result)
                                         {
                                             Dictionary<string, string> rowDict = new();

                                             if (ColumnSelectorVM != null)
                                             {
                                                 // Builds row dictionaries the same way as the
                                                 // current-page export: checked columns first, then
                                                 // fixed columns.
                                                 rowDict.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                                                                                                                .FirstOrDefault()));
                                             }

                                             ExcelConvertManager.FixColumnAdd(MenuType.사업별수용가등록관리_신규등록, rowDict, row);

                                             dics.Add(rowDict);
                                         }
                                     });

                                }
                            }
                            else
                            {
                                string errorLog = $"{data.ErrorLog}\r\n- {data.QueryResult.ResultCode}({Res.common_ErrorCode}: {data.QueryResult.ResultErrorCodeDisplay})\r\n- {data.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                // The alert names the failing page as page/total, for example 2/3.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                return;
                            }
                            // Waits 100 ms between page queries.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // Unlike the current-page path, this path uses the asynchronous DataTable
                        // conversion and AllRowExcelExport for the whole collected set.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "사업별수용가등록관리_신규등록관리");

                    }, "", true, false, false, true);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Because the method is async void, this reset runs only after the awaited export
                // work has finished or thrown.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Querying is always allowed.
        /// </summary>
        private bool CanQuery(object? obj) => true;
        private async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                // Queries with the current QueryParameterVM as it stands.
                await QueryAsync(QueryParameterVM);

            }catch(Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Unlike CanShowMemo, a single row is not accepted here; only a non-empty sequence of row
        /// view models passes.
        /// </summary>
        private bool CanRegisterMemo(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

            if (targetItems is not null && !targetItems.IsNullOrEmpty())
               return true;


            return false;
        }
        private async void OnRegisterMemo(object? obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                    return;

                LogUtil.AddLog($"{Res.common_Memo} {Res.common_Registration}: obj={obj}");

                IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

                // The parameter sequence is passed unchanged as the load parameter of the memo
                // registration menu, and the call is not awaited.
                if (targetItems is not null && !targetItems.IsNullOrEmpty())
                   MainVM.RequestMenu(MenuType.수용가메모게시판_등록, fromMenu: MenuType.사업별수용가등록관리_신규등록, loadParam: targetItems);


            }catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Uses the same rule as CanRegisterMemo: a non-empty sequence of row view models.
        /// </summary>
        private bool CanRegisterAS(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems is not null && !targetItems.IsNullOrEmpty())
                return true;


            return false;
        }
        private async void OnRegisterAS(object? obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                    return;

                LogUtil.AddLog($"AS {Res.common_Registration}", LogType.INFO);

                IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

                // The AS reception menu receives a tuple of the rows and EditModeType.NEW.
                if (targetItems is not null && !targetItems.IsNullOrEmpty())
                    MainVM.RequestMenu(MenuType.AS요청게시판_접수, fromMenu: MenuType.사업별수용가등록관리_신규등록, loadParam: (targetItems, EditModeType.NEW));

            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Always enabled, so the dialog can open with no checked row.
        /// </summary>
        private bool CanInstallDoneManagement(object? obj) => true;
        private async void OnInstallDoneManagement(object? obj)
        {
            try
            {
                if (!CanInstallDoneManagement(obj))
                    return;

                LogUtil.AddLog($"설치완료처리관리 팝업화면 요청", LogType.INFO);
                // The first checked row, if any, is handed as the customer of the install info.
                var suyongga = SuyonggaTotalInfoListVM.CheckedRawItems?.FirstOrDefault();
                // When no row is checked, SuyonggaTotalInfo is null and only MngType is set for
                // the new-install dialog.
                MainVM.RequestMenu(MenuType.단말기설치정보, asDialog: true, loadParam: new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfo = suyongga,
                    MngType = MngType.원격단말기_신규설치,
                });

            }catch(Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Always enabled, so the change dialog can open with no checked row.
        /// </summary>
        private bool CanInstallChangeManagement(object? obj)  => true;
        private async void OnInstallChangeManagement(object? obj)
        {
            try
            {
                if (!CanInstallChangeManagement(obj))
                    return;

                LogUtil.AddLog($"단말기 설치변경관리 팝업화면 요청", LogType.INFO);
                // The first checked row, if any, is handed as the base customer of the change request.
                var suyongga = SuyonggaTotalInfoListVM.CheckedRawItems?.FirstOrDefault();
                // Missing data falls back to 0: with no checked row, ProjectId and
                // ProjectCompanyMapId are 0 and SelectedBaseSuyongga is null.
                MainVM.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, asDialog: true, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = suyongga?.ProjectInfo?.ProjectId ?? 0,
                    ProjectCompanyMapId = suyongga?.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                    SelectedBaseSuyongga = suyongga
                });

            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Returns true only for a non-empty sequence of row view models; null, single rows and
        /// other types return false.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems is not null && !targetItems.IsNullOrEmpty())
                return true;


            return false;
        }


        #endregion
    }
}
