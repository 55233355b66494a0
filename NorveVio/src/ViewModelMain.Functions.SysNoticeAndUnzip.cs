/*
 * Loads system notices into UserInfo while none are held, shows a repeating progress dialog, and
 * unpacks archives to disk. InitializeProgressBar sets two shared delegates: InAppBackgroundWork
 * keeps re-showing the dialog, and InProcess stops that loop and closes the dialog.
 * DecompressionOperation calls InProcess once the archive bytes are read or reading fails, so the
 * progress bar should be set up before unpacking starts. Unpacking runs on a worker task that
 * either decodes the file bytes first or opens them as a zip directly. Each entry name passes
 * through GetEntryDestinationPath before it is written.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using EldaVio;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using Microsoft.Web.WebView2.Core;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Printing;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Web;
using Color = System.Windows.Media.Color;

namespace NorveVio;

/// <summary>
/// Call OnPropertyChanged : For Wpf PropertyChanged
/// Call AppConfig.NotifyPropertyChanged : For Save AppConfig file
/// </summary>
public sealed partial class ViewModelMain
{
    #region ===	함수 : 서버 통신 ========================================================
    #region ===	데이터 전송 ========================================================
    /// <summary>
    /// 지원메뉴 조회
    /// </summary>
    internal async Task<bool> GetSysNoticeAsync()
    {
        try
        {
            // Notices are fetched only while the list is empty; a filled list returns false
            // without a query.
            if (UserInfo.SysNoticeMessagee.Count > 0)
                return false;

            // !!! 검색조건 Dto -> P2C 서버측 원격프로시저 파라메터 변환
            QueryParameterItem? queryParam = new()
            {
                ProcedureName = "HSP_USER_SUPPORT_GET_MESSAGE_LIST",
                DataBaseType = DataBaseType.SQLSERVER,
                ProcedureType = ProcedureType.SELECT,
                ProcedureParams = SystemMessageRequestData.Instance.ToProcParamItemList(),
            };

            (QueryResultItem? queryResult, SystemMessageItem[]? sysNoticeMessageItem) = await DAPClientManager.GetProcDataAndDecodingFromServerAsync<SystemMessageItem[]?>(queryParam);

            // A failed query or an empty array leaves everything unchanged and still returns true.
            if (queryResult.IsSuccess && sysNoticeMessageItem?.Length > 0)
            {
                // Notices are added to the shared list on the UI thread, one at a time.
                InvokeOnUIThread(() =>
                {
                    sysNoticeMessageItem.ToList().ForEach(x =>
                    {
                        UserInfo.SysNoticeMessagee.Add(x);
                    });
                });

                var sysNoticeMessageItemItems = sysNoticeMessageItem
                        ?.Select(i => new SystemMessageItemViewModel(i));

                // The message list view is replaced with view models built from the same notices.
                SystemMessageItemViewModelList.CurrentPageSourceItems = sysNoticeMessageItemItems?.ToObservableCollection() ?? [];
            }
        }
        catch (Exception ex)
        {
            // Any exception returns false, and nothing is logged.
            return false;
        }
        return true;
    }
    #endregion ===============================================================
    #endregion ===============================================================

    #region ===	함수 : 제어(기능) ======================================================
    /// <summary>
    /// ProgressDialog이 메인 스레드 입력받지 못하게 막는다.
    /// </summary>
    internal void InitializeProgressBar()
    {
        // Runs once: after the delegates exist, later calls return immediately.
        if (InAppBackgroundWork != null)
            return;

        InvokeOnUIThread(() =>
        {
            // Both delegates close over this dialog service and the openDialogService flag.
            var dialogService = DialogService.CreateDialogService(this.MainWindow.ToIWindow());
            bool openDialogService = true;

            // The loop re-shows the dialog every 100 ms with a fresh Guid text until InProcess
            // clears the flag.
            InAppBackgroundWork = async () =>
            {
                while (true)
                {
                    if (openDialogService == false) break;
                    dialogService.ShowDialog(MessageButton.OK, inAppProgressBarTitle, $"{Guid.NewGuid()}");
                    await Task.Delay(100);
                } 
            };

            // Called without awaiting its result.
            InAppBackgroundWork();

            InProcess = () =>
            {
                openDialogService = false;
                dialogService.Close();
                dialogService?.Close();
            };
        });
    }

    internal async void DecompressionOperation(string compressionFilePath, string compressionFileDestinationPath, int depth = 0, bool isFileSaveMode = false)
    {
        // Depth counts retries; above 10 the call throws before any work.
        if (depth > 10)
            throw new InvalidOperationException("depth cannot be greater than 10.");

        await System.Threading.Tasks.Task.Run(async () =>
        {
            ZipArchive archive;
            Stream? memoryOrStream = null;
            bool success = false;
            try
            {
                if (!isFileSaveMode)
                {
                    memoryOrStream = new MemoryStream();

                    // Memory mode decodes the file bytes into the memory stream first, then opens
                    // that stream as the zip archive.
                    string fullFileName = File.ReadAllBytes(compressionFilePath).Decompression(memoryOrStream, false, true);

                    success = true;
                    // success marks that the bytes were read, so the catch blocks below do not
                    // call InProcess a second time.
                    await this.InvokeAsync(() => InProcess?.Invoke());

                    archive = new ZipArchive(memoryOrStream);
                    foreach (var entry in archive.Entries)
                    {
                        if (entry != null)
                        {
                            // Each entry path is checked to stay inside the destination before its
                            // bytes are written.
                            string entryDestinationPath = GetEntryDestinationPath(compressionFileDestinationPath, entry.FullName);
                            var stream = entry.Open();
                            await LocalFileSystemProvider.WriteBytesAsync(StreamHelper.ReadToEnd(stream),
                                entryDestinationPath);
                            // Every non-null entry is written in turn.
                            continue;
                        }
                    }
                }
                else
                {
                    // File-save mode opens the raw file bytes as the zip, with no decode step.
                    byte[] bytes = File.ReadAllBytes(compressionFilePath);
                    memoryOrStream = new MemoryStream(bytes);

                    success = true;
                    await this.InvokeAsync(() => InProcess?.Invoke());

                    archive = new ZipArchive(memoryOrStream);
                    foreach (var entry in archive.Entries)
                    {
                        if (entry != null)
                        {
                            string entryDestinationPath = GetEntryDestinationPath(compressionFileDestinationPath, entry.FullName);
                            var stream = entry.Open();
                            await LocalFileSystemProvider.WriteBytesAsync(StreamHelper.ReadToEnd(stream),
                                entryDestinationPath);
                            continue;
                        }
                    }
                }
            }
            catch(InvalidDataException ide)
            {
                // If the failure came before the bytes were read, the progress dialog is closed
                // here.
                if (success == false)
                    await this.InvokeAsync(() => InProcess?.Invoke());
                // An InvalidDataException in memory mode retries with depth plus one; in file-save
                // mode it ends here. These recursive calls are not awaited.
                if (depth < 9 && !isFileSaveMode)
                    DecompressionOperation(compressionFilePath, compressionFileDestinationPath, depth + 1);
                else if (depth == 9 && !isFileSaveMode)
                {
                    // At depth 9, memory mode stops retrying and, after a 500 ms pause, hands the
                    // file to file-save mode. The exception is rethrown wrapped only if that
                    // hand-off throws.
                    await System.Threading.Tasks.Task.Delay(500);
                    try
                    {
                        await this.InvokeAsync(() => InProcess?.Invoke());

                        DecompressionOperation(compressionFilePath, compressionFileDestinationPath, isFileSaveMode: true);
                        return;
                    }
                    catch(Exception e) { ; }
                    throw new Exception(ide.ToString());
                }
            }
            catch(Exception ex)
            {
                if(success == false)
                    await this.InvokeAsync(() => InProcess?.Invoke());
                // Other failures go only to the debug output.
                System.Diagnostics.Debug.WriteLine(ex);
            }
            finally
            {
                // The stream is disposed on every path.
                memoryOrStream?.Dispose();
            }
        });
    }

    private static string GetEntryDestinationPath(string destinationPath, string entryName)
    {
        // An empty destination means the current directory. Both paths are made absolute so that
        // ".." segments are resolved before comparing.
        string basePath = Path.GetFullPath(string.IsNullOrEmpty(destinationPath) ? "." : destinationPath);
        string targetPath = Path.GetFullPath(Path.Combine(basePath, entryName));
        // The trailing separator keeps a sibling such as C:\out2 from matching the base C:\out.
        // For example, the entry "..\x.txt" under C:\out resolves to C:\x.txt and throws
        // IOException.
        if (!basePath.EndsWith(Path.DirectorySeparatorChar))
            basePath += Path.DirectorySeparatorChar;
        if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            throw new IOException($"Entry '{entryName}' is outside of the destination folder.");
        return targetPath;
    }
    #endregion ===
}
