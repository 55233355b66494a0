/*
 * Handles the selection-driven commands of a meter-unit status dialog and one background
 * bookmark-removal task. Each command handler first runs its matching Can... guard and logs the
 * argument. It then requires the argument to be an IEnumerable<SuyonggaTotalInfoDtoViewModel>
 * whose first item has SuyonggaInfo; otherwise it shows a toast and returns. OnASCompanySet
 * toggles a company-selection popup, while the two install-info handlers also demand exactly one
 * checked row, navigate to another menu with a parameter object and then close
 * ShowInstallInfoManagementPopUp. RunKeepBookmarksInProgressAsync sends
 * SuyonggaInfoListToBookmarkRemove as a DELETE, alerts on failures and on success broadcasts a
 * reload message to several menus.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        #region AS업체설정현황(계량기) 관련(Bookmark Remove, 재설치, 교체설치)


        /// <summary>
        /// 241030_AS업체설정현황(계량기) - 교체/재설치 관련 AS업체 설정팝업 표시 여부
        /// -
        /// 참고#1) "설치정보 관리"/"관리정보설정"/"현장조사결과 조정" 화면참조
        /// </summary>
        private async void OnASCompanySet(object obj)
        {
            // The method is async void, so an exception escaping it would be raised on the
            // synchronization context instead of reaching a caller; this catch logs it instead.
            try
            {
                // A rejected argument exits here silently, before any log line, toast or popup
                // change.
                if (CanASCompanySet(obj) is false) return;
                LogUtil.AddLog($"AS업체(계량기) 설정: obj={obj}");

                if (ParentViewModel is not IOverlay || Overlay is null) { }

                // 241030_AS업체설정현황(계량기) - 교체/재설치 관련 AS업체 설정팝업 표시 여부
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyonggaInfo == true)
                {

                    // An empty selection forces the popup closed and shows the no-selection toast.
                    if (selectedSuyonggaInfo.IsNullOrEmpty() == true)
                    {
                        ShowASCompanySelectPopUp = false;
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    int selProjectId = QueryParameterVM.SelectedProjectId;
                    int selPcmId = QueryParameterVM.SelectedProjectCompanyMapId;

                    // Only the first selected item is inspected; later items are not checked here.
                    SuyonggaTotalInfoDtoViewModel? suyongga = selectedSuyonggaInfo.FirstOrDefault();

                    if (suyongga is not null && suyongga.SuyonggaInfo is not null)
                    {
                        // The select-all flag is cleared before the toggle, so a popup opened
                        // along this path never has it set.
                        IsASCompanySelectAllPopUp = false;
                        // This is a toggle, not an open: two valid calls in a row open and then
                        // close the popup.
                        ShowASCompanySelectPopUp = !ShowASCompanySelectPopUp;
                    }
                    else
                    {
                        ShowASCompanySelectPopUp = false;
                        Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                        return;
                    }
                }
                else
                {
                    // Any argument that is not the expected sequence type, null included, closes
                    // the popup and ends here.
                    ShowASCompanySelectPopUp = false;
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception e)
            {
                // The log entry holds the exception type, message and stack trace, separated by
                // CRLF.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 설치정보 관리 - AS처리(교체설치/재설치) 버튼 클릭 처리
        /// -
        /// 참고#1) "설치정보 관리"/"관리정보설정"/"현장조사결과 조정" 화면참조
        /// </summary>
        private async void OnInstallInfoManagementByASProcess(object obj)
        {
            try
            {
                // A rejected argument exits before logging, the same as in OnASCompanySet.
                if (CanInstallInfoManagementByASProcess(obj) is false) return;

                LogUtil.AddLog($"설치정보 관리 - AS처리(교체설치/재설치): obj={obj}");

                if (ParentViewModel is not IOverlay || Overlay is null) { }

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoCollection == true)
                {
                    // The count checks read SuyonggaTotalInfoListVM.CheckedRawItems, while the row
                    // passed on below comes from obj's first element.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;

                    }
                    // Example: two checked rows give the single-item toast and no navigation;
                    // exactly one is needed to go on.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    int selProjectId = QueryParameterVM.SelectedProjectId;
                    int selPcmId = QueryParameterVM.SelectedProjectCompanyMapId;

                    SuyonggaTotalInfoDtoViewModel? suyongga = suyonggaTotalInfoCollection.FirstOrDefault();
                    if (suyongga is not null && suyongga.SuyonggaInfo is not null)
                    {
                        var buildStatus = suyongga.SuyonggaInfo.BuildStatus;
                        var projSuyonggaInfo = suyongga.ProjectSuyonggaInfo;
                        int? rmId = projSuyonggaInfo?.RmUnitUesrSeqId;
                        var rmInfo = projSuyonggaInfo?.RmUnitUserInfo;

                        var menuType = MenuType.단말기설치정보;
                        // The parameter carries the whole selected row together with the MngType
                        // value, not project ids.
                        var menuParam = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = suyongga,
                            MngType = MngType.AS처리
                        };

                        // Navigation goes through Overlay with fromMenu set to NONE. The popup
                        // flag is reset only after this await completes, so if the request throws,
                        // the catch logs the exception and the popup stays open.
                        await Overlay.RequestMenu(
                            menuType,
                            loadParam: menuParam,
                            fromMenu: MenuType.NONE);

                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                        return;
                    }

                }
                else
                {
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so the caller sees no failure.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 설치정보 관리 - 설치변경 요청(이전/취소) 버튼 클릭 처리
        /// -
        /// 참고#1) "설치정보 관리"/"관리정보설정"/"현장조사결과 조정" 화면참조
        /// </summary>
        private async void OnInstallInfoManagementByInstallChangeRequest(object obj)
        {
            try
            {
                // The same guard, log and one-checked-row rules as the AS handler apply here.
                if (CanInstallInfoManagementByInstallChangeRequest(obj) is false) return;

                LogUtil.AddLog($"설치정보 관리 - 설치변경 요청(이전/취소): obj={obj}");

                if (ParentViewModel is not IOverlay || Overlay is null) { }

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoCollection == true)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;

                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    int selProjectId = QueryParameterVM.SelectedProjectId;
                    int selPcmId = QueryParameterVM.SelectedProjectCompanyMapId;

                    SuyonggaTotalInfoDtoViewModel? suyongga = suyonggaTotalInfoCollection.FirstOrDefault();
                    if (suyongga is not null && suyongga.SuyonggaInfo is not null)
                    {
                        var buildStatus = suyongga.SuyonggaInfo.BuildStatus;
                        var projSuyonggaInfo = suyongga.ProjectSuyonggaInfo;
                        int? rmId = projSuyonggaInfo?.RmUnitUesrSeqId;
                        var rmInfo = projSuyonggaInfo?.RmUnitUserInfo;

                        // Unlike the AS path, this parameter carries the project id and
                        // project-company-map id from QueryParameterVM beside the selected row.
                        var installChangeMngParam = new InstallChangeManagementQueryParameterDtoViewModel()
                        {
                            ProjectId = selProjectId,
                            ProjectCompanyMapId = selPcmId,
                            SelectedBaseSuyongga = suyongga
                        };

                        // This request goes through MainVM and names this screen's menu as
                        // fromMenu, whereas the AS path uses Overlay and NONE.
                        await MainVM.RequestMenu(
                            MenuType.설치관리_설치변경요청관리_설치이전,
                            loadParam: installChangeMngParam,
                            fromMenu: MenuType.AS업체설정현황_계량기);


                        // The popup is closed only after the navigation await returns without
                        // throwing.
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                        return;
                    }

                }
                else
                {
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        // 251105_AS업체설정현황(계량기) - Bookmark Remove
        private async Task RunKeepBookmarksInProgressAsync(IProgress<string>? progress)
        {
            // The log records the managed thread id and background flag of the thread this task
            // runs on.
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            progress?.Report(Res.common_Delete + ": " + Res.common_Begin);
            // Stays empty on the success path; it is filled only when the query fails and is then
            // both logged and alerted.
            string errorLog = string.Empty;

            try
            {
                // 삭제 데이터 전송 결과 처리
                var response = await MainVM.FundamentalDataSaveInterestGroupItem(
                    SuyonggaInfoListToBookmarkRemove,
                    SetType.DELETE);

                // The reload request goes out only when the query succeeds. This holds even if
                // items land in the fail list, which is alerted.
                var queryResult = response.QueryResult;
                if (queryResult.IsSuccess)
                {
                    var dataSuccessList = response.ResultData.SuccessList;
                    var dataFailList = response.ResultData.FailList;

                    // Example: 8 successes and 2 failures log "successList=8 / failList=2", alert
                    // both counts, and the reload is still sent.
                    LogUtil.AddLog($"successList={dataSuccessList.Count()} / failList={dataFailList.Count()}");
                    if (dataFailList.Any())
                    {
                        // The alert is queued through BeginInvoke and is not awaited, so the
                        // method carries on straight to the reload message.
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {dataSuccessList.Count()} / 실패: {dataFailList.Count()}"));
                    }

                    // Distinct collapses repeated targets. For example, if both current and
                    // last-access menus are missing, NONE appears once; if the last-access menu is
                    // this screen, the list shrinks to three entries. This screen's menu type is
                    // passed again as the separate second argument.
                    DataReloadRequestMessageWithTarget<MenuType> messageType
                        = new DataReloadRequestMessageWithTarget<MenuType>(
                                new List<MenuType>()
                                {
                                    MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE                // 현재 메뉴(총괄메뉴)
                                    , MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE                // 마지막으로 접근한 메뉴(계량기 교체설치 등 - Quick Access 버튼으로 이동하는 경우도 가능)
                                    , MenuType.AS업체설정현황_계량기                             // AS업체설정현황(계량기)
                                    , MenuType.관심그룹                                     // 진행상황 조회
                                }.Distinct().ToList(),
                                MenuType.AS업체설정현황_계량기);

                    // The reload message is sent on the success branch only; a failed query ends
                    // with the error alert and no reload.
                    MessagingService.SendMessage(messageType);
                }
                else
                {
                    // The alert text joins the response ErrorLog, the result code with its display
                    // code, and the reason, each on its own line.
                    errorLog = $"{response.ErrorLog}{Environment.NewLine}- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay}){Environment.NewLine}- {queryResult.Reason}";
                    LogUtil.AddLog(errorLog);
                    BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                }

                // The End progress report follows both the success and the failure branch, but is
                // skipped when an exception is thrown.
                progress?.Report(Res.common_Delete + ": " + Res.common_End);
            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace and leaves handling to the caller,
                // unlike the command handlers, which log and swallow.
                throw;
            }

        }


        #endregion

        #region AS업체설정현황(계량기) 항목선택 Item 설정 관련

        // CreateDataGridColumnFilterListViewModel(): the copy built is in ASCompanyStatusByMeterUnitViewModel.QueryAndListEvents.cs (returns the ItemsControlViewModel<object, DataColumnItem> that DataGridColumnFilterListVM holds)
        #endregion
    }
}
