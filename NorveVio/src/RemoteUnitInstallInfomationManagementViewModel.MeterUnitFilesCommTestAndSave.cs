/*
 * Runs three async operations under an optional progress reporter. Each one calls a MainVM query
 * and turns its RunResult into view-model state, a log entry or a queued alert.
 * OnShowAttatchedFilesByMeterUnit fetches images for a file group key, refills the attached-files
 * list with copies and leaves any failure text in LogStr. OnCommTest runs a remote communication
 * test, stores the parsed result and marks step 2 done. OnSave stores install completion info, can
 * then register a recall of the remote unit, and finally broadcasts a reload request to the
 * affected menus.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;
using Microsoft.VisualBasic;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Data.Model;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Web;
using System.Windows;
using System.Windows.Documents;
using static FensaTia.Localization.Res;
using static DorleZo.DialogManager;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {

        /// <summary>
        /// 수용가 단말 설치정보관리 : 저장 다이얼로그 완료 후 동작 처리
        /// </summary>
        private async Task OnShowAttatchedFilesByMeterUnit(IProgress<string>? progress, string selectedFileGroupKey, FileItemsViewModel attatchedFilesVM, FileInfoViewModel selectedFileItem)
        {
            // Records the thread id and background flag, so the log shows which thread this
            // awaited work ran on.
            LogUtil.AddLog($"RunActionInProgressAsync: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            // Progress is optional. When the reporter is null, the null-conditional call skips
            // every begin and end report.
            progress?.Report($"{common_Begin}");

            // The failure text of an earlier photo fetch is cleared, so the caller reports only
            // this fetch's failure and opens the viewer after a success.
            this.LogStr = null;

            // Looks up images by file group key, using the FILE_GROUP_KEY search type together
            // with the caller's selected group key.
            DataQueryResult<SuyonggaMaintenanceImageResultDtoViewModel> result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, selectedFileGroupKey);

            {
                RunResult runResult = result.QueryResult;
                if (runResult.IsSuccess)
                {
                    // The null-forgiving operator only silences the nullable warning; the next
                    // line still checks for a null response.
                    SuyonggaMaintenanceImageResultDtoViewModel data = result.ResultData!;

                    if (data != null)
                    {
                        var historyList = data.HistoryBySuyonggaMaintenance;

                        IEnumerable<FileInfoViewModel>? thumbList = data.HistoryBySuyonggaMaintenanceThumbnailList;
                        IEnumerable<FileInfoViewModel>? fileList = data.HistoryBySuyonggaMaintenanceImageList;

                        // Count() walks each sequence, and a null list counts as zero. For
                        // example, a null thumbnail list with three files gives thumbCount=0 and
                        // fileCount=3.
                        int thumbCount = thumbList?.Count() ?? 0; // IEnumerable은 null 허용(Count LINQ와 통일)
                        int fileCount = fileList?.Count() ?? 0;

                        LogUtil.AddLog($"{nameof(thumbCount)}={thumbCount} / {nameof(fileCount)}={fileCount}");

                        // The list is cleared before it is refilled, so it holds only this fetch's
                        // files. A successful fetch with no files leaves it empty, with
                        // MaxFileItemsCapacity at 0.
                        attatchedFilesVM.FileRawDataList.Clear();

                        // The capacity follows the image count only; thumbnails are counted just
                        // for the log line.
                        attatchedFilesVM.MaxFileItemsCapacity = fileCount;
                        if (false == fileList.IsNullOrEmpty())
                        {
                            // Each file is added as its DeepCopy result rather than as the
                            // response object. The copies are collected first and then added in a
                            // single AddRange call.
                            List<FileInfoViewModel> tempList = new List<FileInfoViewModel>();
                            foreach (var file in fileList)
                            {
                                tempList.Add(file.DeepCopy());
                            }
                            attatchedFilesVM.FileRawDataList.AddRange(tempList);
                        }

                        // Matches on FileKey; FirstOrDefault yields null when no fetched file
                        // carries the selected key.
                        selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
                    }
                    else
                    {
                        // A successful query whose payload is null still sets LogStr, so the
                        // caller sees a failure text for this case.
                        this.LogStr = "결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                    }
                }
                else
                {
                    // On failure, the query's own error log becomes the starting text. The result
                    // code, error code display and reason are then appended below it.
                    this.LogStr = result.ErrorLog;

                    // With a blank error log, the text starts with the empty prefix, followed by
                    // the code and reason lines.
                    if (string.IsNullOrWhiteSpace(this.LogStr))
                    {
                        this.LogStr = $"{this.LogStr}" +
                                        $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})" +
                                        $"\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        this.LogStr = $"{this.LogStr}" +
                                        $"\r\n---------------\r\n{this.LogStr}" +
                                        $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})" +
                                        $"\r\n- {runResult.Reason}";
                    }
                }

                // The end report sits after both branches, so it is sent on success and on failure
                // alike.
                progress?.Report($"{common_End}");
            }
        }

        /// <summary>
        /// 수용가 단말 설치정보관리 : [통신 검증] 단계 ► 원격 단말기 -> 원격 통신 검증 수행
        /// </summary>
        private async Task OnCommTest(IProgress<string>? progress, string remoteUnitKey)
        {
            LogUtil.AddLog($"RunActionInProgressAsync: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            progress?.Report($"{common_Query}: {common_Begin}");

            string? errorLog = null;

            // A missing or whitespace key jumps straight to the end report. The stored test result
            // and IsStep2CommTestDone are both left unchanged.
            if (string.IsNullOrWhiteSpace(remoteUnitKey))
            {
                errorLog = $"원격 단말기 키가 없습니다!";
                goto skipMeterUnit_comm_test;
            }

            const int testCase = 780;

            // The fixed test case value is passed unchanged, together with the remote unit key.
            DataQueryResult<RemoteUnitCommTestResultByParseResultInfoDtoViewModel> queryResult = await MainVM.DataQueryCommunicationTest(remoteUnitKey, testCase);
            RunResult runResult = queryResult.QueryResult;
            if (runResult.IsSuccess)
            {
                RemoteUnitCommTestResultByParseResultInfoDtoViewModel? remoteUnitCommTestResultByParseResultInfo = queryResult.ResultData;
                // On success the parsed result is stored, and it may still be null if the response
                // carried no data.
                RemoteUnitCommTestResultByParseResultInfo = remoteUnitCommTestResultByParseResultInfo;
            }
            else
            {
                // The failure text joins the query error log with the result code, error code
                // display and reason, each on its own line.
                errorLog = $"{queryResult.ErrorLog}" +
                        $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})" +
                        $"\r\n- {runResult.Reason}";

                LogUtil.AddLog(errorLog, LogType.ERROR);

                // Clearing the stored result on failure keeps an earlier test result from standing
                // in for this one.
                RemoteUnitCommTestResultByParseResultInfo = null;

                {
                    void do_action()
                    {
                        DialogManager.Alert(Overlay, errorLog);
                    }

                    // The alert is queued through BeginInvoke; the local function captures
                    // errorLog for the deferred call.
                    BeginInvoke(do_action);
                }
            }

            // The step is marked done after both a successful and a failed query; only the
            // missing-key jump bypasses this.
            IsStep2CommTestDone = true;

        // Both the normal path and the missing-key jump land here, so the end report is always
        // sent.
        skipMeterUnit_comm_test:

            progress?.Report($"{common_Query}: {common_End}");

            return;
        }

        /// <summary>
        /// 수용가 단말 설치정보 등록 : 저장
        /// </summary>
        private async Task OnSave(IProgress<string>? progress, RmInstallMngSaveType rmInstallMngSaveType, string suyPkMain, string? asReplyReasonCode, IEnumerable<FileInfoViewModel> attatchedFileInfoList, bool isForceSave, IEnumerable<InstallCompletionInfoErrorType> installCompletionInfoErrorTypeList)
        {
            LogUtil.AddLog($"RunActionInProgressAsync: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            progress?.Report($"{common_Query}: {common_Begin}");

            string? errorLog = null;

            // Sends the current InstallCompleteInfomationManagementInfo property along with the
            // save type, key, reply reason, attachments, force flag and error types.
            var result = await MainVM.DataQueryInstallCompletionInfoManagementBySave(
                                    rmInstallMngSaveType,
                                    suyPkMain,
                                    InstallCompleteInfomationManagementInfo,
                                    asReplyReasonCode,
                                    attatchedFileInfoList,
                                    isForceSave,
                                    installCompletionInfoErrorTypeList
                            );

            {
                RunResult runResult = result.QueryResult;
                if (runResult.IsSuccess)
                {
                    SetResponseBaseDTO<bool> data = result.ResultData!;

                    IEnumerable<bool>? successList = data.SuccessList;
                    IEnumerable<bool>? failList = data.FailList;

                    LogUtil.AddLog($"{nameof(successList)}={successList?.Count()} / {nameof(failList)}={failList?.Count()}", LogType.INFO);
                    // A partial failure only raises an alert showing the counts, for example "성공:
                    // 2 / 실패: 1". The recall and reload steps below still run.
                    if (failList?.Any() == true)
                    {
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"설치정보 저장 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}"));
                    }


                    // The recall request is made only when IsRmUnitRecall is set, and only after
                    // the install info save itself succeeded.
                    if  (IsRmUnitRecall)
                    {
                        _ = this.IsRmUnitRecallLocationEnabled; // 사전 체크

                        progress?.Report($"단말기 설치취소(회수) 처리 요청");

                        // 단말기 회수 수반형인 경우
                        string? remoteUnitKey = SelectedSuyongga.RemoteUnitInfo?.RemoteUnitKey;
                        // Without a remote unit key, a toast is shown and the recall request is
                        // skipped, but the reload message is still sent.
                        if (string.IsNullOrWhiteSpace(remoteUnitKey))
                        {
                            Overlay.ToastAsync($"회수대상 단말 키가 없습니다!", NotiLevel.URGENT);
                            goto skip_reset_uart;
                        }
                        
                        string msg = $"회수대상 단말 키: {remoteUnitKey}";
                        LogUtil.AddLog(msg);

                        Overlay.ToastAsync(msg, NotiLevel.NORMAL);

                        // 대상(단일) 지정
                        var remoteUnitKeyList = new List<string>()
                        {
                            remoteUnitKey
                        };

                        // A single-element key list is sent. The type falls back to the default
                        // value when SelectedIsRmUnitRecall is null, and the location is null when
                        // no code is selected. The reason is RmUnitRecallLocation only while
                        // IsRmUnitRecallLocationEnabled is true, and an empty string otherwise.
                        var result2 = await MainVM.DataQueryRemoteUnitRecallRegister(remoteUnitKeyList, 
                                                                                     type: this.SelectedIsRmUnitRecall.GetValueOrDefault(),
                                                                                     loaction: SelectedCommonCodeByRmUnitRecallLocation?.MstCode, 
                                                                                     reason: this.IsRmUnitRecallLocationEnabled ? this.RmUnitRecallLocation : string.Empty
                                                                                     );
                        RunResult runResult2 = result2.QueryResult;
                        if (runResult2.IsSuccess)
                        {
                            var data2 = result2.ResultData;

                            var successList2 = data2.SuccessList;
                            var failList2 = data2.FailList;

                            // The recall counts are logged under the save step's variable names as
                            // labels.
                            LogUtil.AddLog($"{nameof(successList)}={successList2?.Count()} / {nameof(failList)}={failList2?.Count()}", LogType.INFO);
                            if (failList2?.Any() == true)
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"단말기 설치취소(회수) 처리 실패\r\n- 성공: {successList2?.Count()} / 실패: {failList2?.Count()}"));
                            }
                        }
                        else
                        {
                            // A failed recall query is logged as an error and alerted. Control
                            // then continues to the reload step, because the save itself already
                            // succeeded.
                            errorLog = $"{result2.ErrorLog}" +
                                       $"\r\n- {runResult2.ResultCode}({common_ErrorCode}: {runResult2.ResultErrorCodeDisplay})" +
                                       $"\r\n- {runResult2.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            {
                                void do_action()
                                {
                                    DialogManager.Alert(this.Overlay, errorLog);
                                }

                                BeginInvoke(do_action);
                            }

                            goto skip_reset_uart;
                        }
                    }

                    // Every recall outcome ends up here, as does the non-recall path, so the
                    // reload message follows each successful save.
                    skip_reset_uart:

                    // AS결과 - 저장 후 : 업무항목/처리결과별 집계 갱신
                    {
                        // Distinct drops duplicate targets, for example when the current and last
                        // menus are the same, or when either one falls back to MenuType.NONE.
                        DataReloadRequestMessageWithTarget<MenuType> message = new DataReloadRequestMessageWithTarget<MenuType>(
                                                                                      targetList: new List<MenuType>()
                                                                                                          {
                                                                                                                    MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                                                                                                    MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                                                                                                    MenuType.단말기설치정보,
                                                                                                                    MenuType.설치현황상세내역,
                                                                                                          }.Distinct().ToList(),
                                                                                                          sender: MenuType.단말기설치정보
                        );
                        // The message names 단말기설치정보 as sender, and the targets are the
                        // deduplicated menus listed above.
                        MessagingService.SendMessage(message);
                    }

                    goto skip_err_msg;              // 성공했으면 실패 메시지 무시
                }
                else
                {
                    // A failed save builds its error text from the query error log, code and
                    // reason. No recall is attempted and no reload message is sent.
                    errorLog = $"{result.ErrorLog}" +
                               $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})" +
                               $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    {
                        void do_action()
                        {
                            DialogManager.Alert(this.Overlay, errorLog);
                        }

                        // The alert is queued through BeginInvoke, as in the other failure
                        // branches of this file.
                        BeginInvoke(do_action);
                    }
                }
            }

        // Both the success jump and the failure branch reach this label, so the end report is sent
        // on every path.
        skip_err_msg:

            progress?.Report($"{common_Query}: {common_End}");

            return;
        }

    }
}
