/*
 * Command handlers for the meter-unit AS company status dialog, reading shared state from
 * SuyonggaTotalInfoListVM, QueryParameterVM, ColumnSelectorVM and the Overlay. Memo viewing, memo
 * registration and the per-customer overall info popup take a list of rows (memo viewing also
 * takes a single row), and most of them act on the single checked row rather than on the list
 * itself. Excel export builds one dictionary per row into the shared dics field and then writes a
 * DataTable, either from the rows already loaded or by paging the whole query from the server.
 * Set-all runs the query once with IsAllSearch raised and stores the result in
 * AsCompanyTargetSuyonggaList before opening the AS company selection popup.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Data;

namespace NorveVio
{
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        #region 명령

        /// <summary>
        /// 메모보기 명령: 팝업창
        /// </summary>
        private async void OnShowMemo(object obj)
        {
            // Any exception is logged with its type, message and stack trace and then swallowed,
            // because an async void handler has no caller to receive it.
            try
            {
                // CanShowMemo is checked again here since the handler can be invoked without the
                // command's own can-execute check.
                if (!CanShowMemo(obj))
                    return;
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // 계량기 데이터
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaDatas && !suyonggaDatas.IsNullOrEmpty())
                {
                    // For a list argument the list's contents are not used; the row comes from the
                    // checked items, and exactly one must be checked. For example, zero checked
                    // rows give the no-selection toast and two checked rows give the
                    // single-item-only toast.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // The count checks above guarantee exactly one checked row here.
                    SuyonggaTotalInfoDtoViewModel selectData = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The detail board opens only when the row's memo reports itself as valid;
                    // otherwise a toast is shown and no menu is requested.
                    if (!selectData.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }
                    else
                    {
                        // The selected row is passed as the last argument so the memo board detail
                        // menu opens for that row.
                        await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selectData);
                    }
                    return;
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel datasum)
                {
                    // A single row argument skips the checked-items rules and is used directly.
                    if (!datasum.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }
                    else
                    {
                        await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, datasum);
                    }
                    return;
                }
                else
                {
                    // Any other argument, including null or an empty list, ends with the
                    // no-selection toast.
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 엑셀내보내기 명령 실행 가능 여부
        /// </summary>
        private bool CanExcelExport(object obj) => true;

        /// <summary>
        /// 엑셀내보내기 명령
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                // 실행가능여부 체크
                if (!CanExcelExport(obj))
                    return;

                // Export stops early when the grid holds no rows, even though the full export
                // branch would query the server instead of using these rows.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    Overlay.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                // 1. 입력 파라미터 확인
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                #region 엑셀 저장처리

                // The shared dics field is replaced on every run so rows from an earlier export do
                // not carry over. Both branches below append to it.
                dics = new List<Dictionary<string, string>>();
                {
                    // IsBusy is raised before the dialog and cleared in the finally block, so
                    // every return path below, including cancel, resets it.
                    IsBusy = true;
                    // A three-button confirmation chooses between exporting the current rows and
                    // exporting the full result set.
                    var alertResult = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                    // OK exports the rows already loaded, APPLY pages through the whole query, and
                    // any other result ends the command with no export.
                    if (alertResult.Value == DialogReturnType.OK)
                    {
                        // An empty path means the save dialog was cancelled, so nothing is
                        // exported.
                        string filepath = UtilExcel.OpenExcelSaveDialog("설치현황상세내역_현재");
                        if (string.IsNullOrEmpty(filepath))
                            return;

                        // The export runs inside the overlay's progress action, which reports
                        // begin and end messages through the progress callback.
                        await Overlay.RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                            // Building the dictionaries runs through Task.Run, and the DataTable
                            // is only created after this work completes.
                            await Task.Run(() =>
                            {
                                // Each row's Payload becomes one dictionary, so the sheet gets one
                                // line per loaded grid row in grid order.
                                foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    if (ColumnSelectorVM != null)
                                    {
                                        // For each checked column in the column selector,
                                        // CheckColumnByDic yields key/value pairs for the row, and
                                        // only the first pair per column is kept. With no column
                                        // selector only the fixed columns below are written.
                                        dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, null).FirstOrDefault()));
                                    }

                                    // Fixed columns for this menu type are added after the
                                    // user-selected columns, so they are present even when no
                                    // column is checked.
                                    ExcelConvertManager.FixColumnAdd(MenuType.AS업체설정현황_계량기, dic, row);
                                    dics.Add(dic);
                                }
                            });
                            // The list of dictionaries is flattened into a DataTable, and the
                            // dictionary keys serve as the column source.
                            DataTable data = UtilExcel.ConvertToDataTable(dics);
                            // The table is written to the chosen path under the given sheet name.
                            UtilExcel.PagingExcelExport(filepath, "설치현황상세내역", null, data);

                            progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                            return;
                        }, "", true, false, false, true);
                    }
                    else if (alertResult.Value == DialogReturnType.APPLY)
                    {
                        // 파일명 및 경로 설정
                        string filepath = UtilExcel.OpenExcelSaveDialog("설치현황상세내역_전체");
                        if (string.IsNullOrEmpty(filepath))
                            return;

                        // The local function is the work item for the progress action at the end
                        // of this branch, and it captures filepath and the shared dics.
                        async Task Delegate(IProgress<string> progress)
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");

                            // The page count uses the same size of 500 as the query below, so the
                            // two must stay equal. For example, 1234 total items gives ceil(2.468)
                            // = 3 pages, numbered 1 to 3. With zero items the loop does not run
                            // and an empty table is still written.
                            int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);
                            foreach (var i in Enumerable.Range(1, totalpage))
                            {
                                // Each page query carries the current QueryParameterVM, so the
                                // export follows the filters in effect when the export starts.
                                var pqparam = new PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, i, 500, QueryParameterVM) { AsAsync = true };
                                progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                                // Pages are fetched one after another, so rows are appended to
                                // dics in page order.
                                var data = await this.MainVM.DataQueryMaintenanceManagementASCompanyStatusByMeterUnit(pqparam, false);
                                // If a page fails, the export stops with an alert and no file
                                // is written.
                                if (data.QueryResult.IsSuccess)
                                {
                                    // A successful page with no items adds nothing but does not
                                    // stop the loop.
                                    var datalist = data.ResultData.Items;
                                    LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                    if (datalist.IsNullOrEmpty() == false)
                                    {
                                        // Row conversion matches the current-rows branch, using
                                        // the same column selection and fixed columns, but reads
                                        // server rows instead of grid payloads.
                                        await Task.Run(() =>
                                        {
                                            foreach (var row in datalist)
                                            {
                                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                                if (ColumnSelectorVM != null)
                                                {
                                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, null).FirstOrDefault()));
                                                }

                                                ExcelConvertManager.FixColumnAdd(MenuType.AS업체설정현황_계량기, dic, row);
                                                dics.Add(dic);
                                            }
                                        });
                                    }
                                }
                                else
                                {
                                    // The error text combines the query's error log, result code,
                                    // display error code and reason, and it is used for both the
                                    // log entry and the alert.
                                    string errorLog = $"{data.ErrorLog}\r\n- {data.QueryResult.ResultCode}({Res.common_ErrorCode}: {data.QueryResult.ResultErrorCodeDisplay})\r\n- {data.QueryResult.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    // The alert names the failing page as i/total. It is queued
                                    // through BeginInvoke, and the delegate then returns without
                                    // saving.
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"));
                                    return;
                                }

                                // A 100 ms pause follows each page, so three pages add about 300
                                // ms in total.
                                await Task.Delay(100);
                            }

                            // This point is reached only after every page succeeded.
                            progress?.Report("엑셀파일로 저장중...");
                            await Task.Delay(10);
                            // All accumulated rows are converted asynchronously and written in one
                            // call, unlike the paged writer used for current rows.
                            await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "설치현황상세내역");
                        }

                        // The same overlay progress options are used as in the current-rows
                        // branch.
                        await Overlay.RunActionInProgressAsync(Delegate, "", true, false, false, true);
                    }
                }
                #endregion 엑셀 저장처리
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // IsBusy is cleared here on success, cancel, early return or exception.
                IsBusy = false;
            }
        }

        /// <summary>
        /// 수용가별 계량기(단말기)종합정보 명령 실행 가능 여부
        /// </summary>
        private bool CanOverallBySuyonggaWithRemoteUnit(object obj)
        {
            // The command is enabled only for a non-empty list of rows, and null or any other
            // argument type disables it.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaDatas && !suyonggaDatas.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 수용가별 계량기(단말기)종합정보 명령
        /// </summary>
        private async void OnOverallBySuyonggaWithRemoteUnit(object obj)
        {
            // As in the other handlers, failures are logged and swallowed here because the handler
            // is async void.
            try
            {
                // 실행가능여부 체크
                if (!CanOverallBySuyonggaWithRemoteUnit(obj))
                    return;

                // The handler continues only when exactly one row is checked in the list view
                // model, and the list argument only gates whether the command is enabled.
                LogUtil.AddLog("단말기정보 - 수용가별  종합정보 링크");

                // 전계량기 목록 체크 로직
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    // Unlike memo viewing, these selection toasts go through the Overlay rather
                    // than MainVM.
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // With a single checked row, the popup receives that row as its selection and the
                // full RawItems list as its context.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                // 선택된 수용가 정보 가져오기
                SuyonggaTotalInfoDtoViewModel selectedSuyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // 수용가별 계량기(단말기)종합정보 조회 조건 파라미터 DTO 구성
                OverallBySuyonggaQueryParameterDtoViewModel overallBySuyonggaQueryParameterDtoVM = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selectedSuyonggaInfo
                };
                // 수용가별 계량기(단말기)종합정보 팝업창: 메뉴요청
                await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가별종합정보, null, false, null, MenuType.NONE, overallBySuyonggaQueryParameterDtoVM);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 메모등록 명령 실행 가능 여부
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            // Registration requires a non-empty list of rows, and null or a single row disables
            // the command.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaDatas && !suyonggaDatas.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 메모등록 명령
        /// </summary>
        private async void OnRegisterMemo(object obj)
        {
            // Failures are logged and swallowed here because the handler is async void.
            try
            {
                // 실행가능여부 체크
                if (!CanRegisterMemo(obj))
                    return;

                LogUtil.AddLog($"메모등록: obj={obj}");

                // 계량기 데이터
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // Unlike memo viewing, the whole argument list is passed to the registration
                    // menu, so several rows can be registered at once without checking them.
                    await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, suyonggaList);
                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// AS업체(계량기) 설정 명령 실행 가능 여부
        /// </summary>
        private bool CanASCompanySet(object obj)
        {
            // Same rule as the other list commands: only a non-empty list of rows enables it.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaDatas && !suyonggaDatas.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// AS업체(계량기) 설정(전체) 명령 실행 가능 여부
        /// </summary>
        private bool CanASCompanySetAll(object obj)
        {
            // Set-all is always enabled because it queries its own targets instead of using the
            // selection.
            return true;
        }

        /// <summary>
        /// AS업체(계량기) 설정(전체) 명령
        /// </summary>
        private async void OnASCompanySetAll(object obj)
        {
            // The flag is declared outside the try block so the progress lambda can set it and the
            // code after the await can read it.
            bool isSearchAllResultValid;
            try
            {
                // 실행가능여부 체크
                if (!CanASCompanySetAll(obj))
                    return;

                LogUtil.AddLog($"AS업체(계량기)  설정(전체): obj={obj}");

                // 처리 이전에 Clear
                isSearchAllResultValid = false;
                // All checks are cleared before the query so the set-all flow does not mix with an
                // earlier manual selection. The null-conditional calls make this a no-op when the
                // list or command is absent.
                SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);

                // 전체 조건 - 계량기 목록 조회
                await RunActionInProgressAsync(async progress =>
                {
                    // The flags raised inside this lambda stay in effect until the finally block
                    // clears IsAllSearch after the popup decision.
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");
                    {
                        // 전체 검색 플래그 설정
                        QueryParameterVM.IsAllSearch = true;

                        // A single first page of size 100 is requested with IsAllSearch set, and
                        // AsAsync is false here, unlike in the export queries.
                        PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel> pqparam = new PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };

                        // AS업체(계량기) 조회
                        DateTime timeCount = DateTime.Now;
                        string errorLog = null;
                        DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> asCompanyQueryResult;
                        {
                            // The same server query as the export is used, but only one call is
                            // made and no loop over pages follows.
                            asCompanyQueryResult = await MainVM.DataQueryMaintenanceManagementASCompanyStatusByMeterUnit(pqparam, false);
                            var resultAS = asCompanyQueryResult.QueryResult;
                            if (resultAS.IsSuccess)
                            {
                                var suyonggaInfoVMDatas = asCompanyQueryResult.ResultData;
                                // Success with a null or empty result leaves the flag false, so
                                // the command ends with the failure toast.
                                if (suyonggaInfoVMDatas != null && suyonggaInfoVMDatas.Items.IsNullOrEmpty() == false)
                                {
                                    DateTime endtime = DateTime.Now;
                                    if (IsDebugMode)
                                        Overlay?.ToastAsync($"조회 완료: {(endtime - timeCount).TotalSeconds:N1}sec");
                                    {
                                        // 설정대상 수용가 정보를 저장한다.
                                        AsCompanyTargetSuyonggaList = null;
                                        // The stored items become the targets that the selection
                                        // popup later applies the AS company to.
                                        AsCompanyTargetSuyonggaList = suyonggaInfoVMDatas.Items;
                                        // Only this path allows the popup to open.
                                        isSearchAllResultValid = true;
                                    }
                                }
                                else
                                {
                                    // An empty result is handled as a failure, the same as a query
                                    // error.
                                    isSearchAllResultValid = false;
                                }
                            }
                            // [조회 에러처리]
                            else
                            {
                                // On query error the flag stays false, so the user sees this alert
                                // and, after the progress action, the failure toast as well.
                                errorLog = $"{asCompanyQueryResult.ErrorLog}\r\n- {resultAS.ResultCode}({Res.common_ErrorCode}: {resultAS.ResultErrorCodeDisplay})\r\n- {resultAS.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                // The alert is queued through BeginInvoke rather than shown inline
                                // within the progress action.
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }
                        }
                    }
                    progress?.Report(Res.common_End ?? "");
                    return;
                }, "전체 설정 대상 수용가 정보 조회");


                // 성공했으면 다음으로 진행...
                if (isSearchAllResultValid == true)
                {
                    // The popup opens only when the first target row has customer info. If that
                    // info is null, the command ends with neither a popup nor a toast.
                    if (AsCompanyTargetSuyonggaList?.FirstOrDefault()?.SuyonggaInfo != null)
                    {
                        // AS업체 선택 팝업창 표시
                        IsASCompanySelectAllPopUp = true;
                        // IsASCompanySelectAllPopUp marks the popup as being in all-targets mode,
                        // and the visibility flag is flipped, so its new state depends on its
                        // previous value.
                        ShowASCompanySelectPopUp = !ShowASCompanySelectPopUp;
                        return;
                    }
                }
                else
                {
                    // Forcing the popup closed keeps a popup from an earlier run from staying open
                    // after a failed query.
                    ShowASCompanySelectPopUp = false;
                    Overlay?.ToastAsync($"전체 설정 대상 수용가 정보 조회 실패!");
                    return;
                }
            }
            catch (Exception exc)
            {
                // 에러 로그 저장
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // 전체 검색 플래그 해제
                QueryParameterVM.IsAllSearch = false;
            }
        }

        /// <summary>
        /// AS업체(계량기) 설정 저장 명령 실행 가능 여부
        /// </summary>
        private bool CanASCompanySave(object obj) => true;


        #endregion 명령
    }
}
