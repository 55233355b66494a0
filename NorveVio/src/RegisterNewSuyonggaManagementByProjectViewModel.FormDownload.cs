/*
 * Lets the user save a site-specific Excel registration template to a path they choose. The
 * handler asks for a destination, picks the template folder from the customer site's group name,
 * copies the workbook there, and then offers to open the copy. Every exception is only logged, so
 * nothing is shown to the user when a step throws.
 */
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
using Path = System.IO.Path;

namespace NorveVio;
public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
{
    // OnApplyInterestSuyongga(): the copy built is in RegisterNewSuyonggaManagementByProjectViewModel.ListCommands.cs (its remove-only branch now holds the removal this copy stored)

    #region 주요 메서드
    private async void OnFormDownload(object obj)
    {
        // The catch below logs the exception type, message and stack trace, so no exception leaves
        // this handler.
        try
        {
            if (!CanFormDownload(obj))
                return;

            LanvoRix.LogUtil.AddLog($"서식 다운로드: obj={obj}");
            IsVerifySectionHighlighted = false;
            // The Desktop is only the dialog's starting folder, whatever the variable name says.
            string downloadsPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            string dest = UtilUI.SaveFileDialog(Res.common_SelectFile,
                                                  downloadsPath,
                                                  "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", "수용가등록");
            // A null or empty result, such as when the dialog is cancelled, shows the save-failed
            // alert and stops before any copy.
            if (dest.IsNullOrEmpty())
            {
                DialogManager.Alert(Overlay, Res.common_FileSaveFailed);
                return;
            }

            var siteName = CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
            // Both 고양 server codes share one template folder instead of using their own group
            // names.
            if (CustomerSite == ServerCode.고양_외부 || CustomerSite == ServerCode.고양_DMZ)
            {
                siteName = "고양";
            }
            // This path is relative, so it resolves against the process's current directory. A
            // site name S gives Data\서식\수용가등록\S\수용가등록.xlsx.
            string sourceDir = Path.Combine($@"Data\서식\수용가등록\", siteName, $"수용가등록.xlsx");
            if (string.IsNullOrWhiteSpace(sourceDir) || !System.IO.File.Exists(sourceDir))
            {
                DialogManager.Alert(Overlay, $"서식이 없습니다: {sourceDir}");
                return;
            }
            // The third argument lets the copy overwrite a file that already exists at the chosen
            // destination.
            System.IO.File.Copy(sourceDir, dest, true);
            (ParentViewModel as IOverlay)?.ToastAsync($"서식이 다운로드되었습니다! {dest}");
            var result = (ParentViewModel as IOverlay)?.Confirm($"서식이 다운로드되었습니다!\r\n바로 열어보시겠습니까?");
            // When the parent is not an IOverlay, result is null and the file is not opened.
            if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                Util.OpenUrl(dest);

        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    // OnInstallDoneManagement(): the copy built is in RegisterNewSuyonggaManagementByProjectViewModel.ListCommands.cs
    // OnInstallChangeManagement(): the copy built is in RegisterNewSuyonggaManagementByProjectViewModel.ListCommands.cs
    #endregion
}
