/*
 * Exports the cancellation-management customer rows to Excel and handles the selection-driven
 * buttons of the same view model. The export either takes the rows already loaded in
 * SuyonggaTotalInfoListVM or re-queries every row from the server 500 at a time. In both cases
 * each row becomes a string dictionary built from the user's checked columns plus the menu's fixed
 * columns, and all rows collect in the shared dics field before they become a DataTable. The three
 * remote-unit handlers pass the selected rows to a confirmation menu and log the outcome. The
 * project handler stores the chosen project and company mapping ids and reruns the install status
 * query.
 */
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using ObvoTo;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Web.WebView2.Core;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio
{
    // 사업별수용가등록관리 > 등록취소관리 ViewModel
    public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region 04_4. 타겟 (Excel)

        #region OnExcelExport

        // Excel 내보내기 버튼 클릭
        private async void OnExcelExport(object obj)
        {
            // Every exit passes through the finally below, which clears IsBusy. This includes the
            // early returns that happen before IsBusy is set to true.
            try
            {
                // Repeats the command's enable check, so a direct call with an argument that check
                // rejects does nothing.
                if (!CanExcelExport(obj))
                {
                    return;
                }

                // 현재 조회된 데이터 갯수 확인
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    // 값이 없는 경우
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                    return;
                }

                // The last argument is true here and in the other user-action logs below, unlike
                // the DEBUG progress logs.
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: " +
                               $"obj={obj}",
                                LogType.INFO, LogSrcType.PC, true);

                // dics is a field and is replaced on every export. Rows from an earlier export
                // never leak into this one, and both branches below append into this same list.
                dics = new List<Dictionary<string, string>>();

                // Busy 표시
                IsBusy = true;

                // 확인 메시지 출력
                DialogReturnType? dialogReturnType = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);

                // A null result here throws InvalidOperationException, which the catch below only
                // logs. Any answer other than OK or Apply, including the "취소" button, falls
                // through and does nothing. OK maps to "현재" and Apply to "전체" in the button
                // list above.
                if (dialogReturnType.Value == DialogReturnType.OK) // Original, 현재 페이지의 데이터만 Excel 저장 요청한 경우
                {
                    // 저장 경로 읽기
                    string? filepath = UtilExcel.OpenExcelSaveDialog("사업별수용가등록관리_등록취소관리_현재", false);

                    // A null or empty path means the save dialog was cancelled. The method returns
                    // before any work, and the finally still clears IsBusy.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        // 선택을 취소함
                        return;
                    }

                    // The "현재" branch runs inside the parent view model's progress overlay. The
                    // "전체" branch below uses this view model's own Overlay instead.
                    await (ParentViewModel as IOverlay)?.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        // Progress reports are skipped when no reporter is supplied.
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // Row building runs on the thread pool. The await finishes before
                        // ConvertToDataTable runs, so dics is complete when it is read.
                        await Task.Run(() =>
                        {
                            // 현재 조회되어 있는 데이터를 출력
                            foreach (SuyonggaTotalInfoDtoViewModel row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                // Each grid row gets a fresh dictionary, and that dictionary
                                // becomes one row of the DataTable.
                                Dictionary<string, string> dicRow = new Dictionary<string, string>();

                                // 컬럼 추가
                                if (ColumnSelectorVM != null) // ContentsBy*ViewModel 의 ShowRangedWindow() 같이 ColumnSelectorVM 이 없는 경우의 방어코드
                                {
                                    // For each column checked in the column selector, only the
                                    // first entry CheckColumnByDic returns for this row is kept.
                                    // The exported columns therefore follow the user's current
                                    // column choice.
                                    dicRow.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }
                                // The fixed columns for this menu type are added even when
                                // ColumnSelectorVM is null, so every exported row carries them.
                                ExcelConvertManager.FixColumnAdd(MenuType.사업별수용가등록관리_등록취소, dicRow, row);

                                // Rows are appended one after another inside a single task, so
                                // dics keeps the grid's order.
                                dics.Add(dicRow);
                            }

                        });


                        // Excel 파일 만들기
                        DataTable dataTable = UtilExcel.ConvertToDataTable(dics);

                        // Writes the DataTable with the paging export routine. The "전체" branch
                        // uses AllRowExcelExport instead.
                        UtilExcel.PagingExcelExport(filepath, "사업별수용가등록관리_등록취소관리", null, dataTable);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);

                    });
                }
                else if (dialogReturnType.Value == DialogReturnType.APPLY) // 모두의 데이터를 Excel 저장 요청한 경우
                {
                    // 저장 경로 읽기
                    string? filepath = UtilExcel.OpenExcelSaveDialog("사업별수용가등록관리_등록취소관리_전체", false);

                    if (string.IsNullOrEmpty(filepath))
                    {
                        // 선택을 취소함
                        return;
                    }

                    // Every page of the current query is fetched, then everything is written in
                    // one file once all pages are in.
                    await base.Overlay.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                        // Unlike the "현재" branch, this first report carries no Excel prefix.
                        progress?.Report(Res.common_Begin);

                        //페이지 수 = ceil (총건수 / 500건);
                        int totalpage = (int)Math.Ceiling(Convert.ToDouble(SuyonggaTotalInfoListVM.TotalItemsCount) / 500);

                        // For example, 1,201 total items gives 1201 / 500 = 2.402, which rounds up
                        // to 3, so pages 1, 2 and 3 are queried. A total of 0 gives an empty
                        // range: no page is queried and an empty table is exported.
                        IEnumerable<int> pagerange = Enumerable.Range(1, totalpage);

                        foreach (int i in pagerange)
                        {
                            // The page size of 500 must stay equal to the divisor used for
                            // totalpage. Otherwise the loop asks for a different number of pages
                            // than the data holds.
                            PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> paginationQueryItemViewModel = new PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, i, 500, QueryParameterVM)
                            { AsAsync = true };

                            // Shows the current page over the total, for example "2/3".
                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");

                            // Each page is queried with the same QueryParameterVM the screen uses,
                            // so a change in filters during the export changes the later pages. A
                            // failed page stops the export with an alert, and no file is written.
                            DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> itemsVm = await MainVM.DataQuerySuyonggaRegisterManagementAsCancel(paginationQueryItemViewModel, false);

                            if (!itemsVm.QueryResult.IsSuccess)
                            {
                                // The alert and log text joins the query's ErrorLog, result code,
                                // display error code and reason on separate lines.
                                string errLog = $"{itemsVm.ErrorLog}\r\n- {itemsVm.QueryResult.ResultCode}({Res.common_ErrorCode}: {itemsVm.QueryResult.ResultErrorCodeDisplay})\r\n- {itemsVm.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // BeginInvoke queues the alert instead of showing it within this
                                // progress action.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errLog}"));
                                // Leaves only the progress lambda. Rows gathered from earlier
                                // pages remain in dics until the next export replaces the list.
                                return;
                            }
                            if (itemsVm.QueryResult.IsSuccess)
                            {
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> result = itemsVm.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR, LogSrcType.PC);

                                #region MyRegion 기본가공
                                // A page with no items adds nothing, and the loop moves on to the
                                // next page.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        // 조회된 데이터를 출력
                                        foreach (SuyonggaTotalInfoDtoViewModel row in result)
                                        {
                                            Dictionary<string, string> dicRow = new Dictionary<string, string>();

                                            // 컬럼 추가
                                            if (ColumnSelectorVM != null) // ContentsBy*ViewModel 의 ShowRangedWindow() 같이 ColumnSelectorVM 이 없는 경우의 방어코드
                                            {
                                                // Same column rule as the "현재" branch. Keep the two
                                                // in step, or the two export types give different
                                                // columns.
                                                dicRow.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }
                                            ExcelConvertManager.FixColumnAdd(MenuType.사업별수용가등록관리_등록취소, dicRow, row);

                                            dics.Add(dicRow);
                                        }
                                    });
                                }
                                #endregion
                            }

                            // Waits 100 ms after each page before the next query, so a 3-page
                            // export spends about 300 ms waiting.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");

                        await Task.Delay(10);

                        // Conversion covers every row of every page, in page order, because dics
                        // was filled page by page.
                        DataTable dataTable = await UtilExcel.ConvertToDataTableAsync(dics);

                        await UtilExcel.AllRowExcelExport(dataTable, filepath, "사업별수용가등록관리_등록취소관리");

                    });
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged with type, message and stack trace. The user sees no
                // alert from this catch, and the finally still clears IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion // OnExcelExport
        #endregion // 04_4. 타겟 (Excel)

        #region RegisterMemo
        // 메모 등록 버튼 사용 여부
        private bool CanRegisterMemo(object obj)
        {
            // Enabled only when the argument is a non-empty sequence of
            // SuyonggaTotalInfoDtoViewModel. A null argument, another type or an empty selection
            // gives false.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga && !selectedSuyongga.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion // RegisterMemo


        #region RegisterAS
        // A/S등록 버튼 사용 여부
        private bool CanRegisterAS(object obj)
        {
            // Same rule as the memo button: there must be at least one selected row of the
            // expected type.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga && !selectedSuyongga.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion // RegisterAS


        #region InstallDoneManagement

        // 설치완료관리 사용 여부
        private bool CanInstallDoneManagement(object obj)
        {
            // Enabled whatever the argument is, including null.
            return true;
        }
        #endregion

        #region InstallChangeManagement

        // 설치변경관리 사용 여부
        private bool CanInstallChangeManagement(object obj)
        {
            // Enabled whatever the argument is, including null.
            return true;
        }
        #endregion // InstallChangeManagement


        #region RemoteUnitDumpAsNotAvailable

        // 원격장치폐기(불용) 버튼 사용여부
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            // Requires a non-empty selection of SuyonggaTotalInfoDtoViewModel rows. The click
            // handler below calls this first as its guard.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga && !selectedSuyongga.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 원격장치폐기(불용) 버튼 클릭
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                // After this guard passes, obj is known to be a non-empty sequence of the expected
                // type.
                if (!CanRemoteUnitDumpAsNotAvailable(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(불용): obj={obj}", LogType.INFO, LogSrcType.PC, true);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga)
                {
                    // The confirmation view model receives this view model as its constructor
                    // argument. Its OK label joins the cancel-registered and delete resource
                    // strings.
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };
                    // Opens the "불용" re-confirmation menu with the selected rows. vm is read right
                    // after the await, so the code relies on the menu having finished with vm when
                    // the task completes.
                    await Overlay?.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, true, null, MenuType.NONE, selectedSuyongga, nameof(OnRemoteUnitDumpAsNotAvailable));

                    if (vm != null)
                    {
                        // Only logging happens here for either outcome. On OK the target count is
                        // logged, and on close the selected result is logged.
                        if (vm.IsOk)
                        {
                            // 확인 버튼
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO, LogSrcType.PC, true);

                        }
                        else
                        {
                            // 닫기 버튼
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO, LogSrcType.PC, true);
                        }
                        return;
                    }
                }
                else
                {
                    base.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the button gives no visible error.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion // RemoteUnitDumpAsNotAvailable


        #region RemoteUnitDumpAsLost

        // 원격장치폐기(분실) 버튼 사용여부
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            // Same selection rule as the other remote-unit buttons: at least one row of the
            // expected type.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga && !selectedSuyongga.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 원격장치폐기(분실) 버튼 클릭
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                // Same flow as the "불용" handler, with the "분실" re-confirmation menu instead.
                if (!CanRemoteUnitDumpAsLost(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(분실): obj={obj}", LogType.INFO, LogSrcType.PC, true);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga)
                {
                    // Uses the same cancel-registered and delete label as the "불용" action.
                    RemoteUnitDumpAsLostTargetConfirmViewModel vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };
                    await Overlay?.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, true, null, MenuType.NONE, selectedSuyongga, nameof(OnRemoteUnitDumpAsLost));

                    if (vm != null)
                    {
                        // As in the "불용" handler, both outcomes are only logged here.
                        if (vm.IsOk)
                        {
                            // 확인 버튼
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO, LogSrcType.PC, true);

                        }
                        else
                        {
                            // 닫기 버튼
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO, LogSrcType.PC, true);
                        }
                        return;
                    }
                }
                else
                {
                    base.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion // RemoteUnitDumpAsLost


        #region RemoteUnitInstallCancelRetrieve

        // 원격장치설치취소(회수) 버튼 사용여부
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            // Same selection rule as the dump buttons.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga && !selectedSuyongga.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 원격장치설치취소(회수) 버튼 클릭
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                // Same flow as the dump handlers, with the install-cancel re-confirmation menu and
                // its own label.
                if (!CanRemoteUnitInstallCancelRetrieve(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치취소(회수): obj={obj}", LogType.INFO, LogSrcType.PC, true);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyongga)
                {
                    // The OK label joins the cancel-install and retrieve resource strings, unlike
                    // the two dump actions.
                    RemoteUnitInstallCancelTargetConfirmViewModel vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
                    };
                    await Overlay?.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, true, null, MenuType.NONE, selectedSuyongga, nameof(OnRemoteUnitInstallCancelRetrieve));

                    if (vm != null)
                    {
                        // As in the other handlers, both outcomes are only logged.
                        if (vm.IsOk)
                        {
                            // 확인 버튼
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO, LogSrcType.PC, true);

                        }
                        else
                        {
                            // 닫기 버튼
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO, LogSrcType.PC, true);
                        }
                        return;
                    }
                }
                else
                {
                    base.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion // RemoteUnitInstallCancelRetrieve


        #region ProjectSelectionChanged

        // Project 변경 버튼 클릭 시, 사용여부 체크
        private bool CanProjectSelectionChanged(object obj)
        {
            // Enabled whatever the argument is.
            return true;
        }

        // 사업 선택 변경
        private async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (!CanProjectSelectionChanged(obj))
                {
                    return;
                } 

                LogUtil.AddLog($"사업선택 변경: obj={obj} ", LogType.INFO, LogSrcType.PC, true);

                // obj is used only for this null check and the log line above. The project and
                // company are read from the query filter below.
                if (obj is null)
                {
                    return;
                }
                else
                {
                    TreeViewItemByProjectInfoViewModel selcItem = QueryParameterVM.QueryFilterByRemoteUnitVM.SelectedTargetProject;
                    // SelectedProjectId is taken from the filter's selected project before the
                    // company is checked, so it is updated even when no company is selected.
                    SelectedProjectId = selcItem.Payload.ProjectId;

                    TreeViewItemByProjectCompanyInfoViewModel selcItemCopmany = QueryParameterVM.QueryFilterByRemoteUnitVM.SelectedCompany;

                    // With no company selected, the mapping id becomes 0 and an alert is shown.
                    // The status query below still runs with that 0.
                    if (selcItemCopmany is null) // 선택된 업체가 없으면
                    {
                        SelectedProjectCompanyMapId = 0;
                        LogUtil.AddLog($"대상 업체가 없습니다", LogType.INFO, LogSrcType.PC, true);
                        DialogManager.Alert(Overlay, "대상 업체가 없습니다");
                    }
                    else
                    {
                        // The company's ProjectCompanyMapId pairs with SelectedProjectId in the
                        // query call below.
                        SelectedProjectCompanyMapId = selcItemCopmany.Payload.ProjectCompanyMapId;
                    }
                    // Reloads the install status for the (project id, company map id) pair. For
                    // example, project 7 with no company sends (7, 0).
                    await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the selection change ends quietly.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion


        #region CompanySelectionChanged

        // Company 변경 버튼 클릭 시, 사용여부 체크
        private bool CanCompanySelectionChanged(object obj)
        {
            // Enabled whatever the argument is, including null.
            return true;
        }
        #endregion

    }
}
