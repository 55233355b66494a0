/*
 * Handles the install info management commands of ASCompanyStatusViewModel. One handler opens or
 * closes a popup for the single checked row. Four action handlers turn that row into a
 * query-parameter object and request another menu. Every handler follows the same path: its Can…
 * guard, a log entry, a type switch on the command argument, a one-row check against
 * SuyonggaTotalInfoListVM.CheckedRawItems, then the first item of the passed sequence. The popup
 * handler sets InstallInfoManagementPopUpStatusAsNew from the row's build status and remote unit
 * id, then toggles ShowInstallInfoManagementPopUp. Each action handler clears that flag once its
 * menu request completes.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public partial class ASCompanyStatusViewModel: DialogViewModel
    {

        /// <summary>
        /// 설치정보 관리 - 설치변경 요청(이전/취소)
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallInfoManagementByInstallChangeRequest(object obj)
        {
            // Because the handler is async void, any exception, including one from the awaited
            // menu request, has to be caught here. It is logged at ERROR level and never reaches
            // the command that invoked the handler.
            try
            {
                // The matching Can… guard runs again inside the handler. A call that skips the
                // command's enablement check still stops here, with no log entry and no toast.
                if (!CanInstallInfoManagementByInstallChangeRequest(obj)) return;

                LogUtil.AddLog($"설치정보 관리 - 설치변경 요청(이전/취소): obj={obj}");

                _ = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    // Only a sequence of SuyonggaTotalInfoDtoViewModel is accepted, and any other
                    // argument, null included, falls to the default branch. The selection rules
                    // below count the view model's own CheckedRawItems, but the item used later is
                    // the first element of the passed sequence.
                    case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoListVM:
                        {
                            // Exactly one checked row is required. Zero rows give the no-selection
                            // toast and two or more give the single-item toast; in both cases
                            // nothing is navigated.
                            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                // The toast task is not awaited, so the handler returns at once
                                // while the message is shown.
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                                return;
                            }
                            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                            {
                                Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                                return;
                            }

                            // The project and company-map ids come from the screen's current query
                            // parameters, not from the selected row. Of the four action handlers,
                            // only this one passes them on.
                            var projectId = this.QueryParameterVM.SelectedProjectId;
                            var projectCompanyMapIdInt = this.QueryParameterVM.SelectedProjectCompanyMapId;

                            // FirstOrDefault yields null for an empty sequence, and the check
                            // below turns that into the missing-data toast instead of an
                            // exception.
                            var selectedSuyongga = suyonggaTotalInfoListVM.FirstOrDefault();

                            // SuyonggaInfo must also be present because BuildStatus is read from
                            // it next. ProjectSuyonggaInfo may be null, in which case the
                            // null-conditional reads give null.
                            if (selectedSuyongga != null
                                && selectedSuyongga.SuyonggaInfo != null)
                            {
                                var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                                var rmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
                                var rmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                                // parentViewModel is passed as null. The selected row becomes the
                                // base item of the change request, together with the two ids.
                                var dt = new InstallChangeManagementQueryParameterDtoViewModel(parentViewModel: null)
                                {
                                    ProjectId = projectId,
                                    ProjectCompanyMapId = projectCompanyMapIdInt,
                                    SelectedBaseSuyongga = selectedSuyongga
                                };

                                // This screen opens through MainVM. The install info management
                                // screen is passed as the requesting menu, unlike the other
                                // handlers here, which pass MenuType.NONE.
                                await MainVM.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전
                                    , targetViewModel: null
                                    , asDialog: false
                                    , fromMenu: MenuType.단말기설치정보
                                    , loadParam: dt
                                    );

                                // The popup is hidden only after the awaited menu request returns.
                                // If the request throws, the catch block logs it and the popup
                                // keeps its current visibility.
                                ShowInstallInfoManagementPopUp = false;
                            }
                            else
                            {
                                // This message is a literal string, not one of the localized Res
                                // entries used for the other toasts.
                                Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                return;
                            }
                        }
                        break;

                    // Reached for null or any argument that is not a SuyonggaTotalInfoDtoViewModel
                    // sequence. The user sees the same no-selection toast as for an empty check
                    // list.
                    default:
                        Overlay?.ToastAsync(Res.common_NoSelectedItems);
                        break;
                }
            }
            catch (Exception exp)
            {
                // The log entry holds the exception type, message and stack trace on separate
                // lines. The handler then ends without rethrowing, so the popup flag and the
                // selection stay as they were.
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치정보 관리 - 설치정보 수정
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallInfoManagementByInstallInfoChange(object obj)
        {
            try
            {
                // The guard, logging and one-row rules are the same as in the install change
                // request handler; only the parameter object and the route to the menu differ.
                if (!CanInstallInfoManagementByInstallInfoChange(obj)) return;

                LogUtil.AddLog($"설치정보 관리 - 설치정보 수정: obj={obj}");

                _ = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoListVM:
                        {
                            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                                return;
                            }
                            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                            {
                                Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                                return;
                            }

                            var projectId = this.QueryParameterVM.SelectedProjectId;
                            var projectCompanyMapIdInt = this.QueryParameterVM.SelectedProjectCompanyMapId;

                            var selectedSuyongga = suyonggaTotalInfoListVM.FirstOrDefault();

                            if (selectedSuyongga != null
                                && selectedSuyongga.SuyonggaInfo != null)
                            {
                                var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                                var rmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
                                var rmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                                // This MngType value is the only difference between this handler's
                                // request and the new-install handler's request.
                                var mngType = MngType.원격단말기_정보변경;
                                var dt = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(parentViewModel: null)
                                {
                                    SuyonggaTotalInfo = selectedSuyongga,
                                    MngType = mngType,
                                };
                                // Navigation goes through the Overlay property to the 단말기설치정보 menu
                                // with fromMenu NONE, whereas the install change request goes
                                // through MainVM.
                                await Overlay.RequestMenu(MenuType.단말기설치정보, targetViewModel: null, asDialog: false, fromMenu: MenuType.NONE, loadParam: dt);

                                // As in the other action handlers, the popup closes only after the
                                // menu request has completed; a failed request leaves it open.
                                ShowInstallInfoManagementPopUp = false;
                            }
                            else
                            {
                                Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                return;
                            }
                        }
                        break;

                    default:
                        Overlay?.ToastAsync(Res.common_NoSelectedItems);
                        break;
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치정보 관리 - 설치정보 상세보기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallInfoManagementByInstallInfoDetail(object obj)
        {
            try
            {
                // A failed guard, selection or null check shows a toast (or nothing, for the
                // guard) and leaves the popup flag untouched.
                if (!CanInstallInfoManagementByInstallInfoDetail(obj)) return;

                LogUtil.AddLog($"설치정보 관리 - 설치정보 상세보기: obj={obj}");

                _ = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoListVM:
                        {
                            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                                return;
                            }
                            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                            {
                                Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                                return;
                            }

                            var projectId = this.QueryParameterVM.SelectedProjectId;
                            var projectCompanyMapIdInt = this.QueryParameterVM.SelectedProjectCompanyMapId;

                            var selectedSuyongga = suyonggaTotalInfoListVM.FirstOrDefault();

                            if (selectedSuyongga != null
                                && selectedSuyongga.SuyonggaInfo != null)
                            {
                                var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                                var rmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
                                var rmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                                // Among the action handlers, only this one sets EditMode. It pairs
                                // MngType 조회 with EditModeType.VIEW, and the others leave EditMode
                                // at the parameter object's default.
                                var mngType = MngType.조회;
                                var dt = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(parentViewModel: null)
                                {
                                    SuyonggaTotalInfo = selectedSuyongga,
                                    MngType = mngType,
                                    EditMode = EditModeType.VIEW,
                                };
                                // This is the same 단말기설치정보 menu as the info-change and new-install
                                // handlers, so the parameter object dt is the only difference
                                // between the three requests.
                                await Overlay.RequestMenu(MenuType.단말기설치정보, targetViewModel: null, asDialog: false, fromMenu: MenuType.NONE, loadParam: dt);

                                ShowInstallInfoManagementPopUp = false;
                            }
                            else
                            {
                                Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                return;
                            }
                        }
                        break;

                    default:
                        Overlay?.ToastAsync(Res.common_NoSelectedItems);
                        break;
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치정보 관리 - 원격단말기 설치(신규설치)
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallInfoManagementByRemoteUnitInstallView(object obj)
        {
            try
            {
                // The guard, selection checks and null checks match the other action handlers. Any
                // failed check returns without touching ShowInstallInfoManagementPopUp.
                if (!CanInstallInfoManagementByRemoteUnitInstallView(obj)) return;

                LogUtil.AddLog($"설치정보 관리 - 원격단말기 설치(신규설치): obj={obj}");

                _ = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoListVM:
                        {
                            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                                return;
                            }
                            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                            {
                                Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                                return;
                            }

                            var projectId = this.QueryParameterVM.SelectedProjectId;
                            var projectCompanyMapIdInt = this.QueryParameterVM.SelectedProjectCompanyMapId;

                            var selectedSuyongga = suyonggaTotalInfoListVM.FirstOrDefault();

                            if (selectedSuyongga != null
                                && selectedSuyongga.SuyonggaInfo != null)
                            {
                                var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                                var rmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
                                var rmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                                // The parameter object is built as in the info-change handler
                                // except for this MngType value.
                                var mngType = MngType.원격단말기_신규설치;
                                var dt = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(parentViewModel: null)
                                {
                                    SuyonggaTotalInfo = selectedSuyongga,
                                    MngType = mngType,
                                };
                                // targetViewModel is passed positionally as null here, which
                                // matches the named targetViewModel: null in the other handlers.
                                await Overlay.RequestMenu(MenuType.단말기설치정보
                                    , null
                                    , asDialog: false
                                    , fromMenu: MenuType.NONE
                                    , loadParam: dt
                                    );

                                // The popup closes after the awaited request, as in the other
                                // action handlers.
                                ShowInstallInfoManagementPopUp = false;
                            }
                            else
                            {
                                Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                return;
                            }
                        }
                        break;

                    default:
                        Overlay?.ToastAsync(Res.common_NoSelectedItems);
                        break;
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치정보 관리 - 팝업
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallInfoManagementView(object obj)
        {
            // Unlike the four action handlers, this one does not request a menu. It validates the
            // selection, chooses the popup mode and toggles the popup's visibility.
            try
            {
                if (!CanInstallInfoManagementView(obj)) return;

                LogUtil.AddLog($"설치정보 관리 - 팝업: obj={obj}");

                // ov is the parent view model when that implements IOverlay, otherwise the Overlay
                // property. It carries the toasts after the selection checks, while the two
                // selection toasts still go through Overlay.
                var ov = ParentViewModel as IOverlay ?? Overlay;

                switch (obj)
                {
                    case IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoListVM:
                        {
                            // A failed selection check also forces the popup closed, so a popup
                            // opened for an earlier row does not stay visible for an invalid
                            // selection.
                            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                            {
                                ShowInstallInfoManagementPopUp = false;
                                Overlay.ToastAsync(Res.common_NoSelectedItems);
                                return;
                            }
                            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                            {
                                ShowInstallInfoManagementPopUp = false;
                                Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                                return;
                            }

                            var projectId = this.QueryParameterVM.SelectedProjectId;
                            var projectCompanyMapIdInt = this.QueryParameterVM.SelectedProjectCompanyMapId;

                            var selectedSuyongga = suyonggaTotalInfoListVM.FirstOrDefault();

                            if (selectedSuyongga != null
                                && selectedSuyongga.SuyonggaInfo != null)
                            {
                                var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                                // A missing ProjectSuyonggaInfo or id becomes -1, so it counts the
                                // same as an id of zero or less in the status tests below.
                                var rmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                                var rmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                                // 설치예정, 설치철회, 설치사유입력, 공사완료서미접수: 설치변경 작업
                                if (buildStatus == BuildStatus.교체대기 || buildStatus == BuildStatus.설치가능
                                    || ((buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.설치보류) && rmUnitUesrSeqId <= 0))
                                {
                                    // New mode applies to 교체대기 and 설치가능 whatever the id is, and to
                                    // 설치완료 or 설치보류 when no unit id above zero is recorded. For
                                    // example, 설치완료 with id -1 ends up here.
                                    InstallInfoManagementPopUpStatusAsNew = true;
                                }
                                // 설치사유입력, 공사완료서미접수: 설치 정보 수정
                                else if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.설치보류)
                                {
                                    // This branch is reached only for 설치완료 or 설치보류 with an id
                                    // above zero, because the first branch already took those
                                    // statuses with an id of zero or less. For example, 설치보류 with
                                    // id 17 sets the flag to false.
                                    if (rmUnitUesrSeqId > 0)
                                        InstallInfoManagementPopUpStatusAsNew = false;
                                    else
                                    {
                                        if (ov != null)
                                            ov.ToastAsync($"설치정보 관리 대상 조건을 만족하지 못합니다: {buildStatus} / {rmUnitUesrSeqId}");
                                        return;
                                    }
                                }
                                else
                                {
                                    // Any other build status stops here with a toast showing the
                                    // status and id. Unlike the failed selection checks above, the
                                    // popup's visibility is left unchanged.
                                    if (ov != null)
                                        ov.ToastAsync($"설치정보 관리 대상 조건을 만족하지 못합니다: {buildStatus} / {rmUnitUesrSeqId}");
                                    return;
                                }

                                var mngType = MngType.조회;

                                var dt = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(parentViewModel: null)
                                {
                                    SuyonggaTotalInfo = selectedSuyongga,
                                    MngType = mngType,
                                };

                                // Visibility is toggled rather than set, so a second call with the
                                // same valid row closes the popup. The mode flag is assigned
                                // before this line, so it already holds the chosen value when the
                                // popup becomes visible.
                                ShowInstallInfoManagementPopUp = !ShowInstallInfoManagementPopUp;
                            }
                            else
                            {
                                // A missing row or SuyonggaInfo closes the popup and reports
                                // through ov. When ov is null, the handler returns without any
                                // message.
                                ShowInstallInfoManagementPopUp = false;
                                if (ov != null)
                                {
                                    ov.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                                }
                                return;
                            }
                        }
                        break;

                    default:
                        {
                            // An argument of any other type, or null, also closes the popup before
                            // the no-selection toast.
                            ShowInstallInfoManagementPopUp = false;
                            if (ov != null)
                            {
                                ov.ToastAsync(Res.common_NoSelectedItems);
                            }
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                // Errors are logged the same way as in the action handlers. The popup's visibility
                // changes only through the assignments above, never in this block.
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", logType: LogType.ERROR);
            }
        }
    }
}
