/*
 * Handles the install-information commands for one selected customer row. The first handler
 * decides whether the install-info popup opens in new-install or existing-unit mode, then toggles
 * it. The other three build a query view model from the row, set a MngType, and open the 단말기설치정보
 * menu through the overlay. Each handler runs its Can… guard, needs obj to be a sequence of
 * SuyonggaTotalInfoDtoViewModel, and needs exactly one checked item in SuyonggaTotalInfoListVM.
 * All four share ShowInstallInfoManagementPopUp, and each logs exceptions instead of rethrowing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio
{
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        /// <summary>
        /// Opens or closes the install-info popup for the single checked row, first setting
        /// InstallInfoManagementPopUpStatusAsNew from the row's build status and remote-unit
        /// sequence id.
        /// </summary>
        private async void OnInstallInfoManagementView(object? obj)
        {
            try
            {
                // A false guard result returns quietly, with no toast and no change to the popup
                // flag.
                if (!this.CanInstallInfoManagementView(obj))
                    return;

                LogUtil.AddLog($"설치정보 관리 - 팝업: obj={obj}", LogType.DEBUG, LogSrcType.CLIENT);

                // Toasts go to the parent view model when it implements IOverlay, otherwise to
                // this view model's own Overlay.
                var ovl = this.ParentViewModel as IOverlay ?? this.Overlay;
                // A null obj or any other type skips to the final else, which hides the popup and
                // shows the no-selection toast.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> dtoVms)
                {
                    // The selection count is read from the list view model's checked items, not
                    // from obj, so obj's first element is used as the row and is assumed to match
                    // the checked one.
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        this.ShowInstallInfoManagementPopUp = false;
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                        return;
                    }

                    // Together with the empty check above, this leaves exactly one checked item;
                    // two or more hide the popup and ask for a single selection.
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        this.ShowInstallInfoManagementPopUp = false;
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                        return;
                    }

                    var projId = this.QueryParameterVM.SelectedProjectId;
                    var projCompMapId = this.QueryParameterVM.SelectedProjectCompanyMapId;
                    // FirstOrDefault yields null when obj is empty, which the null check below
                    // turns into the missing-customer toast.
                    var suyTotInfo = dtoVms.FirstOrDefault();

                    if (suyTotInfo != null && suyTotInfo.SuyonggaInfo != null)
                    {
                        var bldSt = suyTotInfo.SuyonggaInfo.BuildStatus;
                        // A missing ProjectSuyonggaInfo becomes -1, so it counts as having no
                        // remote unit in the test below.
                        var rmSeqId = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var rmUser = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        // 교체대기 and 설치가능 always count as new installs; 설치완료 and 설치보류 count as new
                        // only when rmSeqId is 0 or less. For example, 설치완료 with no
                        // ProjectSuyonggaInfo gives rmSeqId -1 and selects new mode, while 설치완료
                        // with id 7 selects existing mode.
                        if (bldSt == BuildStatus.교체대기
                            || bldSt == BuildStatus.설치가능
                            || ((bldSt == BuildStatus.설치완료 || bldSt == BuildStatus.설치보류)
                                    && rmSeqId <= 0)
                            )
                        {
                            //  신규설치 - 원격단말기 (설비 또는 사용자) 정보가 없는 상태
                            this.InstallInfoManagementPopUpStatusAsNew = true;
                        }
                        else if ((bldSt == BuildStatus.설치완료 || bldSt == BuildStatus.설치보류)
                            && rmSeqId > 0
                            )
                        {
                            //  원격단말기 (설비 또는 사용자) 정보가 있는 상태
                            this.InstallInfoManagementPopUpStatusAsNew = false;
                        }
                        else
                        {
                            // Any other status shows the status and id in a toast and returns
                            // without changing ShowInstallInfoManagementPopUp, so an already open
                            // popup stays open.
                            if (ovl != null)
                                ovl.ToastAsync($"설치정보 관리 대상 조건을 만족하지 못합니다: {bldSt} / {rmSeqId}", NotiLevel.URGENT);
                            return;
                        }

                        //  이벤트
                        var eventTargetType = MngType.조회;

                        RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel queryVm = new(null);
                        queryVm.SuyonggaTotalInfo = suyTotInfo;
                        queryVm.MngType = eventTargetType;

                        // Flips visibility: calling again with the same valid row hides the popup
                        // that the first call showed. The mode flag is already set before the
                        // popup appears.
                        this.ShowInstallInfoManagementPopUp = !this.ShowInstallInfoManagementPopUp;
                    }
                    else
                    {
                        // SuyonggaInfo is required because the build status comes from it.
                        this.ShowInstallInfoManagementPopUp = false;
                        if (ovl != null)
                            ovl.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.URGENT);
                        return;
                    }

                }
                else
                {
                    this.ShowInstallInfoManagementPopUp = false;
                    if (ovl != null)
                        ovl.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from anywhere in the handler stop here and are logged at ERROR with
                // type, message and stack trace, so they do not escape the async void method.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
            }
        }


        /// <summary>
        /// Opens the 단말기설치정보 menu for a new remote-unit install on the single checked row, applying
        /// the same selection checks as the popup handler but no build-status filter.
        /// </summary>
        private async void OnInstallInfoManagementByRemoteUnitInstallView(object? obj)
        {
            try
            {
                // The guard decides whether this handler runs at all; a false result returns
                // without a toast.
                if (!this.CanInstallInfoManagementByRemoteUnitInstallView(obj))
                    return;

                LogUtil.AddLog($"설치정보 관리 - 원격단말기 설치(신규설치): obj={obj}", LogType.DEBUG, LogSrcType.CLIENT);

                var ovl = this.ParentViewModel as IOverlay ?? this.Overlay;
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> dtoVms)
                {
                    // These selection failures toast through Overlay and leave
                    // ShowInstallInfoManagementPopUp unchanged, unlike the popup handler, which
                    // clears it.
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                        return;
                    }

                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                        return;
                    }

                    var projId = this.QueryParameterVM.SelectedProjectId;
                    var projCompMapId = this.QueryParameterVM.SelectedProjectCompanyMapId;
                    // An empty obj gives null here, which leads to the missing-customer toast.
                    var suyTotInfo = dtoVms.FirstOrDefault();

                    if (suyTotInfo != null && suyTotInfo.SuyonggaInfo != null)
                    {
                        var bldSt = suyTotInfo.SuyonggaInfo.BuildStatus;
                        var rmSeqId = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var rmUser = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        //  이벤트
                        var eventTargetType = MngType.원격단말기_신규설치;

                        // The query view model carries the row and 원격단말기_신규설치 into the menu.
                        RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel queryVm = new(null);
                        queryVm.SuyonggaTotalInfo = suyTotInfo;
                        queryVm.MngType = eventTargetType;

                        // Awaited, so the popup is hidden only after the menu request completes.
                        // If the request throws, the flag stays as it was and the catch logs the
                        // error.
                        await this.Overlay.RequestMenu(
                            MenuType.단말기설치정보, null, false, null, MenuType.NONE, queryVm);

                        this.ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        // The null-conditional call skips the toast when Overlay is null.
                        this.Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.URGENT);
                        return;
                    }

                }
                else
                {
                    this.Overlay?.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logs any exception at ERROR level rather than letting it leave the async void
                // handler.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
            }
        }


        /// <summary>
        /// Opens the 단말기설치정보 menu in read-only view for the single checked row, with the same
        /// guard, selection and null checks as the other menu handlers.
        /// </summary>
        private async void OnInstallInfoManagementByInstallInfoDetail(object? obj)
        {
            try
            {
                if (!this.CanInstallInfoManagementByInstallInfoDetail(obj))
                    return;

                LogUtil.AddLog($"설치정보 관리 - 설치정보 상세보기: obj={obj}", LogType.DEBUG, LogSrcType.CLIENT);

                var ovl = this.ParentViewModel as IOverlay ?? this.Overlay;
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> dtoVms)
                {
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                        return;
                    }

                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                        return;
                    }

                    var projId = this.QueryParameterVM.SelectedProjectId;
                    var projCompMapId = this.QueryParameterVM.SelectedProjectCompanyMapId;
                    var suyTotInfo = dtoVms.FirstOrDefault();

                    // Only the presence of SuyonggaInfo is checked; the build status and
                    // remote-unit id do not limit this handler.
                    if (suyTotInfo != null && suyTotInfo.SuyonggaInfo != null)
                    {
                        var bldSt = suyTotInfo.SuyonggaInfo.BuildStatus;
                        var rmSeqId = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var rmUser = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        //  이벤트
                        var eventTargetType = MngType.조회;

                        // The query uses MngType 조회, as the popup handler does, and additionally
                        // sets EditMode to VIEW.
                        RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel queryVm = new(null);
                        queryVm.SuyonggaTotalInfo = suyTotInfo;
                        queryVm.MngType = eventTargetType;
                        // Only this handler sets EditMode, which marks the opened menu as
                        // view-only.
                        queryVm.EditMode = EditModeType.VIEW;

                        await this.Overlay.RequestMenu(
                            MenuType.단말기설치정보, null, false, null, MenuType.NONE, queryVm);

                        // The popup closes after the menu request has been awaited.
                        this.ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        this.Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.URGENT);
                        return;
                    }

                }
                else
                {
                    this.Overlay?.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception type, message and stack trace at ERROR level.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
            }
        }


        /// <summary>
        /// 설치정보 관리 - 설치정보 수정
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInstallInfoManagementByInstallInfoChange(object? obj)
        {
            // The whole body is wrapped so that exceptions are logged, since the async void caller
            // has no task to observe.
            try
            {
                if (!this.CanInstallInfoManagementByInstallInfoChange(obj))
                    return;

                LogUtil.AddLog($"설치정보 관리 - 설치정보 수정: obj={obj}", LogType.DEBUG, LogSrcType.CLIENT);

                var ovl = this.ParentViewModel as IOverlay ?? this.Overlay;
                // When obj is not a sequence of the expected type, the no-selection toast is shown
                // through Overlay if it is set.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> dtoVms)
                {
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                        return;
                    }

                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                        return;
                    }

                    var projId = this.QueryParameterVM.SelectedProjectId;
                    var projCompMapId = this.QueryParameterVM.SelectedProjectCompanyMapId;
                    // An empty obj gives null here and leads to the missing-customer toast.
                    var suyTotInfo = dtoVms.FirstOrDefault();

                    if (suyTotInfo != null && suyTotInfo.SuyonggaInfo != null)
                    {
                        var bldSt = suyTotInfo.SuyonggaInfo.BuildStatus;
                        var rmSeqId = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var rmUser = suyTotInfo.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        //  이벤트
                        var eventTargetType = MngType.원격단말기_정보변경;

                        // The query carries the row with 원격단말기_정보변경 and leaves EditMode unset,
                        // unlike the detail handler.
                        RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel queryVm = new(null);
                        queryVm.SuyonggaTotalInfo = suyTotInfo;
                        queryVm.MngType = eventTargetType;

                        await this.Overlay.RequestMenu(
                            MenuType.단말기설치정보, null, false, null, MenuType.NONE, queryVm);

                        // Clears the popup flag once the menu request has completed; a failed
                        // request skips this line.
                        this.ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        this.Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.URGENT);
                        return;
                    }

                }
                else
                {
                    this.Overlay?.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception details at ERROR level and returns normally.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
            }
        }
    }
}
