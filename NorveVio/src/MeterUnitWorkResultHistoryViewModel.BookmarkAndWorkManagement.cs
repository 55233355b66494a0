/*
 * Handles three view-model commands: removing bookmarked customers from the interest group, and
 * opening the meter work-info popup or its detail menu for one selected customer. The removal
 * command sends SuyonggaInfoListToBookmarkRemove to MainVM as a DELETE. Its result raises alerts
 * and a reload message for both the interest-group and work-history screens. Both popup commands
 * read the same ShowMeterUnitWorkInfoManagementPopUp flag. The first command toggles it, and the
 * detail command always clears it on the way out. Every command is async void and catches and logs
 * its own exceptions, so no failure reaches the caller.
 */
#region Using Directives

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Shell;
using System.Windows.Threading;
using System.Linq.Expressions;
using static LanvoRix.UtilExtensions;
using Res = FensaTia.Localization.Res;

#endregion


namespace NorveVio
{
    /// <summary>
    /// 계량기 작업결과이력 메인 조회 ViewModel
    /// </summary>
    public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
    {
        #region 커맨드 동작 메서드

        #region 관심수용가 저장/삭제

        /// <summary>
        /// [커맨드 동작] 관심수용가 저장/삭제 실행
        /// </summary>
        private async void OnApplyInterestSuyongga()
        {
            try
            {
                // The thread id and background flag are logged so the log shows which thread ran
                // the command.
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                // errorLog is declared outside the local function so that both the function and
                // the alert lambda it queues can reach it.
                string errorLog = null;

                // Progress reporting is optional, but the only call passes null, so each
                // progress?.Report is skipped.
                async Task RunActionAsync(IProgress<string> progress)
                {
                    try
                    {
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // SetType.DELETE makes this call a removal. The three trailing flags are
                        // passed straight through as given.
                        var setResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);

                        // QueryResult tells whether the call as a whole worked, while ResultData
                        // splits the items into success and fail lists.
                        var queryResult = setResult.QueryResult;

                        if (queryResult.IsSuccess)
                        {
                            // Success and fail counts are logged here. A partial failure is
                            // alerted and still triggers the reload.
                            var successList = setResult.ResultData.SuccessList;
                            var failList = setResult.ResultData.FailList;

                            // For example, a success list of 3 and a fail list of 2 logs
                            // "successList=3 / failList=2".
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                // With that same 3/2 split, the alert shows 성공: 3 / 실패: 2. It is
                                // queued through BeginInvoke instead of being shown inline, and
                                // the reload below runs either way.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            //DataReloadRequestMessageWithTarget 이용해서 조회화면 모두 다시 조회
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.관심그룹, MenuType.계량기작업결과이력 }));
                        }
                        else
                        {
                            // The message holds three parts: the call's ErrorLog, then the result
                            // code with the displayed error code in parentheses, then the reason,
                            // with each detail line prefixed by "- ".
                            errorLog = $"{setResult.ErrorLog}\r\n" +
                                        "- " + queryResult.ResultCode + "(" + $"{Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay}" + ")" + "\r\n" +
                                        "- " + queryResult.Reason;

                            LogUtil.AddLog(errorLog, LogType.ERROR);


                            // No reload message is sent on this branch, so the screens keep their
                            // current data after a failed delete.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }


                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }
                    catch (Exception ex)
                    {
                        // A bare throw keeps the original stack trace for the outer catch.
                        throw;
                    }
                }

