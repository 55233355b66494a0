/*
 * Runs command handlers for the meter-unit AS company status dialog. They assign a chosen AS
 * company to the targeted customers, open the AS request board for intake or history registration,
 * and open confirmation dialogs that dispose remote units as not available or lost. Each handler
 * first calls its matching Can check, logs the request and then inspects the argument. The company
 * save shows a confirm prompt, calls the server through MainVM inside a progress wrapper, and
 * reports the result in a dialog. On success it sends a reload message so the meter-unit status
 * menu queries again. Every async void handler catches all exceptions and only logs them.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace NorveVio
{
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        // AS업체 선택 완료
        private async void OnASCompanySave(object obj)
        {
            try
            {
                // A false result from CanASCompanySave ends the handler silently, with no toast
                // and no log entry.
                if (!CanASCompanySave(obj))
                {
                    return;
                }
                LogUtil.AddLog($"AS업체(계량기) 선택 항목 저장: obj={obj}");

                // The argument must be a CompanyInfoDtoViewModel. Any other object that passes
                // CanASCompanySave falls to the else branch and shows the no-selection toast.
                if (obj is CompanyInfoDtoViewModel companyInfoDtoViewModel)
                {
                    if (companyInfoDtoViewModel is not CompanyInfoDtoViewModel selectedCompanyInfoDtoViewModel)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // The selection popup is closed before the target list is checked, so it is
                    // already hidden when the empty-target toast appears.
                    ShowASCompanySelectPopUp = false;


                    if (AsCompanyTargetSuyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync("설정 대상 수용가 정보가 없습니다!");
                        return;
                    }

                    // The count covers every target entry, including entries whose SuyPkMain is
                    // blank and which the request later filters out. For example, 5 targets with 2
                    // blank keys give a prompt of 5 and a request with 3 keys.
                    int itemCount = AsCompanyTargetSuyonggaList?.Count() ?? 0;
                    var message = $"[AS업체 설정]\r\n선택 {itemCount:N0}전의 계량기업체를 \r\n‘{selectedCompanyInfoDtoViewModel.CompanyName}’로 설정하시겠습니까?";

                    // In select-all mode the prompt refers to the whole query result instead of
                    // the selection, but both wordings use the same count.
                    if (IsASCompanySelectAllPopUp)
                    {
                        message = $"[AS업체 설정]\r\n조회결과 전체 수용가({itemCount:N0}전)의 계량기업체를 \r\n‘{selectedCompanyInfoDtoViewModel.CompanyName}’로 설정하시겠습니까?";
                    }

                    // Only OK or YES continues. Any other dialog result ends the handler with the
                    // popup already closed and nothing saved.
                    var res = DialogManager.Confirm(Overlay, message, iconType: MessageBoxIconType.INFO);
                    if (res == DialogReturnType.OK || res == DialogReturnType.YES)
                    {
                        // allOk is set inside the progress callback and read after the await
                        // completes, and it alone decides whether the reload message is sent.
                        bool allOk = false;
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");

                            string? errorLog = null;


                            // The company id sent to the server comes from SelectedASCompany, not
                            // from the obj argument checked above.
                            if (SelectedASCompany is not CompanyInfoDtoViewModel selectedMeteringCompanyInfoDtoViewModel)
                            {
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                                return;
                            }
                            var asCompanyId = selectedMeteringCompanyInfoDtoViewModel.CompanyId;
                            // Only targets whose SuyonggaInfo exists and has a non-blank SuyPkMain
                            // contribute a key. The null-conditional access skips entries with a
                            // null SuyonggaInfo.
                            var targetSuyPkMainList = AsCompanyTargetSuyonggaList?.Where(i => !string.IsNullOrWhiteSpace(i.SuyonggaInfo?.SuyPkMain)).Select(i => i.SuyonggaInfo.SuyPkMain);
                            // A null target list leaves this sequence null, so it is replaced with
                            // an empty one and the next check reports it with a toast.
                            if (targetSuyPkMainList is null)
                            {
                                targetSuyPkMainList = Enumerable.Empty<string>();
                            }

                            if (targetSuyPkMainList.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync("SuyonggaInfo TargetSuyPkMain 목록이 없습니다");
                                return;
                            }

                            // The keys are sent with SetType.UPDATE. The result carries the
                            // overall status in QueryResult and per-item outcomes in
                            // ResultData.SuccessList and FailList.
                            var dq = await MainVM.DataQueryMaintenanceManagementSetASCompanyByMeterUnit(
                                asCompanyId,
                                targetSuyPkMainList,
                                SetType.UPDATE);

                            var result = dq.QueryResult;
                            // IsSuccess describes the request as a whole, and individual items can
                            // still fail. A non-empty FailList therefore shows a partial-failure
                            // alert with both counts, for example 3 successes and 1 failure.
                            if (result.IsSuccess)
                            {
                                var successList = dq.ResultData.SuccessList;
                                var failList = dq.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // The result dialogs are raised through Invoke rather than called
                                // directly from the progress callback, whose thread is logged
                                // above.
                                Invoke(() =>
                                {
                                    if (failList.Any())
                                        DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    else
                                        DialogManager.DisplayMessage(Overlay, "작업 성공!");
                                });

                                // allOk becomes true even after a partial failure, so the reload
                                // still runs when some items failed.
                                allOk = true;
                            }
                            else
                            {
                                // The error text joins the query's ErrorLog, the result code with
                                // its display error code, and the reason, each on its own line.
                                // The same text is logged and shown in the alert.
                                errorLog = $"{dq.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });

                                allOk = false;
                            }

                            progress?.Report(Res.common_End ?? "");
                        }, "저장");

                        if (allOk)
                        {

                            // 유지관리 - 데이터관리 - AS업체설정현황-계량기단위 -> 데이터 재조회


                            var message1 = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.AS업체설정현황_계량기 }.Distinct().ToList(), MenuType.AS업체설정현황_계량기);
                            // The reload message names only the AS company status (meter) menu,
                            // both as its list and as its target. Distinct on the one-item list
                            // leaves it unchanged.
                            MessagingService.SendMessage(message1);

                        }

                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged with type, message and stack trace. The user sees nothing,
                // and a popup closed earlier stays closed.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 체크된 항목 AS접수등록
        private bool CanRegisterAS(object obj)
        {
            // Returns true only for a non-empty sequence of SuyonggaTotalInfoDtoViewModel. Null or
            // any other type returns false.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                {
                    return;
                }
                LogUtil.AddLog($"AS접수등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> cc)
                {
                    if (cc.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // All checked items go together, with EditModeType.NEW, as a tuple load
                    // parameter to the AS request board intake menu.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (cc, EditModeType.NEW));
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
        }

        // 체크된 항목 AS이력등록
        private bool CanRegisterASHistory(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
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
                LogUtil.AddLog($"AS이력등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl)
                {
                    if (sl.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // History registration takes exactly one item. Two or more show a
                    // single-item-only toast, raised through MainVM rather than Overlay.
                    if (sl.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // The one-item sequence is passed as is, paired with EditModeType.NEW, to the
                    // history registration menu.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (sl, EditModeType.NEW));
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
        }

        /// <summary>
        /// This and the next five CanInstallInfoManagement checks all apply the same rule: a
        /// non-empty sequence of SuyonggaTotalInfoDtoViewModel.
        /// </summary>
        private bool CanInstallInfoManagementView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private bool CanInstallInfoManagementByRemoteUnitInstallView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private bool CanInstallInfoManagementByInstallInfoDetail(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private bool CanInstallInfoManagementByASProcess(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private bool CanInstallInfoManagementByInstallChangeRequest(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private bool CanInstallInfoManagementByInstallInfoChange(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }


        #region 1.3.폐기처리(원격단위)

        /// <summary>
        /// Uses the same non-empty selection rule as the other Can checks, and the not-available
        /// disposal handler below calls it first.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj))
                {
                    return;
                }
                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl)
                {
                    // The confirmation view model is built with this view model as its constructor
                    // argument. Its OK text joins two resource strings as cancel-registered
                    // followed by delete in parentheses.
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel vm = new(this);
                    vm.OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")";
                    // The selection opens as a dialog in the not-available recheck menu. Once the
                    // await completes, IsOk and the export list are read back from the same
                    // instance.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, targetViewModel: vm, asDialog: true, loadParam: sl);
                    if (vm is not null)
                    {
                        // On OK the handler logs the size of ExportTargetSuyonggaList and returns.
                        // Otherwise it logs SelectedRestult.
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                            // 폐기처리(불용) 리스트
                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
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
        }

        #endregion

        #region 1.4.폐기처리(원격단위)

        /// <summary>
        /// Uses the same non-empty selection rule and guards the lost-unit disposal handler below.
        /// </summary>
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj))
                {
                    return;
                }
                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl)
                {
                    // Follows the not-available flow step for step, but uses the lost-unit
                    // confirmation view model and the lost recheck menu.
                    RemoteUnitDumpAsLostTargetConfirmViewModel vm = new(this);
                    vm.OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")";
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, targetViewModel: vm, asDialog: true, loadParam: sl);
                    if (vm is not null)
                    {
                        if (vm.IsOk)
                        {
                            // On OK the handler logs the number of units in the lost-unit export
                            // list, and otherwise it logs SelectedRestult.
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                            // 폐기처리(분실) 리스트
                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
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
        }

        #endregion


        #region 1.7.원격단위설치취소(회수)

        /// <summary>
        /// Uses the same non-empty selection rule as every other Can check in this class.
        /// </summary>
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> sl && !sl.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
