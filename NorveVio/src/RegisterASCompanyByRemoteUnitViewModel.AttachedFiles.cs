/*
 * Sends a project company's attached-file list to the server for insert or delete, and pulls
 * stored files back into the selected company's file list. Each method follows the same path: it
 * logs the current thread, reports the Begin progress text, awaits one MainVM query, then either
 * logs the returned status and data or turns the failure into text appended to the shared LogStr,
 * and finally reports End. Save picks insert or delete from the add/remove event, while Upload and
 * Delete fix the operation. Load replaces entries in AttatchedFileItemsVM.FileRawDataList by
 * matching FileKey, so only entries already in that list are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using LanvoRix;
using FensaTia.Localization;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
    {
        /// <summary>
        /// 프로젝트 업체 첨부파일 상태 갱신
        /// <para>SetType: Select(FileUpload(Reffering to FilePathOrUrls), Update(Do nothing), Delete)</para>
        /// </summary>
        private async Task UploadAttatchedFiles(List<FileInfoViewModel> fileList, IProgress<string> progress)
        {
            // Records which thread runs the call and whether it is a background thread. Every log
            // entry in this file uses OnFileManagement as its caller tag, not the name of the
            // method writing it.
            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", caller: nameof(OnFileManagement));
            // The progress reporter is optional: a null reporter skips every report, and a null
            // Begin resource is sent as an empty string.
            progress?.Report(Res.common_Begin ?? "");

            // The whole list goes to the server in one request with SetType.INSERT, whatever state
            // each entry is in.
            var serverResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(fileList
                    , SetType.INSERT, true, true);
            var serverQueryResult = serverResult.QueryResult;
            // Only the transport-level QueryResult decides the branch. On success,
            // ResultData.IsSuccess is only written to the log and nothing else acts on it, so a
            // false value there still ends the method normally.
            if (serverQueryResult.IsSuccess)
            {
                var isSuccess = serverResult.ResultData.IsSuccess;
                var fileItem = serverResult.ResultData.Data;
                LogUtil.AddLog($"isSuccess={isSuccess} / fileItem={fileItem}", caller: nameof(OnFileManagement));
            }
            else
            {
                var errorLog = serverResult.ErrorLog;
                // With no server error log, the code and reason lines follow directly. Otherwise a
                // dashed separator comes first: an ErrorLog of "timeout" becomes "timeout", then a
                // line of dashes, then "- code(label: display)" and "- reason", each on its own
                // line.
                if (string.IsNullOrWhiteSpace(errorLog))
                {
                    errorLog = errorLog + $"\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }
                else
                {
                    errorLog = errorLog + $"\r\n---------------\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }

                // Errors build up in the shared LogStr field across calls. These methods never
                // clear it, so whoever shows it must reset it.
                LogStr += "\r\n" + errorLog;
            }

            // End is reported on both branches, so a listener sees a matched Begin/End pair. The
            // one exception is when the awaited query throws, which skips this line.
            progress?.Report(Res.common_End ?? "");
        }

        /// <summary>
        /// 프로젝트 업체 첨부파일 삭제
        /// </summary>
        private async Task DeleteAttatchedFiles(List<FileInfoViewModel> fileList, IProgress<string> progress)
        {
            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", caller: nameof(OnFileManagement));
            progress?.Report(Res.common_Begin ?? "");

            // This is the same request as UploadAttatchedFiles but with SetType.DELETE; the rest
            // of the method mirrors it step for step.
            var serverResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(fileList
                    , SetType.DELETE, true, true);
            var serverQueryResult = serverResult.QueryResult;
            if (serverQueryResult.IsSuccess)
            {
                var isSuccess = serverResult.ResultData.IsSuccess;
                var fileItem = serverResult.ResultData.Data;
                LogUtil.AddLog($"isSuccess={isSuccess} / fileItem={fileItem}", caller: nameof(OnFileManagement));
            }
            else
            {
                var errorLog = serverResult.ErrorLog;
                if (string.IsNullOrWhiteSpace(errorLog))
                {
                    errorLog = errorLog + $"\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }
                else
                {
                    errorLog = errorLog + $"\r\n---------------\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }

                // A failed delete adds to the same LogStr as a failed upload, each block starting
                // on a new line.
                LogStr += "\r\n" + errorLog;
            }

            progress?.Report(Res.common_End ?? "");
        }

        /// <summary>
        /// 프로젝트 업체 첨부파일 상태 갱신
        /// <para>SetType: Select(FileUpload(Reffering to FilePathOrUrls), Update(Do nothing), Delete)</para>
        /// </summary>
        private async Task SaveAttatchedFiles(FileAddRemoveEventArgs<FileInfoViewModel> e, IEnumerable<FileInfoViewModel> fileList, IProgress<string> progress)
        {
            /*
             * - 파일추가: [DB] 읽은 파일을 DB로 Insert
             * - 파일삭제: [DB] DB에 저장된 데이터 Delete 
             */

            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", caller: nameof(OnFileManagement));
            progress?.Report(Res.common_Begin ?? "");
            // Adding uses SetType.INSERT because, in this query, Select means uploading the files
            // named by FilePathOrUrls. Deleting uses SetType.DELETE.
            var setType = SetType.INSERT;
            // Only e.IsAdd picks the operation. The files actually sent come from the fileList
            // parameter, not from the event args.
            if (e.IsAdd)
            {
                // These messages are appended with no line break, so several requests in a row run
                // together in LogStr.
                LogStr += $"첨부파일 저장 요청!";
                setType = SetType.INSERT;
            }
            else
            {
                LogStr += $"첨부파일 삭제 요청!";
                setType = SetType.DELETE;
            }
            // The single request carries the chosen setType, so one call either inserts or deletes
            // the whole list, never a mix.
            var serverResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(fileList
                    , setType, true, true);
            var serverQueryResult = serverResult.QueryResult;
            if (serverQueryResult.IsSuccess)
            {
                var isSuccess = serverResult.ResultData.IsSuccess;
                var fileItem = serverResult.ResultData.Data;
                LogUtil.AddLog($"isSuccess={isSuccess} / fileItem={fileItem}", caller: nameof(OnFileManagement));
            }
            else
            {
                var errorLog = serverResult.ErrorLog;
                if (string.IsNullOrWhiteSpace(errorLog))
                {
                    errorLog = errorLog + $"\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }
                else
                {
                    errorLog = errorLog + $"\r\n---------------\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }

                // The request message written above stays in LogStr, and this error block is
                // appended after it on a new line.
                LogStr += "\r\n" + errorLog;
            }

            progress?.Report(Res.common_End ?? "");
        }

        /// <summary>
        /// DB에 저장된 파일 가져오기
        /// </summary>
        private async Task LoadAttatchedFiles([AllowNull] string fileKey, List<FileInfoViewModel> fileList, IProgress<string> progress)
        {
            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", caller: nameof(OnFileManagement));
            progress?.Report(Res.common_Begin ?? "");
            // The search is by file group key. fileKey may be null, as the attribute allows, and
            // it is passed to the query unchanged.
            var serverResult = await MainVM.DataQueryASCompanyManagementMaintenanceGetAttatchedFiles(FileSearchType.FILE_GROUP_KEY, fileKey, 0, SetType.INSERT, true, true);
            var serverQueryResult = serverResult.QueryResult;
            if (serverQueryResult.IsSuccess)
            {
                // This is null when either ResultData or Items is null; the null-or-empty check
                // below then skips the merge entirely.
                IEnumerable<FileInfoViewModel> resultFileList = serverResult.ResultData?.Items?.ToList() ?? null;
                // This counts the fileList parameter, giving zero when it is null, and the count
                // is only used in the log line below.
                var resultFileCount = fileList?.Count() ?? 0;
                // TotalItemsCount is taken from the server result and defaults to zero when
                // ResultData is null.
                var resultTotalFileCount = serverResult.ResultData?.TotalItemsCount ?? 0;

                LogUtil.AddLog($"resultTotalFileCount={resultTotalFileCount} / resultFileCount={resultFileCount}", caller: nameof(OnFileManagement));

                if (!resultFileList.IsNullOrEmpty())
                {
                    foreach (var item in resultFileList)
                    {
                        // Finds the first entry whose FileKey equals the downloaded item's key. If
                        // several entries share that key, only the first one is replaced.
                        var queryResult = AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.FileRawDataList.Where(i => i.FileKey == item.FileKey).FirstOrDefault();
                        var queryIndex = AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.FileRawDataList.IndexOf(queryResult);
                        if (queryResult is not null)
                        {
                            if (queryIndex < 0)
                            {
                                // This assigns rather than appends, so any text already collected
                                // in LogStr is replaced by this message.
                                LogStr = $"다운로드한 파일이 원본 목록에 없습니다!\r\n- {queryIndex} / {queryResult}";
                                LogUtil.AddLog(LogStr, logType: LogType.ERROR, caller: nameof(OnFileManagement));
                                Overlay.ToastAsync(LogStr, NotiLevel.URGENT);
                            }
                            else
                            {
                                // Replaces the entry at the same index, so the list keeps its
                                // order and length and only the matching entry's object changes.
                                AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.FileRawDataList[queryIndex] = item;
                            }
                        }
                        else
                        {
                            // A downloaded file with no matching key is reported per item, by log
                            // and urgent toast, and the loop moves on to the next file. The file
                            // is not added to the list.
                            LogStr = $"다운로드한 파일이 원본 목록에 없습니다!\r\n- {queryResult}";
                            LogUtil.AddLog(LogStr, logType: LogType.ERROR, caller: nameof(OnFileManagement));
                            Overlay.ToastAsync(LogStr, NotiLevel.URGENT);
                        }
                    }
                }
            }
            else
            {
                var errorLog = serverResult.ErrorLog;
                if (string.IsNullOrWhiteSpace(errorLog))
                {
                    errorLog = errorLog + $"\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }
                else
                {
                    errorLog = errorLog + $"\r\n---------------\r\n- {serverQueryResult.ResultCode}({Res.common_ErrorCode}: {serverQueryResult.ResultErrorCodeDisplay})\r\n- {serverQueryResult.Reason}";
                }

                // A failed load appends its error block to LogStr the same way as the save paths,
                // so it can follow earlier upload or delete errors.
                LogStr += "\r\n" + errorLog;
            }

            progress?.Report(Res.common_End ?? "");
        }
    }
}