                // No progress sink is passed, so the work runs with no progress text.
                await RunActionAsync(null);
            }
            catch (Exception ex)
            {
                // Logs type, message and stack trace. Because the method is async void, this catch
                // is the last point where a failure can be observed.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            { }
        }
        #endregion

        #region 검색 필터 항목 선택(DataGrid Column 항목 선택)

        // CreateDataGridColumnFilterListViewModel(): the copy built is in MeterUnitWorkResultHistoryViewModel.QueryAndListEvents.cs (built on ItemsControlViewModel's own members)
        #endregion

        #region 계량기 작업정보 관리 (팝업)
        /// <summary>
        /// [커맨드 동작] 계량기 작업정보 관리  (팝업)
        /// </summary>
        internal async void OnMeterUnitWorkManagement(object obj)
        {
            try
            {
                // When the guard returns false, nothing runs and the popup flag keeps its current
                // value.
                if (CanMeterUnitWorkManagement(obj))
                {
                    LogUtil.AddLog($"계량기 작업정보 관리  - 팝업: obj={obj}");

                    // Only the null-conditional toasts use this local copy. The first two branches
                    // call Overlay directly.
                    var overlay = Overlay;

                    switch (obj)
                    {
                        // Only a sequence of SuyonggaTotalInfoDtoViewModel reaches the selection
                        // checks. Any other argument, including null, falls to default.
                        case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList:
                            // The count checks read the list view model's checked rows, not the
                            // argument. For example, with exactly one checked row, the item shown
                            // is still the first element of obj.
                            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                // Each rejected case closes the popup before the toast, so a stale
                                // popup never stays open.
                                ShowMeterUnitWorkInfoManagementPopUp = false;
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                            }
                            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                            {
                                ShowMeterUnitWorkInfoManagementPopUp = false;
                                Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                            }
                            else
                            {
                                // 선택한 수용가 번호
                                var selectItem = suyonggaTotalInfoList.FirstOrDefault();
                                // FirstOrDefault gives null for an empty argument, and the ?. then
                                // makes selectSuyongga null, which leads to the else branch.
                                var selectSuyongga = selectItem?.SuyonggaInfo;

                                // The flag is inverted, not set, so running the command again with
                                // a valid single selection closes the popup it opened.
                                if (selectSuyongga is not null)
                                {
#pragma warning disable CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
                                    var buildStatus = selectSuyongga.BuildStatus;
#pragma warning restore CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
#pragma warning disable CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
                                    var selectRmUnitUser = selectItem.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
#pragma warning restore CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
#pragma warning disable CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
                                    var rmUnitUserInfo = selectItem.ProjectSuyonggaInfo?.RmUnitUserInfo;
#pragma warning restore CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.

                                    
                                    // 팝업 표시      
                                    ShowMeterUnitWorkInfoManagementPopUp = !ShowMeterUnitWorkInfoManagementPopUp;
                                }
                                else
                                {
                                    // The row exists but has no SuyonggaInfo, so the popup is
                                    // closed and the toast shows the raw message.
                                    ShowMeterUnitWorkInfoManagementPopUp = false;
                                    overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                }
                            }
                            break;

                        // Closes the popup and shows the no-selection toast for any unmatched
                        // argument.
                        default:
                            ShowMeterUnitWorkInfoManagementPopUp = false;
                            overlay?.ToastAsync(Res.common_NoSelectedItems);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Do nothing
            }
        }
        #endregion

        #region 계량기 작업정보 관리 - 상세보기
        /// <summary>
        /// [커맨드 동작] 계량기 작업정보 관리 - 상세보기
        /// </summary>
        internal async void OnMeterUnitWorkManagementByDetail(object obj)
        {
            try
            {
                // Even when this guard fails, the finally block still closes the popup.
                if(CanMeterUnitWorkManagementByDetail(obj))
                {
                    LogUtil.AddLog($"계량기 작업정보 관리 - 상세보기: obj={obj}");

                    var overlay = Overlay;

                    switch (obj)
                    {
                        case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList:
                            // Unlike the popup command, this one validates the argument itself.
                            // For example, passing two rows gives the single-item toast even if
                            // only one row is checked.
                            if (suyonggaTotalInfoList.IsNullOrEmpty())
                            {
                                overlay.ToastAsync(Res.common_NoSelectedItems);
                            }
                            else if (suyonggaTotalInfoList.Count() > 1)
                            {
                                overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                            }
                            else
                            {
                                // 선택한 수용가 번호
                                var selectItem = suyonggaTotalInfoList.FirstOrDefault();
                                var selectSuyongga = selectItem?.SuyonggaInfo;

                                if (selectSuyongga is not null)
                                {
#pragma warning disable CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
                                    var buildStatus = selectSuyongga.BuildStatus;
#pragma warning restore CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
#pragma warning disable CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
                                    var selectRmUnitUser = selectItem.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
#pragma warning restore CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
#pragma warning disable CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.
                                    var rmUnitUserInfo = selectItem.ProjectSuyonggaInfo?.RmUnitUserInfo;
#pragma warning restore CS0219 // 변수가 할당되었지만 해당 값이 다시 사용되지 않습니다.

                                    // The whole selected row goes to the detail menu, which opens
                                    // in NEW edit mode.
                                    var queryParameter = new MeterUnitWorkInfoManagementQueryParameterDtoViewModel()
                                    {
                                        EditMode = EditModeType.NEW,
                                        SuyonggaTotalInfo = selectItem
                                    }; 
                                    
                                    // The menu request is awaited before the popup flag is
                                    // cleared. If it throws, the catch logs the error and finally
                                    // still clears the flag.
                                    await overlay.RequestMenu(MenuType.계량기_작업정보, loadParam: queryParameter);
                                    ShowMeterUnitWorkInfoManagementPopUp = false; // 팝업 숨기기
                                }
                                else
                                {
                                    // No popup change happens here, because finally handles it.
                                    overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                }
                            }
                            break;

                        default:                            
                            // The same toast as an empty selection is used for a null or
                            // unexpected argument.
                            overlay?.ToastAsync(Res.common_NoSelectedItems);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // This runs on every path, including guard failure, toasts and exceptions, so the
                // detail command always leaves the popup hidden.
                ShowMeterUnitWorkInfoManagementPopUp = false;
            }
        }
        #endregion

        #endregion
    }
}
