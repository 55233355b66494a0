using DorleZo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LanvoRix;
using EldaVio;
using FensaTia;
using FensaTia.Localization;

namespace NorveVio;
public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
{
    private void OnApplyInterestSuyongga(object obj)
    {
        // The delete runs only when SaveActionInProgressAsync is invoked later; this method just
        // stores the action, so nothing is removed at call time.
        SaveActionInProgressAsync = async progress =>
        {
            string errorLog;
            LanvoRix.LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.Debug);
            progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

            var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove,
                                                                           SetType.Delete,
                                                                           true,
                                                                           true);
            var queryResult = result.QueryResult;
            if (queryResult.IsSuccess)
            {
                var successList = result.ResultData.SuccessList;
                var failList = result.ResultData.FailList;
                LanvoRix.LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                // Both the install and register management screens are told to reload, with
                // install management as the target; Distinct guards against the list naming a
                // screen twice.
                var reloadRequestMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.사업별수용가등록관리_신규등록, MenuType.사업별수용가등록관리_등록취소 }.Distinct().ToList(), MenuType.사업별수용가등록관리_신규등록);
                MessagingService.SendMessage(reloadRequestMessage);
            }
            else
            {
                // The error text joins the call's own log with the result code, display error code
                // and reason, one per line, so the alert and the log show the same detail.
                errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                LanvoRix.LogUtil.AddLog(errorLog, LogType.Error);
                // The alert is marshalled through BeginInvoke because this lambda may continue off
                // the UI thread after the await.
                BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
            }
            progress?.Report($"{Res.common_Delete}: {Res.common_End}");
        };
    }

    #region 주요 메서드
    private async void OnFormDownload(object obj)
    {
        try
        {
            if (!CanFormDownload(obj))
                return;

            LanvoRix.LogUtil.AddLog($"서식 다운로드: obj={obj}");
            IsVerifySectionHighlighted = false;
            string downloadsPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            string dest = UtilUI.SaveFileDialog(Res.common_SelectFile,
                                                  downloadsPath,
                                                  "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", "수용가등록");
            // A cancelled dialog returns an empty path and is reported with the same save-failed
            // alert as a real failure.
            if (dest.IsNullOrEmpty())
            {
                DialogManager.Alert(Overlay, Res.common_FileSaveFailed);
                return;
            }

            var siteName = CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.ServerName);
            // These two sites share the template folder named "고양" instead of their own server
            // name.
            if (CustomerSite == ServerCode.ValnoLor_SinAn || CustomerSite == ServerCode.RaltaTix_ChinEunEup)
            {
                siteName = "고양";
            }
            // The template path is relative, so it resolves against the process working directory.
            string sourceDir = Path.Combine($@"Data\서식\수용가등록\", siteName, $"수용가등록.xlsx");
            if (string.IsNullOrWhiteSpace(sourceDir) || !System.IO.File.Exists(sourceDir))
            {
                DialogManager.Alert(Overlay, $"서식이 없습니다: {sourceDir}");
                return;
            }
            // An existing file at the chosen destination is overwritten.
            System.IO.File.Copy(sourceDir, dest, true);
            (ParentViewModel as IOverlay)?.ToastAsync($"서식이 다운로드되었습니다! {dest}");
            var result = (ParentViewModel as IOverlay)?.Confirm($"서식이 다운로드되었습니다!\r\n바로 열어보시겠습니까?");
            // Both Yes and OK count as consent to open the copied file.
            if (result == DialogReturnType.Yes || result == DialogReturnType.OK)
                Util.OpenUrl(dest);

        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.Error);
        }
    }

    private async void OnInstallDoneManagement(object obj)
    {
        try
        {
            if (!CanInstallDoneManagement(obj))
                return;

            LanvoRix.LogUtil.AddLog($"설치완료관리: obj={obj}");
            // Install completion needs a selected customer; without one only a toast is shown.
            if (SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.Error);
        }
    }
    private async void OnInstallChangeManagement(object obj)
    {
        try
        {
            if (!CanInstallChangeManagement(obj))
                return;

            LanvoRix.LogUtil.AddLog($"설치변경관리: obj={obj}");
            // Install changes likewise need a selected customer.
            if (SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.Error);
        }
    }
    #endregion
}
