/*
 * These are command handlers for a dialog view model. They act on selected
 * SuyonggaTotalInfoDtoViewModel rows: saving a chosen AS company onto a target list, opening the
 * register and history menus, and opening the two disposal confirmation menus. Each async void
 * handler first runs its matching Can check, logs the request, then pattern-matches the command
 * parameter again and shows a no-selection toast when it has the wrong type. The AS company save
 * asks for confirmation, runs the maintenance query inside RunActionInProgressAsync, and reports
 * full or partial results through dialogs. It sends the reload message only after a successful
 * query. Exceptions in every handler are logged and not rethrown.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using LanvoRix;
using FensaTia;
using PellaRen;
using EldaVio;
using LanvoRix;
using FensaTia.Localization;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using System.ComponentModel.Design;
namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {
        /// <summary>
        /// Saves the AS company passed as obj onto every row in AsCompanyTargetSuyonggaList. It is
        /// async void, so the outer try/catch is what keeps an exception from the dialog, the query
        /// or the messaging step from escaping the command. Instead, the exception is written to
        /// the log.
        /// </summary>
        private async void OnASCompanySave(object obj)
        {
            try
            {
                if (!CanASCompanySave(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS업체 선택 항목 저장: obj={obj}", LogType.INFO);

                if (obj is CompanyInfoDtoViewModel asCompany)
                {
                    if (asCompany == null)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                    }

                    // The selection popup is closed before the target list is checked, so it stays
                    // closed even when the method then stops because the list is empty.
                    ShowASCompanySelectPopUp = false;

                    // 설정 대상 수용가 리스트
                    if (AsCompanyTargetSuyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"설정 대상 수용가 정보가 없습니다!", NotiLevel.NORMAL);
                        return;
                    }

                    var targetList = AsCompanyTargetSuyonggaList;
                    // The count feeds the confirmation text through the N0 format, so 1234 rows
                    // show as "1,234". The null-conditional falls back to 0, but the empty check
                    // above has already returned for an empty list.
                    var count = targetList?.Count() ?? 0;

                    string contents =
                        $"[AS업체 설정]\r\n" +
                        $"선택 {count:N0}전의 단말기업체를 \r\n" +
                        $"‘{asCompany.CompanyName}’로 설정하시겠습니까?";

                    // Only the wording changes in select-all mode: the same count and company name
                    // are shown, framed as the whole query result instead of the selection.
                    if (IsASCompanySelectAllPopUp)
                    {
                        contents =
                            $"[AS업체 설정]\r\n" +
                            $"조회결과 전체 수용가({count:N0}전)의 단말기업체를 \r\n" +
                            $"‘{asCompany.CompanyName}’로 설정하시겠습니까?";
                    }

                    // Only YES or OK continue. Any other dialog result ends the method without a
                    // query, a toast or a reload.
                    if (DialogManager.Confirm(Overlay, contents) is DialogReturnType.YES or DialogReturnType.OK)
                    {
                        // allOk starts false and is set inside the progress lambda. If that lambda
                        // returns early, the query fails, or an exception is thrown, it stays
                        // false and the reload message below is not sent.
                        var allOk = false;

                        await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(Res.common_Begin ?? "");
                            string errorLog = null;

                            // The company id sent to the server comes from SelectedASCompany, not
                            // from the asCompany parameter matched above. If SelectedASCompany is
                            // null, the lambda toasts and returns, and no End progress report is
                            // made.
                            if (SelectedASCompany == null)
                            {
                                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                                return;
                            }

                            var asCompanyId = SelectedASCompany.CompanyId;

                            // Rows whose ProjectSuyonggaInfo or MapKey is null or blank are
                            // dropped. For example, three rows where one has an empty MapKey yield
                            // two keys. The query is deferred, so it runs again each time it is
                            // enumerated: once by the emptiness check and again by the server
                            // call.
                            var mapKeyList = AsCompanyTargetSuyonggaList?.Where(i => !string.IsNullOrWhiteSpace(i.ProjectSuyonggaInfo?.MapKey))
                                                                                .Select(i => i.ProjectSuyonggaInfo.MapKey);

                            if ((mapKeyList ?? Enumerable.Empty<string>()).IsNullOrEmpty())
                            {
                                Overlay.ToastAsync($"HisProjectSuyonggaMap의 MapKey 목록이 없습니다", NotiLevel.NORMAL);
                                return;
                            }

                            // A single batch request sets the company for all collected keys with
                            // SetType.UPDATE. The result carries both the QueryResult status and
                            // ResultData with separate success and fail lists.
                            var r = await MainVM.DataQueryMaintenanceManagementSetASCompany(asCompanyId, mapKeyList, SetType.UPDATE);
                            var res = r.QueryResult;

                            if (res.IsSuccess)
                            {
                                var successList = r.ResultData.SuccessList;
                                var failList = r.ResultData.FailList;

                                // The counts of succeeded and failed keys are logged. Items in
                                // FailList are alerted instead of the success message; the batch
                                // still counts as done, so the reload follows.
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);

                                // A successful query can still contain failed keys. With 8
                                // successes and 2 failures, an alert shows both counts; only an
                                // empty FailList produces the plain success message.
                                Invoke(() =>
                                {
                                    if (failList.Any())
                                        DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    else
                                        DialogManager.DisplayMessage(Overlay, "작업 성공!");
                                });

                                // allOk is set even for partial failure, so the reload still runs
                                // and the view picks up whichever keys did change.
                                allOk = true;
                            }
                            else
                            {
                                // The error text joins the wrapper's ErrorLog, the result code
                                // with its display error code, and the reason, one per line. The
                                // same string is both logged and shown in the alert.
                                errorLog = $"{r.ErrorLog}\r\n- {res.ResultCode}({Res.common_ErrorCode}: {res.ResultErrorCodeDisplay})\r\n- {res.Reason}";

                                LogUtil.AddLog($"{errorLog}", LogType.ERROR);

                                // Popup Dialog
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });

                                // Keeps the reload message from being sent when the server reports
                                // a failure.
                                allOk = false;
                            }

                            // This End report is reached only when the query call returns, whether
                            // it succeeded or failed. The early returns above skip it.
                            progress?.Report(Res.common_End ?? "");

                        }, "저장", toastIfError: true);

                        // 단말기업체 변경이 성공한 경우에만 SetNotifyDataDBHisChange 수행
                        if (allOk)
                        {
                            // The target list and the message's own target are both AS업체설정현황, so
                            // the reload is aimed only at that menu.
                            var asCompanyIds = new List<MenuType> { MenuType.AS업체설정현황 }.Distinct().ToList();
                            var m = new DataReloadRequestMessageWithTarget<MenuType>(asCompanyIds, MenuType.AS업체설정현황);

                            // This runs after RunActionInProgressAsync has completed, so the
                            // reload request always follows the result dialogs being queued.
                            MessagingService.SendMessage(m);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                // The exception type, message and stack trace are logged together; the command
                // simply ends with no user-facing message from this path.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// AS접수등록.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterAS(object obj)
        {
            // Returns true only when obj is a non-empty sequence of SuyonggaTotalInfoDtoViewModel.
            // A null, a different type, or an empty sequence all give false.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the AS request board's registration menu for the selected rows. Any number of rows
        /// is accepted, unlike the history handler.
        /// </summary>
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS접수등록: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                    }

                    // The rows and EditModeType.NEW travel as a named tuple in loadParam. The
                    // receiving menu must read the same tuple shape, with the fields suyonggaList
                    // and dialogEditMode.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (suyonggaList: list, dialogEditMode: EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }




        /// <summary>
        /// AS이력등록.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterASHistory(object obj)
        {
            // Uses the same rule as CanRegisterAS: true only for a non-empty sequence. The
            // single-row limit is enforced in the handler, not here.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS이력등록: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                        return;
                    }

                    // History registration takes exactly one row. With two or more selected, the
                    // handler toasts through MainVM rather than Overlay and opens nothing. Count()
                    // enumerates the sequence once more.
                    if (list.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                        return;
                    }

                    // Passes the single-row sequence with the same tuple shape and NEW mode as the
                    // registration handler, but to the history registration menu.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (suyonggaList: list, dialogEditMode: EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치정보관리(지침비교UI)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallInfoManagementView(object obj)
        {
            // Install-info views are enabled by the same non-empty sequence rule used throughout
            // this file.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 원격/단위검침설치기관리(설치자변경)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallInfoManagementByRemoteUnitInstallView(object obj)
        {
            // Enabled only for a non-empty sequence of SuyonggaTotalInfoDtoViewModel; the row
            // count is not limited here.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 설치정보관리
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallInfoManagementByInstallInfoDetail(object obj)
        {
            // Uses the same non-empty sequence rule as the other Can checks.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 설치이력조회(AS)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallInfoManagementByASProcess(object obj)
        {
            // Uses the same non-empty sequence rule as the other Can checks.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 설치정보변경요청(미사용)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallInfoManagementByInstallChangeRequest(object obj)
        {
            // Uses the same non-empty sequence rule as the other Can checks.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 설치정보변경(미사용)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanInstallInfoManagementByInstallInfoChange(object obj)
        {
            // Uses the same non-empty sequence rule as the other Can checks.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 폐기처리(불용)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            // Enables the not-available disposal command for any non-empty selection.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a confirmation view model for not-available disposal. After the menu request
        /// completes, it logs the outcome the view model reports.
        /// </summary>
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(불용): obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    // The view model receives this instance in its constructor. Its OK label is
                    // the two resources joined as "A(B)", for example "Cancel(Delete)" if the
                    // resources held those words.
                    var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };

                    // The selected rows are passed as loadParam and the created vm is handed in,
                    // so the results are read from that same object once the await finishes.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, true, loadParam: list);

                    if (vm != null)
                    {
                        // When IsOk is set, the number of rows in ExportTargetSuyonggaList is
                        // logged. Otherwise SelectedRestult is logged. Nothing else is done with
                        // either value in this method.
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO);
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 폐기처리(분실)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            // Enables the lost disposal command for any non-empty selection.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the same steps as the not-available handler, but with the lost-disposal
        /// confirmation view model and menu type.
        /// </summary>
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(분실): obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    // Uses the same OK label built from the two resources as the not-available
                    // handler, so both confirmation menus show identical button text.
                    var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };

                    // The selected rows reach the confirmation menu as loadParam; its results are
                    // read from vm after the request returns.
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, true, loadParam: list);

                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            // Logs how many rows ExportTargetSuyonggaList holds when the
                            // confirmation ended with IsOk set.
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO);
                        }
                        else
                        {
                            // Logs SelectedRestult when the confirmation did not end with IsOk.
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 원격검침기 설치취소회수.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            // Returns true only for a non-empty sequence of SuyonggaTotalInfoDtoViewModel, the
            // same rule as every other Can check here.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
            {
                if (!list.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
