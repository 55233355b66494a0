/*
 * Toggles three management popups (customer memo, priority work and AS registration) over the rows
 * checked in the customer list. Each handler runs a guard, logs the request and closes the other
 * popups, then toggles its own. Its popup opens only when the list view model has checked raw
 * items; otherwise a no-selection toast is shown. The four Show*PopUp flags are state shared by
 * these handlers. Exceptions are logged at ERROR level and not rethrown.
 */
#region Using
using NorveVio.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Collections;
using System.Collections.Generic;
using static System.Collections.Specialized.BitVector32;
#endregion
namespace NorveVio
{
    /// <summary>
    /// 설치현황상세내역VM 클래스
    ///</summary>
    public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
    {
        #region 3.Other Events

        #region ■ 수용가 메모관리

        /// <summary>
        /// Runs the memo popup command. The guard returning false leaves every popup flag
        /// unchanged.
        /// </summary>
        private async void OnMemoManagement(object? obj)
        {
            try
            {
                if (CanMemoManagement(obj) == false) 
                {
                    return;
                }

                LogUtil.AddLog($"수용가 메모 관리 - 팝업: {nameof(obj)}={obj}");

                // Hides the other popups first so the memo popup never shares the screen with
                // them. For example, with the AS popup open, a memo click sets AS to false and
                // memo from false to true.
                ShowInstallInfoManagementPopUp = false;
                ShowPriorityWorkPopUp = false;
                ShowAsManagementPopUp = false;

                // The parameter only has to be of this type; its contents are not read. The
                // emptiness check uses SuyonggaTotalInfoListVM.CheckedRawItems instead.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        ShowMemoManagementPopUp = false;

                        // The toast is started without being awaited, so the handler returns
                        // immediately.
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        
                        return;
                    }
                    else
                    {
                        // This is a toggle: a second click while items are still checked closes
                        // the popup.
                        ShowMemoManagementPopUp = !ShowMemoManagementPopUp;
                    }
                }
                else //타입 검사 false
                {
                    ShowMemoManagementPopUp = false;
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception err)
            {
                // Logs the exception type, message and stack trace, then ends the handler without
                // rethrowing.
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region ■ 통합수용가 정보관리
        #endregion
        #region ■ 우선작업 지정
        /// <summary>
        /// Runs the priority-work popup command, gated by CanInstallInfoManagementView. It follows
        /// the same close-others-then-toggle order as the memo handler.
        /// </summary>
        private async void OnPriorityWork(object? obj)
        {
            try
            {
                if (CanInstallInfoManagementView(obj) == false) //RelayCommand에서 넘어온 obj를 ViewModel에서 처리해서 true시 동작함
                {
                    return;
                }

                LogUtil.AddLog($"우선작업 지정 - 팝업: {nameof(obj)}={obj}");

                ShowInstallInfoManagementPopUp = false;
                ShowMemoManagementPopUp = false;
                ShowAsManagementPopUp = false;

                // A parameter of any other type closes this popup and shows the no-selection
                // toast.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        ShowPriorityWorkPopUp = false;

                        Overlay.ToastAsync(Res.common_NoSelectedItems);

                        return;
                    }
                    else
                    {
                        // Flips the flag, so repeated clicks alternate the popup between open and
                        // closed.
                        ShowPriorityWorkPopUp = !ShowPriorityWorkPopUp;
                    }
                }
                else //타입 검사 false
                {
                    ShowPriorityWorkPopUp = false;
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region ■ AS접수 관리
        /// <summary>
        /// Runs the AS registration popup command. It clears the install-info, priority and memo
        /// flags before toggling its own.
        /// </summary>
        private async void OnRegisterASManagement(object? obj)
        {
            try
            {
                if (CanRegisterASManagement(obj) == false) //RelayCommand에서 넘어온 obj를 ViewModel에서 처리해서 true시 동작함
                {
                    return;
                }

                LogUtil.AddLog($"AS접수 관리 - 팝업: {nameof(obj)}={obj}");

                ShowInstallInfoManagementPopUp = false;
                ShowPriorityWorkPopUp = false;
                ShowMemoManagementPopUp = false;

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        ShowAsManagementPopUp = false;

                        Overlay.ToastAsync(Res.common_NoSelectedItems);

                        return;
                    }
                    else
                    {
                        // Reached only when at least one raw item is checked in the list view
                        // model.
                        ShowAsManagementPopUp = !ShowAsManagementPopUp;
                    }
                }
                else //타입 검사 false
                {
                    ShowAsManagementPopUp = false;
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception err)
            {
                LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #endregion //3.Other Events

    }
}
