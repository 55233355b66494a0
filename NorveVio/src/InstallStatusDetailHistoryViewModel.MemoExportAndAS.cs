/*
 * Command handlers for the install status detail history dialog: applying bookmark changes,
 * viewing and registering customer memos, exporting rows to Excel, opening the per-customer
 * overall menu and registering AS requests. Every handler first calls its matching Can* guard,
 * logs the action, then either shows a toast or asks Overlay or MainVM to open another menu with a
 * load parameter. All handlers are async void and wrap their work in a catch-all that logs the
 * exception type, message and stack trace, so failures never reach the caller. State shared across
 * them includes the checked rows of SuyonggaTotalInfoListVM, the dics field filled during export,
 * IsBusy, and the memo and AS popup flags cleared after those actions.
 */
using LanvoRix;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using NorveVio;
using CommunityToolkit.Mvvm.ComponentModel;
using AutoUpdaterDotNET;
using CommunityToolkit.Mvvm.Input;
using System.Data;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CommunityToolkit.Mvvm.Messaging;
using PellaRen;
using System.Windows.Media.Media3D;
using System.Threading;
using CommunityToolkit.Mvvm.Messaging.Messages;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.ComponentModel.DataAnnotations;
namespace NorveVio
{
    public partial class InstallStatusDetailHistoryViewModel
        : DialogViewModel
    {
        /// <summary>
        /// Takes one of two paths. When only removals are pending, the removal runs inside a
        /// progress overlay and returns. Otherwise, when the group popup flag is set, the add and
        /// remove lists are merged and handed to the bookmark group menu. If neither flag holds,
        /// the method logs and does nothing else.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) return;

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"entered confirm Interst Suyongga to removes)");
                        // Awaits the two-argument overload, passing the overlay's progress
                        // reporter so the removal runs while the progress display is up.
                        await OnApplyInterestSuyongga(obj, progress);
                    },
                        Res.common_BookmarkSuyongga);

                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // Union drops duplicates using the element type's default equality, so a row
                    // in both lists is sent once; for example, add {A,B} and remove {B,C} give
                    // {A,B,C}.
                    var suyongInterestInfoList = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                    // An empty merge throws, and the catch below only logs it, so the group menu
                    // is never opened with no target rows.
                    if (suyongInterestInfoList.Count() <= 0) throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {suyongInterestInfoList.Count()}", LogType.DEBUG);

                    // Passes the current menu type alongside the merged rows, so the group menu
                    // receives both where the request came from and which rows to act on.
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.설치현황상세내역, suyongInterestInfoList);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns true only for a non-null, non-empty sequence of row view models; a single row
        /// object or any other type gives false.
        /// </summary>
        private bool CanMemoManagement(object obj)
        {
            var ret = false;
            var bookMarkTargetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

            if (bookMarkTargetItems != null
                 && !bookMarkTargetItems.IsNullOrEmpty()
                )
            {
                ret = true;
            }

            return ret;
        }

        // OnMemoManagement(): the copy built is in InstallStatusDetailHistoryViewModel.ManagementPopups.cs (toggles the memo popup; OnRegisterMemo opens the menu)

        private bool CanShowMemo(object obj)
        {
            // Unlike the other guards, this also accepts a single row object, so OnShowMemo can be
            // invoked either from a selection list or from one row.
            var ret = false;
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                ret = true;
            }
            else if(obj is SuyonggaTotalInfoDtoViewModel)
            {
                ret = true;
            }

            return ret;
        }

        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) return;

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // For the list path, the contents of obj are not used; the decision rests on the
                // checked rows instead. With 0 checked rows a no-selection toast is shown, with 3
                // a single-item-only toast, and only exactly 1 continues.
                var bundleTargetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (bundleTargetItems != null && !bundleTargetItems.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var selectedInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The detail menu opens only when the row's memo reports itself valid;
                    // otherwise a toast says no memo is registered.
                    if (selectedInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: selectedInfo);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else
                {
                    // Single-row path: same memo validity rule, applied to the row passed
                    // directly. Any other object ends in the no-selection toast.
                    if (obj is SuyonggaTotalInfoDtoViewModel selectedInfo)
                    {
                        if (selectedInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                        {
                            await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: selectedInfo);
                        }
                        else
                        {
                            Overlay.ToastAsync("등록된 메모가 없습니다!");
                        }
                    }
                    else
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                    }
                }

                // Reached only when no early return ran; the toast-and-return paths for zero or
                // several checked rows leave ShowMemoManagementPopUp as it was, while the catch
                // clears it too.
                ShowMemoManagementPopUp = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                ShowMemoManagementPopUp = false;
            }
        }

        /// <summary>
        /// Always true, so the guard in OnExcelExport never stops it; the empty Items check there
        /// is the real precondition.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        private async void OnExcelExport(object obj)
        {
            try
            {

                if (!CanExcelExport(obj)) return;

                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    Overlay.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                // dics is a field rebuilt for each export and filled by both branches, including
                // from the background tasks below.
                dics = new List<Dictionary<string, string>>();

                // Set before the choice dialog; the finally clears it on every exit, including a
                // cancelled save dialog or the cancel choice.
                IsBusy = true;

                // The three buttons map to OK = current page, Apply = full history, and the
                // remaining choice (cancel) falls through both branches, exports nothing and clears IsBusy.
                var selectRes = DorleZo.DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);
                if (selectRes == DialogReturnType.OK) //현재
                {
                    // An empty path means the save dialog was cancelled; the return still passes
                    // through the finally, so IsBusy is reset.
                    var filepath = UtilExcel.OpenExcelSaveDialog($"설치현황상세내역_현재");
                    if (string.IsNullOrEmpty(filepath)) return;


                    await Overlay.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        await Task.Run(() =>
                        {
                            // The current branch exports only rows already loaded in Items, using
                            // each row's Payload. Each row becomes a dictionary with the fixed
                            // columns first, then one entry per column checked in the column
                            // selector. The loop runs in Task.Run so the UI thread stays free.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(x => x.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.설치현황상세내역, dic, row);

                                if (ColumnSelectorVM != null)
                                {
                                    // For each checked column only the first pair returned by
                                    // CheckColumnByDic is added. When ColumnSelectorVM is null,
                                    // only the fixed columns are exported.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                        ExcelConvertManager.CheckColumnByDic(i.Payload, row
                                                                            ).FirstOrDefault()));
                                }
                                dics.Add(dic);
                            }
                        });

                        // The collected dictionaries become one DataTable, which is written
                        // through the paging export under the same sheet name used by the full
                        // branch.
                        var dt = UtilExcel.ConvertToDataTable(dics);

                        UtilExcel.PagingExcelExport(filepath
                            , "설치현황상세내역"
                            , null //customHeaderDic
                            , dt
                            , true
                            , false
                            , false
                        );

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    }, "");
                }
                else if(selectRes == DialogReturnType.APPLY) //전체
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog($"설치현황상세내역_전체");
                    if (string.IsNullOrEmpty(filepath)) return;

                    await Overlay.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // Page count is the total rounded up to whole pages of 500. For example,
                        // 1234 items gives 1234/500.0 = 2.468, ceiling 3, so pages 1 to 3 are
                        // queried. With a total of 0, Range(1, 0) is empty and no query runs.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);

                        var pageNoQueryEnumerable = Enumerable.Range(1, totalpage);

                        foreach (var pageNo in pageNoQueryEnumerable)
                        {
                            // The page size here must match the 500 used to compute totalpage,
                            // otherwise pages are skipped or repeated. PageMoveType.InitPage with an
                            // explicit pageNo asks for that exact page under the current query
                            // parameters.
                            var paginationVM = new PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel>
                                (PageMoveType.InitPage, 0, pageNo, 500, QueryParameterVM) { AsAsync = true };


                            progress?.Report($"엑셀 출력자료 조회중 {pageNo}/{totalpage}");
                            // Pages are fetched one after another. showMessagePopup is false, so a
                            // failure surfaces only as the toast below and not as a query popup.
                            var suyonggaResult = await MainVM.FundamentalDataQueryInstallStatusDetailHistory(paginationVM, showMessagePopup: false);

                            // A page whose query fails stops the export with a warning, so no
                            // file is written with rows missing.
                            if (!suyonggaResult.QueryResult.IsSuccess)
                            {
                                // The log keeps the query's error log, result code, display error
                                // code and reason, while the user sees only the failing page
                                // number.
                                LogUtil.AddLog($"{suyonggaResult.ErrorLog}\r\n- {suyonggaResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {suyonggaResult.QueryResult.ResultErrorCodeDisplay})\r\n- {suyonggaResult.QueryResult.Reason}", LogType.ERROR);
                                Overlay.ToastAsync($"엑셀 출력자료 조회에 실패했습니다. {pageNo}/{totalpage}", NotiLevel.IMPORTANT);
                                return;
                            }
                            if (suyonggaResult.QueryResult.IsSuccess)
                            {
                                // A page with null or empty items adds no rows, but the loop still
                                // moves on to the next page.
                                var items = suyonggaResult.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                if (!items.IsNullOrEmpty())
                                {
                                    // Rows are built exactly as in the current branch, fixed
                                    // columns then checked columns, but from the server result
                                    // rather than the loaded page.
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in items)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.설치현황상세내역, dic, row);

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                                    ExcelConvertManager.CheckColumnByDic(i.Payload, row
                                                                                         ).FirstOrDefault()));
                                            }
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }

                            // A 100 ms pause follows each page, so three pages add about 300 ms
                            // between successive server queries.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        // The short delay lets the saving message be reported before the table
                        // conversion and file write begin.
                        await Task.Delay(10);

                        // All pages collected in dics are converted asynchronously and written in
                        // one call to AllRowExcelExport, a different writer from the paged one
                        // used by the current branch.
                        await UtilExcel.AllRowExcelExport
                        (
                            await UtilExcel.ConvertToDataTableAsync(dics),
                            filepath,
                            "설치현황상세내역"
                        );
                    }, "");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs on every exit, including the early returns, the cancel choice and caught
                // exceptions, so the dialog never stays busy.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Same rule as the other list guards: a non-null, non-empty sequence of rows is required.
        /// </summary>
        private bool CanOverallBySuyonggaWithRemoteUnit(object obj)
        {
            var ret = false;
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null
                && !items.IsNullOrEmpty()
                )
            {
                ret = true;
            }

            return ret;
        }

        private async void OnOverallBySuyonggaWithRemoteUnit(object obj)
        {
            try
            {
                if (!CanOverallBySuyonggaWithRemoteUnit(obj))
                    return;

                LogUtil.AddLog($"단말기정보 - 수용가별  종합정보 링크");
                // As in OnShowMemo, the passed sequence only gates entry. The target is taken from
                // the checked rows, and exactly one must be checked.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var firstItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                // The overall menu receives the full raw row list together with the selected row,
                // so it has both the chosen customer and the surrounding list.
                var queryParamInfo = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = firstItem
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParamInfo);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// True only for a non-null, non-empty sequence of rows.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            var ret = false;
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                ret = true;
            }

            return ret;
        }

        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;

                LogUtil.AddLog($"메모등록: obj={obj}");

                var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (items != null)
                {
                    // The whole sequence is passed as the load parameter, so memo registration can
                    // target several rows at once, unlike memo viewing.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: items);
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
            finally
            {
                // A return inside try still runs finally, so the memo popup is closed on every
                // exit, including when the guard rejects obj.
                ShowMemoManagementPopUp = false;
            }
        }

        /// <summary>
        /// Same non-null, non-empty sequence rule as the other guards.
        /// </summary>
        private bool CanRegisterASManagement(object obj)
        {
            var ret = false;
            var bookMarkTargetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

            if (bookMarkTargetItems != null
                 && !bookMarkTargetItems.IsNullOrEmpty()
                )
            {
                ret = true;
            }

            return ret;
        }

        // OnRegisterASManagement(): the copy built is in InstallStatusDetailHistoryViewModel.ManagementPopups.cs (toggles the AS popup; OnRegisterAS opens the menu)

        private bool CanRegisterAS(object obj)
        {
            // True only for a non-null, non-empty sequence of rows.
            var ret = false;
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                ret = true;
            }

            return ret;
        }

        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) return;

                LogUtil.AddLog($"AS접수등록: obj={obj}");

                //Null 체크와 Empty 체크
                var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                // The AS receipt menu is given a tuple of the rows and EditModeType.NEW, so it
                // opens in new-entry mode for the passed rows.
                if (items != null)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    //AS접수 등록 화면 띄우기
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (items,EditModeType.NEW));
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
            finally
            {
                // Closes the AS popup on every exit, including the guard's early return and caught
                // exceptions.
                ShowAsManagementPopUp = false;
            }
        }

        /// <summary>
        /// Requires a non-null, non-empty sequence of rows, like the other list guards.
        /// </summary>
        private bool CanRegisterASHistory(object obj)
        {
            var ret = false;
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                ret = true;
            }

            return ret;
        }
    }

}
