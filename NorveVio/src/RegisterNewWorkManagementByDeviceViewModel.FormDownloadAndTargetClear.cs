/*
 * Handles three actions of the new meter-work registration dialog: copying a bundled Excel form to
 * a path the user picks, clearing the current save targets, and running the customer query for
 * uploaded rows. The two command handlers first check their Can* guard and log any exception
 * rather than let it escape. The search method reports progress strings and sends the uploaded
 * rows to the main view model's query. On success it loads the returned rows into the customer
 * list as a single page.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using JalbeNex;
using DorleZo;
using FenteTro;
using Grpc.Core;
using static LanvoRix.UtilExtensions;
using static FensaTia.UtilUI;
using static DorleZo.DialogManager;
using Path = System.IO.Path;

namespace NorveVio;

/// <summary>
/// 계량기작업 신규등록 VM
/// </summary>
public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
{
    #region methods

    /// <summary>
    /// 서식 다운로드
    /// </summary>
    /// <param name="obj"></param>
    public async void OnFormDownload(object obj)
    {
        try
        {
            if (CanFormDownload(obj) is false)
                return;

            LogUtil.AddLog($"서식 다운로드: obj={obj}");

            IsVerifySectionHighlighted = false;
            string initDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string saveFileName =
                SaveFileDialog(Res.common_SelectFile,
                               initDir,
                               "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls",
                               "수용가등록");
            // A null or empty result from the save dialog is reported as a save failure, and
            // nothing is copied.
            if (saveFileName.IsNullOrEmpty())
            {
                DialogManager.Alert(Overlay,
                      Res.common_FileSaveFailed);
                return;
            }

            // The relative Data path resolves against the process's current directory. The middle
            // segment is the customer site's group-name display attribute, giving
            // Data\서식\수용가등록\<group>\수용가등록.xlsx.
            string formFilePath = Path.Combine(@"Data\서식\수용가등록\", CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME), "수용가등록.xlsx");
            // Path.Combine of these parts is never blank, so File.Exists is the check that can
            // fail; a missing form stops here with an alert that shows the path.
            if (string.IsNullOrWhiteSpace(formFilePath) is true ||
                File.Exists(formFilePath) is false)
            {
                DialogManager.Alert(Overlay,
                      $"서식이 없습니다: {formFilePath}");
                return;
            }

            // Overwrite is enabled, so an existing file at the chosen path is replaced.
            File.Copy(formFilePath, saveFileName, true);
            (ParentViewModel as IOverlay)?.ToastAsync($"서식이 다운로드되었습니다! {saveFileName}");
            // Only a YES or OK answer opens the copied file; if the parent is not an IOverlay the
            // result is null and nothing opens.
            if ((ParentViewModel as IOverlay)?.Confirm($"서식이 다운로드되었습니다!\r\n바로 열어보시겠습니까?") is DialogReturnType.YES or DialogReturnType.OK)
            {
                Util.OpenUrl(saveFileName);
            }
        }
        catch (Exception ex)
        {
            // Errors here, including IO errors from the copy, are only logged and the user gets no
            // alert.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 저장 대상 초기화
    /// </summary>
    /// <param name="obj"></param>
    public async void OnTargetClear(object obj)
    {
        try
        {
            if (CanTargetClear(obj) is false)
                return;

            LogUtil.AddLog($"저장 대상 초기화: obj={obj}");

            // Executing the toggle command with false unchecks every row in the customer list.
            SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
            SelectedTargetSuyonggaList = null;
            TargetDataVM = null;
            // Marks the target list invalid and zeroes each status label's change count, so the
            // refreshes below show the cleared values.
            MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid = false;
            RegistRequestList.Clear();
            MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfoLabels.ForEach(label => label.ChangeCount = 0);
            // Both status view models refresh only after the counts are reset.
            MeterUnitWorkerRegistMngStatusDtoVM.LabelChangeValueRefresh();
            MeterUnitWorkerManRegistStatusDtoVM.LabelChangeValueRefresh();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS수용가 검색
    /// </summary>
    public async Task AsSuyonggaSearch(IProgress<string> progress, IEnumerable<SuyonggaUploadInfoDtoViewModel> suyonggalist)
    {
        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
        progress?.Report("수용가검색 진행중");

        List<SuyonggaUploadInfoDtoViewModel> suyonggaUpdateInfoList = [];
        // The uploaded rows (district code, management number, thing and faucet number) are
        // sent to the query as they are.
        suyonggaUpdateInfoList.AddRange(suyonggalist);
        // IsExcludeDisposedFaucet is passed through to decide whether disposed faucets are left
        // out; the third argument is fixed at false.
        var result = await MainVM.DataQueryMeterUnitWorkRegisterByExcel(suyonggaUpdateInfoList,
                                                                        IsExcludeDisposedFaucet,
                                                                        false);
        // On failure the customer list keeps its previous contents and only the end progress
        // message is sent.
        if (result.QueryResult.IsSuccess is true)
        {
            var successfulList = result.ResultData.CheckSuccessSuyonggaInfoList;
            SuyonggaTotalInfoListVM.LoadData(successfulList);
            // Paging is turned off and the counts describe one page, so 37 matched rows show as 37
            // items on page 1 of 1.
            SuyonggaTotalInfoListVM.IsPaginationActionEnabled = false;
            SuyonggaTotalInfoListVM.TotalItemsCount = successfulList.Count();
            SuyonggaTotalInfoListVM.TotalPagesCount = 1;
            SuyonggaTotalInfoListVM.CurrentPageIndex = 1;
        }
        // Falls back to an empty string when the resource lookup returns null.
        progress?.Report(Res.common_End ?? "");
    }
    #endregion methods
}
