/*
 * Handlers for a partial dialog view model over a project's registered records.
 * OnApplyInterestSuyongga deletes the items in SuyonggaInfoListToBookmarkRemove from an interest
 * group through MainVM. It runs inside a progress-reporting wrapper and marshals alerts back
 * through BeginInvoke. The three command handlers each first call their matching Can... predicate
 * and log the parameter. Two of them then open another menu as a dialog for SelectedSuyongga, and
 * each handler logs and swallows its own exceptions.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    /// <summary>
    /// 사업별수용가등록관리
    /// </summary>
    public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        /// <summary>
        /// (비동기 처리) 관심그룹 항목 삭제
        /// </summary>
        private async Task OnApplyInterestSuyongga()
        {
            // Declared outside the lambda so the failure branch can fill it in and the BeginInvoke
            // closure reads the finished text.
            string errorLog = "";

            await RunActionInProgressAsync(async (progress) =>
                                                     {
                                                         // Records the managed thread id and background flag,
                                                         // showing which thread the wrapped action actually
                                                         // runs on.
                                                         LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                                         // The progress sink may be null, so every report
                                                         // uses the null-conditional call.
                                                         progress?.Report(FensaTia.Localization.Res.common_Delete + ": " + FensaTia.Localization.Res.common_Begin);

                                                         // The whole removal list goes in one call with
                                                         // SetType.DELETE. The result carries QueryResult,
                                                         // ResultData with success and fail lists, and
                                                         // ErrorLog.
                                                         var query = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);

                                                         // Only the query status decides the branch. A
                                                         // successful query that lists failed items still
                                                         // triggers the reload; the fail count is logged and
                                                         // alerted.
                                                         if (query.QueryResult.IsSuccess)
                                                         {
                                                             var successList = query.ResultData.SuccessList;
                                                             var failList = query.ResultData.FailList;

                                                             // For example, 5 items with 2 failures log
                                                             // successList=3 / failList=2 and raise the alert
                                                             // below, and the reload still follows.
                                                             LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                                             if (failList.Any())
                                                             {
                                                                 // The alert is queued through BeginInvoke rather
                                                                 // than shown directly, because this code runs inside
                                                                 // the wrapped action.
                                                                 BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                                             }

                                                             // The reload request names both menu types. Distinct
                                                             // leaves both, since they differ, and the second
                                                             // argument is the 등록취소 menu type.
                                                             MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.사업별수용가등록관리_등록취소, MenuType.사업별수용가등록관리_신규등록 }.Distinct().ToList(), MenuType.사업별수용가등록관리_등록취소));
                                                         }
                                                         else
                                                         {
                                                             // Builds a multi-line message from ErrorLog, the
                                                             // result code with its display error code, and the
                                                             // reason.
                                                             errorLog = $"{query.ErrorLog}\r\n- {query.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {query.QueryResult.ResultErrorCodeDisplay})\r\n- {query.QueryResult.Reason}";

                                                             LogUtil.AddLog(errorLog, LogType.ERROR);
                                                             BeginInvoke(() =>
                                                             {
                                                                 DialogManager.Alert(Overlay, errorLog);
                                                             });
                                                         }

                                                         // Reached on both the success and failure branches,
                                                         // once the query has returned.
                                                         progress?.Report(FensaTia.Localization.Res.common_Delete + ": " + FensaTia.Localization.Res.common_End);
                                                     }, FensaTia.Localization.Res.common_BookmarkSuyongga);
        }
        /// <summary>
        /// 설치변경관리
        /// </summary>
        private async void OnInstallChangeManagement(object? obj)
        {
            try
            {
                // Repeating the command's guard means a direct call with a disallowed parameter
                // does nothing.
                if (!CanInstallChangeManagement(obj))
                    return;

                LogUtil.AddLog($"설치변경관리: obj={obj}");

                if (SelectedSuyongga is null)
                {
                    // The toast is not awaited, so the return happens immediately.
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                // Missing ProjectInfo or ProjectCompanyInfo falls back to id 0, and the selected
                // record itself is passed as SelectedBaseSuyongga.
                MainVM.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, asDialog: true, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
                    ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                    SelectedBaseSuyongga = SelectedSuyongga
                });

            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so the caller of this async void handler sees no failure
                // beyond the log entry.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        /// <summary>
        /// 설치완료관리
        /// </summary>
        private async void OnInstallDoneManagement(object? obj)
        {
            try
            {
                // Same guard pattern as the install-change handler.
                if (!CanInstallDoneManagement(obj))
                    return;

                LogUtil.AddLog($"설치완료관리: obj={obj}");

                if (SelectedSuyongga is null)
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                // The selected record is handed over whole, with the management type fixed to
                // 원격단말기_신규설치.
                MainVM.RequestMenu(MenuType.단말기설치정보, asDialog: true, loadParam: new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfo = SelectedSuyongga,
                    MngType = MngType.원격단말기_신규설치,
                });

            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other handlers.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        /// <summary>
        /// AS접수등록
        /// </summary>
        private async void OnRegisterAS(object? obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                    return;

                LogUtil.AddLog($"AS접수등록: obj={obj}");

                // A parameter that is a sequence of SuyonggaTotalInfoDtoViewModel passes this
                // check. Any other value, including null, gets the no-selection toast.
                if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel>)
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                // Logged and swallowed, matching the other handlers.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
    }
}
