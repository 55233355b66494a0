/*
 * Command handlers for the dialog that registers 수용가 per project. The three disposal/retrieval
 * commands each check for a non-empty selection, show a confirmation dialog through
 * Overlay.RequestMenu with the selected rows, and log the outcome. Project and company selection
 * changes set SelectedProjectId and SelectedProjectCompanyMapId, then rerun
 * InstallStatusQueryAsync with that pair. The upload path stores SelectedExcelFilePath, and the
 * result export later uses it to choose the default save folder and name. IsUploadFinished gates
 * both result commands. Every async void handler catches and logs all exceptions, because an
 * exception leaving an async void method cannot be observed by the caller.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using DevExpress.Map;
using Microsoft.VisualBasic;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static Grpc.Core.Metadata;
using Path = System.IO.Path;

namespace NorveVio
{
    #region RegisterNewSuyonggaManagementByProjectViewModel(사업별수용가등록관리)

    /// <summary>
    /// 수용가입력화면에 대한 ViewModel
    /// </summary>
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region ==============================> Command <==============================

        /// <summary>
        /// 폐기처리(불용)
        /// </summary>
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                // The Can check is repeated here so that invoking the handler directly still
                // requires a non-empty selection.
                if (!CanRemoteUnitDumpAsNotAvailable(obj)) { return; }
                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                // After the Can check has passed, obj is known to be a non-empty
                // IEnumerable<SuyonggaTotalInfoDtoViewModel>, so this cast yields that same
                // sequence.
                IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (selectedItems != null)
                {
                    // The confirmation view model gets this view model as its owner. Its OK button
                    // label combines two resource strings, for example "CancelRegistered(Delete)".
                    var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})",
                    };
                    // The confirmation dialog receives the selected rows as loadParam. Awaiting it
                    // as a dialog means IsOk, ExportTargetSuyonggaList and SelectedRestult are
                    // read only after the dialog has closed.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, asDialog: true, loadParam: selectedItems);
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            // On confirmation, only the number of rows the dialog kept as export
                            // targets is logged. This can be smaller than the original selection
                            // if the user deselected rows in the dialog.
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");

                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }

            }
            catch (Exception ex)
            {
                // Type, message and stack trace are written as one ERROR entry. Nothing is
                // rethrown, so a failure ends the command silently apart from the log.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 폐기처리(분실) 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            // The result is true only when obj is a sequence of SuyonggaTotalInfoDtoViewModel with
            // at least one element. A null, a single item or any other type gives false.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
            {
                if (!selectedItems.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 폐기처리(분실)
        /// </summary>
        private async void OnRemoteUnitDumpAsLost(object obj)
        {

            try
            {
                if (!CanRemoteUnitDumpAsLost(obj)) { return; }
                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (selectedItems != null)
                {
                    var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})",
                    };
                    // Same flow as the unusable-disposal command, but it uses the lost-disposal
                    // menu and its own confirmation view model.
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, asDialog: true, loadParam: selectedItems);
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");

                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 설치취소(회수) 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            // Same non-empty selection rule as the two disposal checks.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
            {
                if (!selectedItems.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 설치취소(회수)
        /// </summary>
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {

            try
            {
                if (!CanRemoteUnitInstallCancelRetrieve(obj)) { return; }
                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (selectedItems != null)
                {
                    // The OK label here reads as install-cancel plus retrieve instead of the
                    // disposal wording.
                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = $"{Res.common_CancelInstall}({Res.common_Retrieve})",
                    };
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, asDialog: true, loadParam: selectedItems);
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");

                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 사업선택 변경 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanProjectSelectionChanged(object obj)
        {
            // Always enabled. The handler itself filters out a null parameter.
            return true;
        }
        /// <summary>
        /// 사업선택 변경
        /// </summary>
        /// <param name="obj"></param>
        private async void OnProjectSelectionChanged(object obj)
        {

            try
            {
                if (!CanProjectSelectionChanged(obj)) { return; }
                LogUtil.AddLog($"사업선택 변경: obj={obj} ");
                // A null parameter ends the handler after logging, so no query runs.
                if (obj == null) { return; }

                // The project and company are read from the query filter view model rather than
                // from obj. obj only acts as the trigger.
                var selProject = QueryParameterVM.QueryFilterByRemoteUnitVM.SelectedTargetProject;
                this.SelectedProjectId = selProject.Payload.ProjectId;
                var selCompany = QueryParameterVM.QueryFilterByRemoteUnitVM.SelectedCompany;
                if (selCompany == null)
                {
                    // With no company selected, the map id is reset to 0 and an alert is shown.
                    // Execution still falls through to the query below with id 0.
                    this.SelectedProjectCompanyMapId = 0;
                    LogUtil.AddLog($"대상 업체가 없습니다");
                    var r = DialogManager.Alert(Overlay, "대상 업체가 없습니다", null);
                }
                else
                {
                    this.SelectedProjectCompanyMapId = selCompany.Payload.ProjectCompanyMapId;
                }
                // The query always receives the pair just assigned, for example (12, 0) when
                // project 12 has no company.
                await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 업체선택 변경 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanCompanySelectionChanged(object obj)
        {
            return true;
        }
        /// <summary>
        /// 업체선택 변경
        /// </summary>
        /// <param name="obj"></param>
        private async void OnCompanySelectionChanged(object obj)
        {

            try
            {
                if (!CanCompanySelectionChanged(obj)) { return; }
                LogUtil.AddLog($"업체선택 변경: obj={obj}");

                if (obj == null)
                {
                    // A null parameter refreshes the status with the ids already stored, but only
                    // when both a project and a company are currently selected.
                    if(SelectedTargetProject != null && SelectedCompany != null)
                    {
                        await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
                    }
                    return;
                }

                // 업체마다 수용가 목록이 달라지므로 선택 상태를 리셋한다.
                // 리셋하지 않으면 업체 변경 후에도 변경 전 업체의 수용가 목록을 가리켜 조회가 되지 않는다.
                SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);

                var selComp = obj as TreeViewItemByProjectCompanyInfoViewModel;
                if (selComp != null)
                {
                    // Reselecting the current company is only logged. It does not stop the query
                    // below.
                    if (SelectedCompany == selComp)
                    {
                        LogUtil.AddLog($"SelectedCompany == selCompany");

                    }
                    // A placeholder entry or the select-all entry maps to id 0. For a user with
                    // the company role, id 0 is replaced by the first real company in CompanyList.
                    // For example, entries (dummy, A=7, B=9) give 7. If there is no real company,
                    // the handler returns without querying.
                    if (selComp.IsDummy || selComp.IsSelectAllDummy)
                    {
                        SelectedProjectCompanyMapId = 0;
                        if(UserInfo.AsCompanyRole == true)
                        {

                            var firstComp = CompanyList.Where(i => i.Payload != null && i.IsDummy == false && i.IsSelectAllDummy == false).FirstOrDefault();
                            if(firstComp==null)
                            {
                                return;
                            }
                            SelectedProjectCompanyMapId = firstComp.Payload.ProjectCompanyMapId;
                        }
                    }
                    else
                    {
                        // A real company entry supplies its own ProjectCompanyMapId.
                        SelectedProjectCompanyMapId = selComp.Payload.ProjectCompanyMapId;
                    }

                    // The query is reached only when obj is a
                    // TreeViewItemByProjectCompanyInfoViewModel. Any other non-null type is
                    // ignored after the check-state reset above.
                    await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 수용가 등록 가능 여부
        /// </summary>
        private bool CanRegister(object obj)
        {
            // Always enabled; no condition is checked.
            return true;
        }
        /// <summary>
        /// 수용가 등록 / 수정 가능 여부
        /// </summary>
        private bool CanSave(object obj)
        {
            // 현장이 없거나 완료된 작업의 경우 등록 처리 불가
            if (IsTargetSuyonggaListValid && IsSelectedCompanyCompleted == false)
            {
                // Both conditions must hold: the target list is valid and the selected company's
                // work is not completed.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 수용가 등록(리스트업로드)
        /// </summary>
        /// <param name="obj"></param>
        private async void OnSave(object obj)
        {
            try
            {
                // The condition is rechecked because the list or the completion state may have
                // changed since the button state was last evaluated.
                if (!CanSave(obj)) { return; }

                LogUtil.AddLog($"저장: obj={obj}");

                // Registration is started with a null argument, so RegisterAsync works from the
                // view model's own state rather than from the command parameter.
                await RegisterAsync(null);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 대상 목록 비우기 가능 여부
        /// </summary>
        private bool CanTargetClear(object obj)
        {
            return true;
        }

        /// <summary>
        /// 수용가 리스트업로드 양식 다운로드 가능 여부
        /// </summary>
        private bool CanFormDownload(object obj)
        {
            return true;
        }

        /// <summary>
        /// 수용가 리스트업로드 가능 여부
        /// </summary>
        private bool CanTargetUpload(object obj)
        {
            return true;
        }
        /// <summary>
        /// 수용가 리스트업로드
        /// </summary>
        private async void OnTargetUpload(object obj)
        {
            try
            {
                if (!CanTargetUpload(obj)) { return; }
                LogUtil.AddLog($"대상 업로드: obj={obj}");

                // The highlight and the previous path are cleared before the dialog opens. If the
                // user cancels, no stale file path remains, and a later result export falls back
                // to the desktop folder.
                this.IsVerifySectionHighlighted = false;
                this.SelectedExcelFilePath = null;
                // The file dialog starts in the user's desktop folder and accepts only .xlsx and
                // .xls files.
                var defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var filePaths = UtilUI.OpenFileDialog(
                    title: Res.common_SelectFile,
                    initialDirectory: defaultPath,
                    filter: "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls");
                // A cancelled dialog or an empty selection shows an alert and ends the command
                // without uploading.
                if (filePaths.IsNullOrEmpty())
                {
                    var r = DialogManager.Alert(Overlay, Res.common_NoSelectedFiles, null);
                    return;
                }
                // Only the first chosen file is used, even if the dialog returned several.
                this.SelectedExcelFilePath = filePaths.First();
                await UploadAsync(SelectedExcelFilePath);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 수용가 리스트업로드 결과 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanTargetUploadResult(object obj)
        {
            // 업로드 완료시에만 가능
            if (IsUploadFinished)
            {
                // Enabled only after an upload has finished. This flag is set outside these
                // handlers.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 수용가 리스트업로드 결과
        /// </summary>
        private async void OnTargetUploadResult(object obj)
        {

            try
            {
                if (!CanTargetUploadResult(obj)) { return; }
                LogUtil.AddLog($"업로드 결과 보기: obj={obj}");

                // A finished upload may still have no result object. In that case the user gets a
                // "result does not exist" alert.
                if (UploadResultInfo == null)
                {
                    var r = DialogManager.Alert(Overlay, Res.common_ResultNotExists, null);
                    return;
                }

                // The export exists to list failed or duplicate rows. If both counts are 0, there
                // is nothing to write and the user is told so.
                if (UploadResultInfo.CheckFailCount == 0 &&
                    UploadResultInfo.CheckDuplicateCount == 0)
                {
                    var r = DialogManager.Alert(Overlay, Res.common_NoTargetItems, null);
                    return;
                }
                // 다운로드
                var defaultFileName = "수용가 등록 결과 이상목록 " + DateTime.Now.ToString("yyyyMMddHHmmss");
                string defaultPath;
                string defaultFileNameWithoutExtension;
                if (string.IsNullOrWhiteSpace(SelectedExcelFilePath))
                {
                    defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    defaultFileNameWithoutExtension = defaultFileName;
                }
                else
                {
                    // With a source file, the suggested file sits beside it and repeats its name
                    // and extension. For example, C:\data\list.xls suggests folder C:\data and
                    // name "list-업로드결과.xls".
                    defaultPath = Path.GetDirectoryName(SelectedExcelFilePath);
                    defaultFileNameWithoutExtension = Path.GetFileNameWithoutExtension(SelectedExcelFilePath);
                    defaultFileNameWithoutExtension += $"-업로드결과";
                    defaultFileNameWithoutExtension += Path.GetExtension(SelectedExcelFilePath) ?? ".xlsx";
                }
                var savePath = UtilUI.SaveFileDialog(
                    title: Res.common_SelectFile,
                    initialDirectory: defaultPath,
                    filter: "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls",
                    fileName: defaultFileNameWithoutExtension);
                // A cancelled save dialog gives an empty path, which is reported with the
                // file-save-failed alert.
                if (savePath.IsNullOrEmpty())
                {
                    var r = DialogManager.Alert(Overlay, Res.common_FileSaveFailed, null);
                    return;
                }
                // The abnormal-row export is written to the path the user chose.
                await ExcelExportAsync(savePath);

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 업로드 결과 엑셀(수용가 각 별 정보) 내보내기 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExportByTargetUploadResult(object obj)
        {
            // 업로드 완료시에만 가능
            if (IsUploadFinished)
            {
                // Uses the same gate as CanTargetUploadResult, so both result commands become
                // available together once IsUploadFinished is true.
                return true;
            }
            return false;
        }
        #endregion
    }
    #endregion
}
