/*
 * Command handlers and their can-execute checks for a dialog view model that acts on selected
 * SuyonggaTotalInfoDtoViewModel items. Each CanX predicate accepts the command parameter only when
 * it is a non-null, non-empty IEnumerable of those items. Each OnX handler re-runs its predicate,
 * logs the request, then passes a MenuType and a payload to Overlay.RequestMenu. The dump and
 * install-cancel handlers open a target-confirm view model and log its outcome once the request's
 * task completes. The project-prohibit handler instead filters
 * SuyonggaTotalInfoListVM.CheckedRawItems by build status and shows a XAML confirm with counts
 * before opening the reason-registration menu.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using PellaRen.Model;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;
using static System.Net.Mime.MediaTypeNames;

namespace NorveVio
{
    public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
    {
        #region Commands
        // AS 이력등록
        private async void OnRegisterASHistory(object? obj)
        {
            // Async void handler: the try spans the await, so an exception from the menu request
            // lands in the catch below instead of escaping to the caller's synchronization
            // context. The parameter must hold exactly one item; for example, a list of two items
            // shows the single-item toast and stops.
            try
            {
                // Guarding here as well keeps a direct call with a null, empty or wrongly typed
                // parameter from reaching the menu request.
                if (!this.CanRegisterASHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS이력등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyonggaTotalInfoList)
                {
                    if (selectedSuyonggaTotalInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Count() enumerates the sequence again; any count above one is rejected with
                    // a toast and no menu request is made.
                    if (selectedSuyonggaTotalInfoList.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // The selection and create-new mode go as a tuple payload. The receiving menu must
                    // deconstruct exactly this shape.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, MenuType.NONE,
                              (selectedSuyonggaTotalInfoList, EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

                // Reached only after the menu request or the type-mismatch toast; the empty and
                // multi-selection returns above leave ShowAsManagementPopUp unchanged.
                ShowAsManagementPopUp = false;
            }
            catch (Exception ex)
            {
                // The catch also clears ShowAsManagementPopUp, so a failed request resets it the
                // same way a completed one does.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                ShowAsManagementPopUp = false;
            }
        }

        /// <summary>
        /// Like the other predicates in this region, this returns true only for a non-null,
        /// non-empty IEnumerable of SuyonggaTotalInfoDtoViewModel; any other parameter type,
        /// including a single item, yields false.
        /// </summary>
        private bool CanInstallInfoManagementView(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same parameter-only test; the state of the selected items is not examined.
        /// </summary>
        private bool CanInstallInfoManagementByRemoteUnitInstallView(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private bool CanInstallInfoManagementByInstallInfoDetail(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private bool CanInstallInfoManagementByASProcess(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private bool CanInstallInfoManagementByInstallChangeRequest(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private bool CanInstallInfoManagementByInstallInfoChange(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gates the not-available dump command by checking only the parameter's type and
        /// emptiness, not the items' build state.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitDumpAsNotAvailable(object? obj)
        {
            // Exceptions raised while the confirm menu is open, or while reading its result, are
            // caught and logged at ERROR level rather than rethrown.
            try
            {
                if (!this.CanRemoteUnitDumpAsNotAvailable(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // The confirm view model is constructed with this view model as its argument,
                    // and its OK label joins two resource strings, the cancel-registration text
                    // followed by the delete text in parentheses.
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel suyonggaPersonalInfoViewModel =
                        new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                        {
                            OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                        };

                    // The same instance is passed with the selected list and read again after the
                    // awaited request completes, so any result it carries must be set on this
                    // object.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, suyonggaPersonalInfoViewModel, true, null, MenuType.NONE, suyonggaList);
                    if (suyonggaPersonalInfoViewModel != null)
                    {
                        // IsOk decides what is logged: the export target count when confirmed,
                        // SelectedRestult otherwise. The handler does nothing beyond logging here.
                        if (suyonggaPersonalInfoViewModel.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={suyonggaPersonalInfoViewModel.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={suyonggaPersonalInfoViewModel.SelectedRestult}");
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

        /// <summary>
        /// Predicate for the lost-dump command, using the same non-empty-list test as the
        /// not-available one.
        /// </summary>
        private bool CanRemoteUnitDumpAsLost(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitDumpAsLost(object? obj)
        {
            try
            {
                if (!this.CanRemoteUnitDumpAsLost(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // Same flow as the not-available dump, differing only in the confirm view
                    // model type and the MenuType passed to RequestMenu.
                    RemoteUnitDumpAsLostTargetConfirmViewModel suyonggaPersonalInfoViewModel =
                        new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                        {
                            OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                        };

                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, suyonggaPersonalInfoViewModel, true, null, MenuType.NONE, suyonggaList);
                    if (suyonggaPersonalInfoViewModel != null)
                    {
                        if (suyonggaPersonalInfoViewModel.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={suyonggaPersonalInfoViewModel.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={suyonggaPersonalInfoViewModel.SelectedRestult}");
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

        /// <summary>
        /// Install-cancel predicate; the extra CheckedRawItems requirement lives in the handler,
        /// not here.
        /// </summary>
        private bool CanRemoteUnitInstallCancelRetrieve(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitInstallCancelRetrieve(object? obj)
        {
            try
            {
                if (!this.CanRemoteUnitInstallCancelRetrieve(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // Unlike the dump handlers, this also needs checked rows in
                    // SuyonggaTotalInfoListVM; a non-empty parameter with no checked raw items
                    // stops with the no-selection toast before any dialog opens.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // The OK label here joins the install-cancel and retrieve resource strings
                    // instead of the cancel-registration and delete pair used by the dump
                    // handlers.
                    RemoteUnitInstallCancelTargetConfirmViewModel suyonggaPersonalInfoViewModel =
                        new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                        {
                            OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
                        };

                    // The parameter list, not CheckedRawItems, is what goes to the confirm menu as
                    // payload.
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, suyonggaPersonalInfoViewModel, true, null, MenuType.NONE, suyonggaList);
                    if (suyonggaPersonalInfoViewModel != null)
                    {
                        if (suyonggaPersonalInfoViewModel.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={suyonggaPersonalInfoViewModel.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={suyonggaPersonalInfoViewModel.SelectedRestult}");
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

        private bool CanProjectProhibit(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnProjectProhibit(object? obj)
        {
            try
            {
                if (!this.CanProjectProhibit(obj))
                {
                    return;
                }

                LogUtil.AddLog($"원격사업 지정금지(선택 수용가에 대하여, 원격사업 제외 처리): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // The work below runs on CheckedRawItems; the parameter only has to pass the
                    // predicate and the type test above.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // The hint text is used in two places: appended to the alert when nothing
                    // qualifies, and shown in italics at the bottom of the confirm XAML.
                    string buildStatusMessage_ = "불가 수용가는 [설치관리 ➡️ 설치변경 요청관리 ➡️ 설치취소] 진행 후 원격사업 지정금지 가능합니다";
                    string buildStatusMessage = "지정금지 가능 수용가 없음" + "\r\n" + buildStatusMessage_;
                    // totalCount_ counts every checked item, including those whose SuyonggaInfo is
                    // null.
                    int totalCount_ = SuyonggaTotalInfoListVM.CheckedRawItems.Count();

                    int availableCount = 0; 
                    // This null-info count is only a starting value; once at least one item
                    // qualifies, it is replaced by total minus available below.
                    int unavailableCount = SuyonggaTotalInfoListVM.CheckedRawItems.Count(i => i.SuyonggaInfo == null);

                    // An item qualifies when its SuyonggaInfo is present and its BuildStatus is
                    // neither AS점검 nor 설치완료. Where is deferred, so IsNullOrEmpty, Count() and
                    // later consumers of the query parameter each re-run the filter against
                    // CheckedRawItems as it is at that moment.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel>? availableSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.Where(i => i.SuyonggaInfo != null && (i.SuyonggaInfo.BuildStatus != BuildStatus.AS점검 && i.SuyonggaInfo.BuildStatus != BuildStatus.설치완료));
                    // With no qualifying item, the user gets an alert, the list's all-check toggle
                    // is executed with false, and the handler returns without asking for
                    // confirmation.
                    if (availableSuyonggaList.IsNullOrEmpty())
                    {
                        Overlay.Alert(buildStatusMessage);
                        SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                        return;
                    }

                    availableCount = availableSuyonggaList.Count();
                    // Worked example: five checked items, one with null SuyonggaInfo, one 설치완료 and
                    // three in other states, give availableCount 3 and unavailableCount 5 - 3 = 2.
                    unavailableCount = totalCount_ - availableCount;

                    string registerAsk = (Res.common_RegisterAsk ?? "") +
                            $"\r\n- 지정금지 '가능' 수용가: {availableCount:N0}전" +
                            $"\r\n- 지정금지 '불가' 수용가: {unavailableCount:N0}전";


                    // The header line joins a fixed prefix with the register-ask resource text.
                    var message = "가능한 수용가만 " + Res.common_RegisterAsk;

                    // The confirm body is a XAML string. Doubled braces in the interpolated string
                    // emit literal braces, so the StaticResource markup reaches the XAML intact,
                    // while single braces insert the message, the counts and the hint. N0 formats
                    // counts with group separators and no decimals; for example, 1234 becomes
                    // 1,234 under a culture that uses commas.
                    var xamlmessage =
                            $@"<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' 
                                                 xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' 
                                                 HorizontalAlignment='Center' VerticalAlignment='Center'>
                                        <TextBlock
                                            Style = '{{StaticResource Header1TextBlockStyle}}'
                                            Text = '{message}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' />
                                        <TextBlock
                                            Margin = '0,6,0,0'
                                            Style = '{{StaticResource Header2TextBlockStyle}}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' >
                                            <Run Text = '지정금지' />
                                            <Run Foreground = '{{StaticResource RoyalBlueBrush}}' FontSize='20' Text = '가능' />
                                            <Run Text = '수용가: ' />
                                            <Run Foreground = '{{StaticResource RoyalBlueBrush}}' FontSize='20' Text = '{availableCount:N0}' />
                                            <Run Text = '전' />
                                            <LineBreak />
                                            <Run Text = '지정금지' />
                                            <Run Foreground = '{{StaticResource RedBrush}}' FontSize='20' Text = '불가' />
                                            <Run Text = '수용가: ' />
                                            <Run Foreground = '{{StaticResource RedBrush}}' FontSize='20' Text = '{unavailableCount:N0}' />
                                            <Run Text = '전' />
                                        <TextBlock
                                            Style = '{{StaticResource Label2LeftAlignTextBlockStyle}}'
                                            Text = '{buildStatusMessage_}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' 
                                            FontStyle='Italic'/>
                                        </TextBlock >
                                    </StackPanel>";

                    // The result is nullable; null or any value other than the three accepted
                    // below ends the handler without a request.
                    DialogReturnType? result = Overlay.Confirm(xamlmessage, null, true, false, false, MessageBoxIconType.WARN);

                    // OK, YES and APPLY are all treated as acceptance.
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES || result == DialogReturnType.APPLY)
                    {
                        // Only the qualifying items are passed on, with the prohibit flag
                        // 원격사업지정금지, SelectedMenuType set to 설치현황상세내역 and MODIFY edit mode.
                        ProjectProhibitSuyonggaQueryParameterDtoViewModel queryParameter = new ProjectProhibitSuyonggaQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfoList = availableSuyonggaList,
                            ProjectProhibitStatus = RmProhibitFlag.원격사업지정금지,
                            SelectedMenuType = MenuType.설치현황상세내역,
                            EditMode = EditModeType.MODIFY                            
                        };

                        // No view model instance is passed, so nothing is read back here after the
                        // reason-registration menu completes.
                        await Overlay.RequestMenu(MenuType.원격사업_지정금지_사유등록, null, false, null, MenuType.NONE, queryParameter);
                    }
                }
                else
                {
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                // The catch covers the filtering, the confirm dialog and the awaited menu request
                // alike, and logs the type, message and stack trace.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Predicate for the defect-expiration-date change command, using the same non-empty-list
        /// test as the others.
        /// </summary>
        private bool CanDefectExpirationDateChange(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList &&
                !suyonggaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
