/*
 * Command handlers for this dialog. Three toggles each put one section (Suyongga info, meter unit
 * info or work photo) into edit mode and hide that section's edit toggle. A fourth handler opens a
 * Suyongga list screen from the items passed as the command parameter. Each handler returns at
 * once when its matching Can... check is false. Any exception is only logged, and the list handler
 * also clears IsBusy.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LanvoRix;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio {
    public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel {
        private async void OnEditModeBySuyonggaToggle(object obj) {
            try {
                // The Can check is repeated here because the command can still be invoked
                // directly, and nothing below should run when it fails.
                if (!CanEditModeBySuyonggaToggle(obj)) return;

                LogUtil.AddLog($"정보수정 토글 : 수용가   (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                // The edit flag is set and the toggle hidden together, so the user cannot press
                // the toggle again once the section is editable.
                IsEditModeOnSuyonggaInfo = true;
                IsEditOnSuyonggaInfoVisible = false;
            }
            catch (Exception exp) {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);
            }
        }
        private async void OnEditModeByMeterUnitToggle(object obj) {
            try {
                if (!CanEditModeByMeterUnitToggle(obj)) return;

                LogUtil.AddLog($"정보수정 토글 : 계량기   (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                IsEditModeOnMeterUnitInfo = true;
                IsEditOnMeterUnitInfoVisible = false;
            }
            catch (Exception exp) {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);
            }
        }
        private async void OnEditModeByPhotoToggle(object obj) {
            try {
                if (!CanEditModeByPhotoToggle(obj)) return;

                LogUtil.AddLog($"정보수정 토글 : 작업사진   (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                IsEditModeOnMeterUnitPhoto = true;
                IsEditOnMeterUnitPhotoVisible = false;
            }
            catch (Exception exp) {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);
            }
        }
        private async void OnShowSuyonggaList(object obj) {
            try {
                if (!CanShowSuyonggaList(obj)) return;

                LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // The previous message is cleared before the busy state starts, so an old error
                // does not stay on screen. IsBusy is cleared on every path, including the catch
                // block.
                LogStr = null;
                IsBusy = true;

                // A null parameter, or a parameter of any other type, goes to the alert branch
                // instead of opening an empty list.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> totalvms) {
                    // Every memo, AS, install and remote-unit action is switched off and the OK
                    // button is hidden, so the user can only browse the list and exit.
                    var dlgvm = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false) {
                        Title = Res.common_SuyonggaList,
                        OkContents = Res.common_Select,
                        CancelContents = Res.common_Exit,
                        OkButtonWidth = 140,
                        CancelButtonWidth = 140,

                        IsShowMemoEnabled = false,
                        IsRegisterMemoEnabled = false,
                        IsRegisterASEnabled = false,
                        IsInstallDoneManagementEnabled = false,
                        IsInstallChangeManagementEnabled = false,

                        IsRemoteUnitDumpAsNotAvailableEnabled = false,
                        IsRemoteUnitDumpAsLostEnabled = false,
                        IsRemoteUnitInstallCancelRetrieveEnabled = false,

                        IsOkButtonVisible = false
                    };

                    // The list is loaded before the menu is requested, so the screen already has
                    // its data when it opens.
                    dlgvm.SuyonggaTotalInfoListVM.LoadData(totalvms);
                    MainVM.RequestMenu(MenuType.수용가검색결과, dlgvm, false);
                }
                else {
                    LogStr = Res.common_NoSelectedSuyongga;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // The error is written to the log and also shown to the user.
                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;
            }
            catch (Exception exp) {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);
                // Without this reset, an exception would leave the view stuck in the busy state.
                IsBusy = false;
            }
        }
    }
}
