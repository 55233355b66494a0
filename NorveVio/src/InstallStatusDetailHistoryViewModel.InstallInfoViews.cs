/*
 * Five command handlers for the install status detail dialog. Each one receives the checked
 * customer rows as obj. Every handler first runs its matching Can guard and logs the call, then
 * requires exactly one entry in SuyonggaTotalInfoListVM.CheckedRawItems before it reads the first
 * element of obj. The first handler only works out whether the install info management popup opens
 * in new mode, based on build status and remote unit user sequence id, and then toggles the popup.
 * The other four build a query parameter view model, await RequestMenu to open another menu, and
 * close the popup afterwards. Any exception thrown inside a handler body is caught and logged at
 * ERROR level.
 */
using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;

namespace NorveVio;

/// <summary>
/// 설치현황 화면의 상세 내역(Dialog)에 대한 ViewModel 입니다.
/// 202508181500 | 생성자
/// 
/// <see cref="DialogViewModel"/>
/// </summary>
public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
{

    /// <summary>
    /// info 설치정보 관리 팝업 표시/숨김 토글 Command 명령
    /// </summary>
    /// <param name="obj"></param>
    // InstallInfoManagementViewCommand: the copy built is in InstallStatusDetailHistoryViewModel.PropertiesAndCommands.cs (with CanInstallInfoManagementView)
    private async void OnInstallInfoManagementView(object obj)
    {
        try
        {
            // When the guard refuses, the handler returns before logging, so none of the popup
            // flags change.
            if (!CanInstallInfoManagementView(obj)) return;

            // The priority, memo and AS popup flags are cleared before any validation runs. Those
            // three popups therefore close even when a later check rejects the request.
            LogUtil.AddLog($"설치정보 관리 - 팝업: obj={obj}");

            // info : 우선순위 처리 팝업 표시 여부
            ShowPriorityWorkPopUp = false;
            // info : 조치사항 관리 팝업 표시 여부
            ShowMemoManagementPopUp = false;
            // info : AS 관리 팝업 표시 여부
            ShowAsManagementPopUp = false;

            // A null obj or any other type fails this pattern and falls to the last else branch,
            // which closes this popup and shows the no-selection toast.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoList)
            {
                // The selection count comes from the list view model's CheckedRawItems, not from
                // obj. A null or empty result closes the popup and returns.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ShowInstallInfoManagementPopUp = false;

                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                // Two or more checked items are rejected so that a single customer row decides the
                // popup mode.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    ShowInstallInfoManagementPopUp = false;

                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                // FirstOrDefault gives null for an empty obj, and the pattern below sends that
                // case to the missing-customer toast.
                var selectedSuyongga = suyonggaTotalInfoDtoList.FirstOrDefault();
                // The property pattern matches only when the row is non-null and its SuyonggaInfo
                // is non-null, and it binds that value to suyonggaInfo.
                if (selectedSuyongga is { SuyonggaInfo: { } suyonggaInfo })
                {
                    var buildStatus = suyonggaInfo.BuildStatus;
                    var projectSuyonggaInfo = selectedSuyongga.ProjectSuyonggaInfo;
                    // A missing ProjectSuyonggaInfo or a null id becomes -1. The checks below
                    // treat -1 the same as 0, meaning no registered remote unit user.
                    var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                    var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                    // 교체대기 and 설치가능 always open in new mode. 설치완료 or 설치보류 open in new mode only
                    // when the id is 0 or less. For example, 설치보류 with no ProjectSuyonggaInfo
                    // gives id -1, and -1 <= 0, so the popup opens as new.
                    if (buildStatus == BuildStatus.교체대기 ||
                        buildStatus == BuildStatus.설치가능 ||
                        ((buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.설치보류) &&
                         // "단, 사용자 정보는 찾아본 결과 UinUserId가 0으로 넘어오는 경우 정상 상황으로 보면 원격 설치 대상입니다."
                         rmUnitUserSeqId <= 0))
                    {
                        InstallInfoManagementPopUpStatusAsNew = true;
                    }
                    else if ((buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.설치보류) &&
                        // "단, 사용자 정보 조회가 되면, 보정계산기 설치가 완료된 상태는 정상적으로 처리됩니다."
                        rmUnitUserSeqId > 0)
                    {
                        // 설치완료 or 설치보류 with a positive id, for example 17, opens the popup in
                        // existing-record mode.
                        InstallInfoManagementPopUpStatusAsNew = false;
                    }
                    else
                    {
                        // Any other build status is refused with a toast that shows the status and
                        // the id. ShowInstallInfoManagementPopUp keeps its previous value on this
                        // path.
                        Overlay.ToastAsync($"설치정보 관리 대상 조건을 만족하지 못합니다: {buildStatus} / {rmUnitUserSeqId}");
                        return;
                    }

                    var mngType = MngType.조회;

                    var currRemoteInstallView = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = mngType
                    };

                    // The flag is toggled rather than set, so running the command again while the
                    // popup is open closes it.
                    ShowInstallInfoManagementPopUp = !ShowInstallInfoManagementPopUp;
                }
                else
                {
                    // The checked count was one, but obj was empty or its first row lacked
                    // SuyonggaInfo, so the popup is closed.
                    ShowInstallInfoManagementPopUp = false;

                    Overlay.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                    return;
                }
            }
            else
            {
                ShowInstallInfoManagementPopUp = false;

                Overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception e)
        {
            // Type, message and stack trace go to the log only; the user sees no toast for an
            // exception.
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// info 설치정보 관리: 원격단말기 설치(신규설치) Command 명령
    /// </summary>
    /// <param name="obj"></param>
    // InstallInfoManagementByRemoteUnitInstallViewCommand: the copy built is in InstallStatusDetailHistoryViewModel.PropertiesAndCommands.cs (with CanInstallInfoManagementByRemoteUnitInstallView)
    private async void OnInstallInfoManagementByRemoteUnitInstallView(object obj)
    {
        try
        {
            // A refused guard returns silently, without logging or toasting.
            if (!CanInstallInfoManagementByRemoteUnitInstallView(obj)) return;

            LogUtil.AddLog($"설치정보 관리 - 원격단말기 설치(신규설치): obj={obj}");

            // When the parent is not an IOverlay, the Overlay getter is evaluated once and its
            // value discarded, before any toast below uses it.
            if (ParentViewModel is not IOverlay)
            {
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoList)
            {
                // This uses the same single-selection rule as the popup handler. Unlike that
                // handler, rejection here leaves ShowInstallInfoManagementPopUp unchanged.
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

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                var selectedSuyongga = suyonggaTotalInfoDtoList.FirstOrDefault();
                if (selectedSuyongga is { SuyonggaInfo: {} })
                {
                    var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                    var projectSuyonggaInfo = selectedSuyongga.ProjectSuyonggaInfo;
                    var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                    var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                    // This handler and the change handler send the same parameter type to the same
                    // 단말기설치정보 menu. Only this MngType and the caller name tell the two requests
                    // apart.
                    var mngType = MngType.원격단말기_신규설치;

                    // The row and MngType travel as the load parameter of the awaited RequestMenu
                    // call. The popup closes only after that call completes; if it throws, the
                    // catch logs it and the popup stays open.
                    var currRemoteInstallView = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = mngType
                    };
                    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
                    await Overlay!.RequestMenu(
                        targetMenu: MenuType.단말기설치정보,
                        loadParam: currRemoteInstallView,
                        fromMenu: MenuType.NONE,
                        caller: nameof(OnInstallInfoManagementByRemoteUnitInstallView));
                    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
                    ShowInstallInfoManagementPopUp = false;
                }
                else
                {
                    // Reached when obj is empty or its first row has no SuyonggaInfo; the popup
                    // flag is not changed.
                    Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                    return;
                }
            }
            else
            {
                // Reached when obj is not an enumerable of SuyonggaTotalInfoDtoViewModel.
                Overlay?.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// info 설치정보 관리: 설치정보 상세보기 Command 명령
    /// </summary>
    /// <param name="obj"></param>
    // InstallInfoManagementByInstallInfoDetailCommand: the copy built is in InstallStatusDetailHistoryViewModel.PropertiesAndCommands.cs (with CanInstallInfoManagementByInstallInfoDetail)
    private async void OnInstallInfoManagementByInstallInfoDetail(object obj)
    {
        try
        {
            // Apart from the parameter built below, this handler follows the same guard, Overlay
            // touch and single-selection steps as the new-install handler.
            if (!CanInstallInfoManagementByInstallInfoDetail(obj)) return;

            LogUtil.AddLog($"설치정보 관리 - 설치정보 상세보기: obj={obj}");

            if (ParentViewModel is not IOverlay)
            {
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoList)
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

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                var selectedSuyongga = suyonggaTotalInfoDtoList.FirstOrDefault();
                if (selectedSuyongga is { SuyonggaInfo: {} })
                {
                    var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                    var projectSuyonggaInfo = selectedSuyongga.ProjectSuyonggaInfo;
                    var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                    var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                    // 조회 is the same MngType the popup handler uses, here paired with a VIEW edit
                    // mode.
                    var mngType = MngType.조회;

                    // Of the handlers that await Overlay.RequestMenu, only this one sets EditMode,
                    // which marks the request as view-only.
                    var currRemoteInstallView = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = mngType,
                        EditMode = LanvoRix.EditModeType.VIEW,
                    };
                    /////////////////////////////////////////////////////////////////////
                    await Overlay!.RequestMenu(
                        targetMenu: MenuType.단말기설치정보,
                        loadParam: currRemoteInstallView,
                        fromMenu: MenuType.NONE,
                        caller: nameof(OnInstallInfoManagementByInstallInfoDetail));
                    /////////////////////////////////////////////////////////////////////
                    ShowInstallInfoManagementPopUp = false;
                }
                else
                {
                    // A missing row or missing SuyonggaInfo ends here with a toast, and the popup
                    // stays as it was.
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
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// info 설치정보 관리: 설치변경 요청(이전/취소) Command 명령
    /// </summary>
    /// <param name="obj"></param>
    // InstallInfoManagementByInstallChangeRequestCommand: the copy built is in InstallStatusDetailHistoryViewModel.PropertiesAndCommands.cs (with CanInstallInfoManagementByInstallChangeRequest)
    private async void OnInstallInfoManagementByInstallChangeRequest(object obj)
    {
        try
        {
            // This handler differs from the others: it opens the change-request menu through
            // MainVM instead of the overlay.
            if (!CanInstallInfoManagementByInstallChangeRequest(obj)) return;

            LogUtil.AddLog($"설치정보 관리 - 설치변경 요청(이전/취소): obj={obj}");

            if (ParentViewModel is not IOverlay)
            {
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoList)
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

                // These are plain int locals because they are copied directly into ProjectId and
                // ProjectCompanyMapId of the change-management parameter.
                int projectId = QueryParameterVM.SelectedProjectId;
                int projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                var selectedSuyongga = suyonggaTotalInfoDtoList.FirstOrDefault();
                if (selectedSuyongga is { SuyonggaInfo: {} })
                {
                    var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                    var projectSuyonggaInfo = selectedSuyongga.ProjectSuyonggaInfo;
                    var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                    var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                    // This parameter type carries the project ids and the chosen row as
                    // SelectedBaseSuyongga. RequestMenu is awaited on MainVM with
                    // 설치관리_설치변경요청관리_설치이전 as the target and 설치관리 as the source menu, whereas the
                    // other handlers use Overlay and MenuType.NONE. The popup closes after the
                    // await returns.
                    var tmpViewModel = new InstallChangeManagementQueryParameterDtoViewModel(null)
                    {
                        // info : 프로젝트
                        ProjectId = projectId,
                        ProjectCompanyMapId = projectCompanyMapId,

                        SelectedBaseSuyongga = selectedSuyongga
                    };
                    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
                    await MainVM!.RequestMenu(
                        targetMenu: MenuType.설치관리_설치변경요청관리_설치이전,
                        loadParam: tmpViewModel,
                        fromMenu: MenuType.설치관리,
                        caller: nameof(OnInstallInfoManagementByInstallChangeRequest));
                    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
                    ShowInstallInfoManagementPopUp = false;
                }
                else
                {
                    // A missing row or missing SuyonggaInfo stops before any navigation happens.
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
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// info 설치정보 관리: 설치정보 수정 Command 명령
    /// </summary>
    /// <param name="obj"></param>
    // InstallInfoManagementByInstallInfoChangeCommand: the copy built is in InstallStatusDetailHistoryViewModel.PropertiesAndCommands.cs (with CanInstallInfoManagementByInstallInfoChange)
    private async void OnInstallInfoManagementByInstallInfoChange(object obj)
    {
        try
        {
            // Validation, Overlay handling and error paths match the new-install handler step for
            // step.
            if (!CanInstallInfoManagementByInstallInfoChange(obj)) return;

            LogUtil.AddLog($"설치정보 관리 - 설치정보 수정: obj={obj}");

            if (ParentViewModel is not IOverlay)
            {
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoList)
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

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                var selectedSuyongga = suyonggaTotalInfoDtoList.FirstOrDefault();
                if (selectedSuyongga is { SuyonggaInfo: {} })
                {
                    var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                    var projectSuyonggaInfo = selectedSuyongga.ProjectSuyonggaInfo;
                    var rmUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                    var rmUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                    // Apart from this MngType and the caller name, the request is built exactly
                    // like the new-install one and sent to the same 단말기설치정보 menu.
                    var mngType = MngType.원격단말기_정보변경;

                    // The null constructor argument and the two initialised properties match the
                    // new-install handler, so the target menu sees the same row with a different
                    // MngType.
                    var currRemoteInstallView = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = mngType
                    };
                    /////////////////////////////////////////////////////////////////////
                    await Overlay!.RequestMenu(
                        targetMenu: MenuType.단말기설치정보,
                        loadParam: currRemoteInstallView,
                        fromMenu: MenuType.NONE,
                        caller: nameof(OnInstallInfoManagementByInstallInfoChange));
                    /////////////////////////////////////////////////////////////////////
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
                // A null obj or an unexpected type ends here with the no-selection toast.
                Overlay?.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception e)
        {
            // The exception is logged at ERROR level only; because the handler is async void,
            // nothing is returned to the command that invoked it.
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
}
