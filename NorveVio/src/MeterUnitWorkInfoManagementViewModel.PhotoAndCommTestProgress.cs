/*
 * Loads the maintenance images of a file group into a file list view model and runs a
 * communication test against a remote unit. Each method reports begin and end through an optional
 * progress sink, awaits a query on MainVM, and then branches on QueryResult.IsSuccess. Image query
 * failures are written to LogStr. Communication test failures are logged and shown in an alert.
 * The test outcome is kept in RemoteUnitCommTestResultByParseResultInfo and IsStep2CommTestDone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using FenteTro;
using DorleZo;
using static System.Collections.Specialized.BitVector32;

namespace NorveVio
{
    #region [계량기 작업 정보 화면 ViewModel]
    public partial class MeterUnitWorkInfoManagementViewModel : DorleZo.DialogViewModel
    {
        #region [작업 이력 사진 등록]
        /// <summary>
        /// Queries the images for selectedFileGroupKey and replaces the contents of
        /// attatchedFilesVM with copies of them; when the query fails, the view model is left as it
        /// was.
        /// </summary>
        public async Task OnShowAttatchedFiles(IProgress<string> progress, string selectedFileGroupKey, FileItemsViewModel attatchedFilesVM, FileInfoViewModel selectedFileItem)
        {
            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            progress?.Report($"{Res.common_Begin}");

            var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, selectedFileGroupKey, true, true, false);
            var runResult = result.QueryResult;
            if (runResult.IsSuccess)
            {
                if (result.ResultData is SuyonggaMaintenanceImageResultDtoViewModel data)
                {
                    var historyBySuyonggaMaintenance = data.HistoryBySuyonggaMaintenance;
                    var thumbList = data.HistoryBySuyonggaMaintenanceThumbnailList;
                    var fileList = data.HistoryBySuyonggaMaintenanceImageList;

                    // Counts fall back to 0 when a list is null. The thumbnail count is only
                    // logged and does not affect what is loaded.
                    var thumbCount = thumbList?.Count() ?? 0;
                    var fileCount = fileList?.Count() ?? 0;

                    LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.DEBUG);

                    // Clearing before filling means images from a previously shown group never
                    // stay mixed in with the new ones, even when the new group has none.
                    attatchedFilesVM.FileRawDataList.Clear();

                    // The capacity follows the image count, so a group with 3 images sets it to 3,
                    // and a null or empty list sets it to 0.
                    attatchedFilesVM.MaxFileItemsCapacity = fileCount;
                    if (!fileList.IsNullOrEmpty())
                    {
                        var fileLst = new List<FileInfoViewModel>();

                        //이미지는 원본 파라미터로 새로 만든다.
                        foreach (var item in fileList)
                        {
                            // Each image is deep-copied, so edits made through the file list view
                            // model act on the copies rather than on the objects in the query
                            // result.
                            var dup = item.DeepCopy();

                            fileLst.Add(dup);
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(fileLst);
                    }

                    // Looks up the loaded copy whose FileKey matches the item that was selected
                    // before the reload; FirstOrDefault yields null when that key is no longer in
                    // the group.
                    selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
                }
                else
                {
                    // A successful query whose payload is not a
                    // SuyonggaMaintenanceImageResultDtoViewModel is recorded as a message, and the
                    // file list keeps its earlier contents.
                    LogStr = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                }
            }
            else
            {
                // The failure text starts from the query's ErrorLog and is extended with the
                // result code, the displayed error code and the reason.
                LogStr = result.ErrorLog;
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{LogStr}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                }
                else
                {
                    LogStr = $"{LogStr}\r\n---------------\r\n{LogStr}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                }
            }

            progress?.Report($"{Res.common_End}");
        }
        #endregion

        #region [작업 이력 사진 연결]
        /// <summary>
        /// Performs the same query, copy and selection steps as OnShowAttatchedFiles, with the same
        /// arguments, so both entry points leave attatchedFilesVM in the same state.
        /// </summary>
        public async Task OnShowAttatchedFilesByMeterUnit(IProgress<string> progress, string selectedFileGroupKey, FileItemsViewModel attatchedFilesVM, FileInfoViewModel selectedFileItem)
        {
            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            progress?.Report($"{Res.common_Begin}");

            var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, selectedFileGroupKey, true, true, false);
            var runResult = result.QueryResult;
            if (runResult.IsSuccess)
            {
                if (result.ResultData is SuyonggaMaintenanceImageResultDtoViewModel data)
                {
                    var historyBySuyonggaMaintenance = data.HistoryBySuyonggaMaintenance;
                    var thumbList = data.HistoryBySuyonggaMaintenanceThumbnailList;
                    var fileList = data.HistoryBySuyonggaMaintenanceImageList;

                    var thumbCount = thumbList?.Count() ?? 0;
                    var fileCount = fileList?.Count() ?? 0;

                    LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.DEBUG);

                    attatchedFilesVM.FileRawDataList.Clear();

                    attatchedFilesVM.MaxFileItemsCapacity = fileCount;
                    if (!fileList.IsNullOrEmpty())
                    {
                        var fileLst = new List<FileInfoViewModel>();

                        //이미지는 원본 파라미터로 새로 만든다.
                        foreach (var item in fileList)
                        {
                            var dup = item.DeepCopy();
                            fileLst.Add(dup);
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(fileLst);
                    }

                    selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
                }
                else
                {
                    LogStr = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                }
            }
            else
            {
                LogStr = result.ErrorLog;
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{LogStr}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                }
                else
                {
                    LogStr = $"{LogStr}\r\n---------------\r\n{LogStr}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                }
            }

            progress?.Report($"{Res.common_End}");
        }
        #endregion

        #region [수용가 통신 테스트]
        /// <summary>
        /// Runs a communication test for remoteUnitKey and stores the parsed result for the view.
        /// </summary>
        public async Task OnCommTest(IProgress<string> progress, string remoteUnitKey)
        {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            progress?.Report(Res.common_Query + ": " + Res.common_Begin);

            string? errorLog = null;

            // A blank key skips the query entirely, so neither the stored result nor
            // IsStep2CommTestDone is touched in that case.
            if (string.IsNullOrWhiteSpace(remoteUnitKey))
            {
                errorLog = $"원격 단말기 키가 없습니다!";
            }
            else
            {
                // The test is allowed 780 seconds, which is 13 minutes, before the query gives up.
                int timeoutSeconds = 780;
                var result = await MainVM.DataQueryCommunicationTest(remoteUnitKey, timeoutSeconds, false);
                var runResult = result.QueryResult;
                if (runResult.IsSuccess)
                {
                    // On success, the parsed test result replaces whatever an earlier test stored.
                    RemoteUnitCommTestResultByParseResultInfo = result.ResultData;
                }
                else
                {
                    errorLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    // On failure, the stored result is cleared so that a previous successful test
                    // is not still shown next to the new error.
                    RemoteUnitCommTestResultByParseResultInfo = null;
                    // The alert is handed to BeginInvoke as a delegate. The closure captures
                    // errorLog, which is not reassigned afterwards, so the alert shows the text
                    // built above.
                    BeginInvoke(() =>
                    {
                        DialogManager.Alert(Overlay, errorLog);
                    });
                }

                // The step is marked done after any query attempt, whether it succeeded or failed,
                // and only the blank-key path leaves it unset.
                IsStep2CommTestDone = true;
            }

            progress?.Report(Res.common_Query + ": " + Res.common_End);
        }
        #endregion
    }
    #endregion
}
