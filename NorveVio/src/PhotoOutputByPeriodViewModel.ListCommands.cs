/*
 * Implements the command handlers of a dialog view model that lists photo output records by
 * period: opening the web manual, toggling the column selector, applying bookmark changes, opening
 * a memo, exporting to Excel and starting a query. Each On handler first calls its matching Can
 * predicate and returns when it is false. It then logs the call and catches any exception into the
 * error log, which keeps exceptions from escaping the async void handlers. Both Excel exports fill
 * the shared `dics` field with one dictionary per row, built from the columns checked in the
 * column selector plus fixed columns. The two exports differ in where the rows come from: either
 * the rows already loaded, or every page fetched again from the server in pages of 500. Bookmark
 * and memo actions hand their target items to a menu request on MainVM or Overlay as the load
 * parameter.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows.Input;

using LanvoRix;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using FenteTro;

using CommunityToolkit.Mvvm.Input;



// ReSharper disable once CheckNamespace
namespace NorveVio;

public partial class PhotoOutputByPeriodViewModel : DialogViewModel
{
    #region 명령
    // -------------------------------------------------------------------------------------------------
    // CompanySelectionChangedCommand: the copy built is in PhotoOutputByPeriodViewModel.cs

    // PhotoViewCommand: the copy built is in PhotoOutputByPeriodViewModel.cs

    // PhotoSaveCommand: the copy built is in PhotoOutputByPeriodViewModel.cs

    // PhotoSaveAllCommand: the copy built is in PhotoOutputByPeriodViewModel.cs

    // OverallBySuyonggaCommand: the copy built is in PhotoOutputByPeriodViewModel.cs

    // MaintenanceManagementDetailViewCommand: the copy built is in PhotoOutputByPeriodViewModel.cs

    #endregion

    #region 명령 구현
    // =============================================================================================
    #region 수동보기
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    /// <summary>
    /// Runs the base handler first, then asks the overlay to open the web manual menu with
    /// ManualLinkUrl as its load parameter.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl, caller: nameof(OnManualView));
    }
    #endregion

  
    #region 컬럼 선택
    /// <summary>
    /// Always returns true, so the guard in OnSelectColumn always passes.
    /// </summary>
    private bool CanSelectColumn(object obj)
    {
        return true;
    }
    private void OnSelectColumn(object obj)
    {
        try
        {
            if (CanSelectColumn(obj) == false)
            {
                return;
            }

            // Both log lines run before the toggle, so the logged visibility is the value before
            // it is flipped.
            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

            // Flips the selector's visibility: true becomes false, and anything else becomes true.
            ColumnSelectorVisible = (ColumnSelectorVisible == true) ? false : true;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region 관심수용가 등록
    /// <summary>
    /// Enables the apply command only while IsDirty is true.
    /// </summary>
    private bool CanApplyInterestSuyongga(object obj)
    {
        if (IsDirty == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes one of two paths: pending removals alone are deleted directly, otherwise the interest
    /// group menu is opened with the combined changes. If neither HasOnlyRemoveItems nor
    /// ShowBookMarkGroupPopup is true, the handler only writes its log line.
    /// </summary>
    private async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
            if (CanApplyInterestSuyongga(obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            Exception? errorLog = null;

            // Removal-only changes skip the group popup and are sent straight to the server inside
            // a progress runner titled Res.common_BookmarkSuyongga.
            if (HasOnlyRemoveItems == true)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                await RunActionInProgressAsync(async progress =>
                {
                    #region Async

                    // The removals are saved through the program's interest-group API (SetType.DELETE),
                    // as the other screens do; a failure throws and is logged by the caller.
                    var bookMarkInfoDeleteResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                    if (bookMarkInfoDeleteResult.QueryResult.IsSuccess == false)
                    {
                        LogUtil.AddLog($"BookmarkInfoDeleteResult: Failed! / IsSuccess = {bookMarkInfoDeleteResult.QueryResult.IsSuccess} / Reason = {bookMarkInfoDeleteResult.QueryResult.Reason}");

                        errorLog = new Exception("북마크에 속한 수용가 삭제중 에러가 발생했습니다.");
                        throw errorLog;
                    }
                    #endregion
                }, Res.common_BookmarkSuyongga, true, false, false, true);
                // Returns so the popup branch below cannot also run after a removal-only save.
                return;
            }

            if (ShowBookMarkGroupPopup == true)
            {
                // Union drops duplicates by default equality. For example, adds {A, B} and removes
                // {B, C} give {A, B, C} when B is the same instance in both lists.
                IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                // An empty target set throws, and the catch at the end logs it, so no menu opens.
                if (bookmarkTargetItems.Count() <= 0)
                {
                    throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                }

                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                // Opens the interest group menu, passing this screen's menu type as a further
                // argument and the combined add/remove items as the load parameter.
                MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.준공사진저장_기간별, loadParam: bookmarkTargetItems, caller: nameof(OnApplyInterestSuyongga));
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region 메모확인 버튼

    /// <summary>
    /// True for a non-empty collection or a single row; anything else, including an empty
    /// collection or null, disables the memo button.
    /// </summary>
    private bool CanShowMemo(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            return true;

        if (obj is SuyonggaTotalInfoDtoViewModel item)
            return true;

        return false;
    }

    private async void OnShowMemo(object obj)
    {
        try
        {
            if (CanShowMemo(obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            //리스트에서 체크된 아이템들만 가져온다. 
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                // In the collection branch the argument only selects the path, and the memo target
                // comes from the list's checked rows. Zero checked rows shows a "no selection"
                // toast.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }

                // More than one checked row is refused with a toast, so exactly one row reaches
                // the memo board.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                    return;
                }

                var target = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The memo board detail opens only when the row's memo is valid; otherwise a "no
                // memo registered" toast is shown.
                if (target.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: target);
                }
                else
                {
                    Overlay.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                }

                return;

            }

            // A single row passed directly is used as the memo target without looking at the
            // checked rows.
            if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                }
                else
                {
                    Overlay.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                }

                return;
            }

            Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            return;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion
    #region 엑셀내보내기
    /// <summary>
    /// Always returns true, so the guard in OnExcelExport always passes.
    /// </summary>
    private bool CanExcelExport(object obj)
    {
        return true;
    }

    private async void OnExcelExport(object obj)
    {
        try
        {
            if (CanExcelExport(obj) == false)
            {
                return;
            }

            // Stops with a toast when no rows are loaded. This check applies to the full-server
            // export as well, so at least one loaded row is needed to export anything.
            if (SuyonggaTotalInfoListVM.Items.Count == 0 )
            {
                base.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                return;
            }

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            // A fresh list is made for each export, so rows from an earlier export do not carry
            // over. Both branches below fill this same field.
            dics = new List<Dictionary<string, string>>();

            //전체 | 현재 
            var isResult = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, altButtonTextList: ["현재", "전체", "취소"]);

            // The dialog offers "current", "all" and "cancel"; OK is "current" (the rows
            // already loaded) and APPLY is "all" (every page fetched again from the server).
            // Anything else, cancel included, falls to the final return.
            if (isResult == DialogReturnType.OK)
            {
                // The default file name marks this as the current-rows export; an empty path means
                // the save dialog was cancelled.
                string filepath = UtilExcel.OpenExcelSaveDialog("기간별사진저장_현재");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    // Rows are turned into dictionaries on a thread-pool thread, reading the
                    // list's Items from there.
                    await Task.Run(() =>
                    {
                        foreach (var row in SuyonggaTotalInfoListVM.Items.Select(p => p.Payload))
                        {
                            var dic = new Dictionary<string, string>();

                            if (ColumnSelectorVM is not null)
                            {
                                // For each checked column, CheckColumnByDic yields pairs for the
                                // row and only the first pair is added. With no ColumnSelectorVM,
                                // the row holds only the fixed columns.
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));

                            }
                            // Fixed columns for this menu type are added whatever the column
                            // selection is.
                            ExcelConvertManager.FixColumnAdd(MenuType.준공사진저장_기간별, dic, row);

                            dics.Add(dic);
                        }

                    });

                    var dataTable = UtilExcel.ConvertToDataTable(dics);
                    // The subtitle holds the query's start and end dates, each formatted
                    // yyyy-MM-dd and joined by a hyphen.
                    Dictionary<string, string> subTitle = new Dictionary<string, string>
                    {
                        { "조회기간",QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") +"-"+ QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd") }
                    };

                    UtilExcel.PagingExcelExport(filepath, "기간별사진저장", subTitle, dataTable, true, false);
                                        
                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                }, "", true, false, false, true);
                return;
            }
            else if (isResult == DialogReturnType.APPLY)
            {
                // This full-server export runs through Overlay's progress runner and writes under
                // its own default file name.
                string filepath = UtilExcel.OpenExcelSaveDialog("기간별사진저장_전체");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await Overlay.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // The page count rounds up, so the last partial page is still fetched. For
                    // example, 1234 items gives 1234 / 500 = 2.468, which becomes 3 pages (1, 2,
                    // 3); the double divisor keeps integer division from dropping page 3.
                    int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                    var range = Enumerable.Range(1, totalpage);
                    foreach (var page in range)
                    {
                        // The page size of 500 must match the divisor above, or pages would be
                        // skipped or fetched twice.
                        var _queryFilter = new PaginationQueryItemViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, page, 500, QueryParameterVM)
                        {
                            AsAsync = true
                        };
                        progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                        // Pages are fetched one after another, each awaited before the next
                        // request starts.
                        var _result = await MainVM.DataQueryCompletionPhotoOutputByPeriod(_queryFilter);
                        // A failed page stops the export with a warning, so no partial file is
                        // saved.
                        if (_result.QueryResult.IsSuccess)
                        {
                            var result = _result.ResultData.Items;
                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now:HH:mm:ss})", LogType.ERROR);

                            // An empty page adds no rows and the loop moves on to the next page.
                            if (result.IsNullOrEmpty() == false)
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in result)
                                    {
                                        var dic = new Dictionary<string, string>();

                                        if (ColumnSelectorVM is not null)
                                        {
                                            // Builds columns the same way as the current-rows
                                            // export, so both files get the same column layout; a
                                            // change to one needs the same change in the other.
                                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));

                                        }
                                        ExcelConvertManager.FixColumnAdd(MenuType.준공사진저장_기간별, dic, row);

                                        dics.Add(dic);
                                    }

                                });
                            }
                        }
                        else
                        {
                            LogUtil.AddLog($"엑셀 출력자료 조회 실패 {page}/{totalpage} / Reason = {_result.QueryResult.Reason}", LogType.ERROR);
                            Overlay.ToastAsync($"엑셀 출력자료 조회에 실패했습니다. {page}/{totalpage}", NotiLevel.IMPORTANT);
                            // This return leaves only the progress action, so OnExcelExport then
                            // ends normally with `dics` partly filled.
                            return;
                        }

                        await Task.Delay(100); // 현재 API 호출 중에는 노티메시지를 띄우지 못함
                    }
                    progress?.Report("엑셀파일로 저장중...");
                    await Task.Delay(10); // 현재 API 호출 중에는 진행상태를 표시하지 못함

                    // Unlike the current-rows export, no period subtitle is passed to this writer.
                    await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "기간별사진저장");
                }, "", true, false, false, true);
            }
            else
            {
                // Cancel, or any other dialog result, ends the export without writing a file.
                return;
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region 조회
    /// <summary>
    /// Always returns true, so the guard in OnQuery always passes.
    /// </summary>
    private bool CanQuery(object obj)
    {
        return true;
    }

    private async void OnQuery(object obj)
    {
        try
        {
            if (CanQuery(obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"조회: obj={obj}");            

            // Company-role users need a non-zero project id and project-company map id. If either
            // is 0, the query is skipped without any message.
            if (UserInfo.AsCompanyRole == true)
            {
                if (QueryParameterVM.SelectedProjectId == 0 || QueryParameterVM.SelectedProjectCompanyMapId == 0)
                {
                    return;
                }
            }

                     

            // Runs the query with the current parameters.
            await QueryAsync(QueryParameterVM);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region 프로젝트 변경
    /// <summary>
    /// Always returns true.
    /// </summary>
    private bool CanProjectSelectionChanged(object obj)
    {
        return true;
    }

    // OnProjectSelectionChanged(): the copy built is in PhotoOutputByPeriodViewModel.LoadAndSelectionChange.cs (this one was empty)
    #endregion

    #region 기능사 변경
    private bool CanCompanySelectionChanged(object obj)
    {
        // Always returns true.
        return true;
    }

    // OnCompanySelectionChanged(): the copy built is in PhotoOutputByPeriodViewModel.LoadAndSelectionChange.cs (this one was empty)
    #endregion

    #region 사진보기 버튼
    private bool CanPhotoView(object obj)
    {
        // Unlike CanShowMemo, a single row is not accepted here; only a non-empty collection
        // enables photo viewing.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            return true;

        return false;
    }
    #endregion

    #endregion
}
