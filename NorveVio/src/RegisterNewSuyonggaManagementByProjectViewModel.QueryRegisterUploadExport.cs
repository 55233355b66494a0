/*
 * Drives the dialog's project-scoped Suyongga workflow through four operations. It queries the
 * paged list and mirrors it onto the map, registers checked rows against the selected project,
 * uploads an Excel sheet for server-side checking, and exports the rejected and duplicate rows
 * back to Excel. Each operation does its work inside an overlay's RunActionInProgressAsync
 * callback, which reports begin and end text through the progress object. LogStr collects error
 * text and IsBusy gates one operation at a time: a non-blank LogStr after the work is logged and
 * alerted, and the finally blocks reset both. A successful registration chains into QueryAsync,
 * which refreshes the map markers, and a successful upload fills UploadResultInfo, which
 * ExcelExportAsync later reads.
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
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using Microsoft.Web.WebView2.Core;
using SciChart.Charting.Visuals.Annotations;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Resources;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using AppContext = System.AppContext;
using RowDefinition = System.Windows.Controls.RowDefinition;
using Size = System.Windows.Size;
using Point = System.Windows.Point;
using DataGridColumn = System.Windows.Controls.DataGridColumn;
using DataTable = System.Data.DataTable;
using VerticalAlignment = System.Windows.VerticalAlignment;
using FontFamily = System.Windows.Media.FontFamily;
using TextBlock = System.Windows.Controls.TextBlock;

namespace NorveVio
{
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region 이벤트 핸들러

        /// <summary>
        /// Runs the list query. The argument only gates entry by its type; the page request itself
        /// is built from the QueryParameterVM property, so callers such as RegisterAsync pass that
        /// same object. This method does not check IsBusy, but its finally block still forces
        /// IsBusy to false and clears LogStr, and that also affects any caller awaiting it in the
        /// middle of its own operation.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                // Any other argument type, including null, skips the query and the map refresh,
                // and is reported through LogStr instead.
                if (loadParam is SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel paramVM)
                {
                    await RunActionInProgressAsync
                    (async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        if (SuyonggaTotalInfoListVM is not null)
                        {
                            var currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPagesCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var pageQueryDelegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                        // Builds a designated-page request with the arguments 0, 1 and 100 from
                        // QueryParameterVM, with AsAsync set to false. The request is kept in
                        // LastPageQueryParam.
                        LastPageQueryParam = new PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };

                        // Task.Run executes the command on a thread-pool thread, and the awaited
                        // task completes when Execute returns.
                        await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam)); // 그나마 UI 안묶임


                        progress?.Report(Res.common_End ?? "");
                    },
                    Res.common_OnQuery);

                    // Runs only after the progress callback has been awaited, so the markers are
                    // built from whatever Items holds once the page query returns.
                    MapSuyonggaMarkerInit();
                }
                else
                {
                    var message = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = message;
                    }
                    else
                    {
                        // Earlier text is kept and the new message is appended after a dashed
                        // separator. For example, existing text A becomes A, a line break, the
                        // dashes, a line break, then the mismatch message.
                        LogStr += "\r\n---------------\r\n" + message;
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared before the alert is raised, rather than only in finally,
                    // which runs after Alert returns.
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Runs on every exit path, so LogStr never carries a message into the next
                // operation and the busy flag drops even after an exception.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Rebuilds the map markers from the list's current Items, one SuyonggaMapDot per row. Name
        /// and address come from SuyonggaInfo, coordinates from MeterUnitInfo's GisX and GisY, and
        /// SuyPKMain is copied from SuyPkMain. Select is deferred, so the projection runs when the
        /// map command enumerates the sequence, not on this line.
        /// </summary>
        public void MapSuyonggaMarkerInit()
        {
            try
            {
                if (SuyonggaTotalInfoListVM is null) return;
                IEnumerable<SuyonggaMapDot> suyonggaItems = SuyonggaTotalInfoListVM.Items.Select(
                    c => new SuyonggaMapDot
                        (
                            t: c.Payload,
                            name: c.Payload.SuyonggaInfo.SuyName,
                            address: c.Payload.SuyonggaInfo.SuyAddr1,
                            x: c.Payload.MeterUnitInfo.GisX,
                            y: c.Payload.MeterUnitInfo.GisY
                        )
                        {
                            SuyPKMain = c.Payload.SuyonggaInfo.SuyPkMain
                        }
                );

                MapVM.SuyonggaDisplayItemsChangeCommand.Execute(suyonggaItems);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Registers TargetSuyonggaList under SelectedProjectId and SelectedProjectCompanyMapId,
        /// using TargetDataVM's DisplayType and WorkOrder. Preconditions are checked in order: not
        /// busy, TargetDataVM present, list non-empty. The first one that fails sets LogStr, and no
        /// request is sent.
        /// </summary>
        public async Task RegisterAsync(object? loadParam = null)
        {
            string? errorLog = default!;
            bool rejectedAsBusy = false;
            string? priorLogStr = null;

            try
            {
                // A call that arrives while another operation holds IsBusy saves that operation's
                // LogStr and leaves IsBusy untouched. That way the running operation keeps
                // ownership of the flag and gets its message back afterwards.
                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (TargetDataVM is null)
                {
                    LogStr = Res.common_NullOrEmptyValue + ": TargetDataVM";
                }
                else if (TargetSuyonggaList.IsNullOrEmpty())
                {
                    LogStr = Res.common_NullOrEmptyValue + ": TargetSuyonggaList";
                }
                else
                {
                    IsBusy = true;

                    // Uses the parent view model's overlay when the parent implements IOverlay,
                    // and otherwise falls back to this dialog's own Overlay.
                    await ((ParentViewModel as IOverlay) ?? Overlay).RunActionInProgressAsync
                        (async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> result = await MainVM.DataQuerySuyonggaRegister(SelectedProjectId, SelectedProjectCompanyMapId, TargetSuyonggaList, TargetDataVM.DisplayType, TargetDataVM.WorkOrder, false);
                            RunResult queryResult = result.QueryResult;

                            // A successful call can still hold per-row failures, so both lists are
                            // counted and logged before any dialog is shown.
                            if (queryResult.IsSuccess)
                            {
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;

                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                // With 8 successes and 2 failures the alert reads 성공: 8 / 실패: 2.
                                // With zero failures a plain success message is shown instead of
                                // an alert.
                                if (failList.Any())
                                    DialogManager.Alert(Overlay, $"등록 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                else
                                    DialogManager.DisplayMessage(Overlay, "등록 성공");

                                InstallStatusByProjectRefresh();
                                InstallStatusByCompanyRefresh();

                                // Unchecks every row and drops the selection and TargetDataVM, so
                                // a repeated register call fails the TargetDataVM guard until new
                                // targets are chosen.
                                SuyonggaTotalInfoListVM!.AllCheckToggleCommand.Execute(false);
                                SelectedTargetSuyonggaList = null;

                                TargetDataVM = null;

                                // The install-status query finishes before the list is queried
                                // again. QueryAsync's finally then resets IsBusy and LogStr while
                                // this callback is still running inside the overlay's progress.
                                await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));

                                await QueryAsync(QueryParameterVM);
                            }
                            else
                            {
                                errorLog = result.ErrorLog;

                                // When the server returned no error text, the message starts from
                                // the blank ErrorLog, followed by the result code, the error code
                                // display and the reason. Otherwise those lines are appended after
                                // a dashed separator.
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            // On success errorLog is still null, so LogStr becomes null and the
                            // check after the callback raises no alert.
                            LogStr = errorLog!;

                            progress?.Report(Res.common_End ?? "");
                        },
                        Res.common_OnQuery);
                }

                // Guard messages and server errors both arrive here; a blank LogStr means the
                // registration and refresh went through.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                // An exception is only logged, with no alert; finally still restores LogStr and
                // handles IsBusy.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // A call rejected as busy restores the running operation's state.
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }

        /// <summary>
        /// Reads customer rows from an Excel file and sends them for registration checking. The
        /// results are stored in UploadResultInfo and the successful rows are shown in the list.
        /// The guards are checked in order: busy, blank path, file missing.
        /// </summary>
        public async Task UploadAsync(string filePath)
        {
            string? errorLog = default!;
            IOverlay overlay = default!;

            bool rejectedAsBusy = false;
            // LogStr is captured before it is cleared a few lines below, so a busy-rejected call
            // can hand the running operation's message back in finally.
            string? priorLogStr = LogStr;
            try
            {
                errorLog = default!;
                LogStr = default!;

                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                }
                else if (!File.Exists(filePath))
                {
                    LogStr = Res.common_FileNotExists ?? "";
                }
                else
                {
                    IsBusy = true;

                    // Unlike RegisterAsync, there is no fallback to this dialog's Overlay; the
                    // parent's overlay is used directly.
                    overlay = (ParentViewModel as IOverlay)!;

                    await overlay.RunActionInProgressAsync
                    (async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        int sheetSeq = 0;

                        // The sheet index depends on the site's display text. 부천, 구리 and 시흥 read
                        // sheet 1, 인천 reads sheet 3, and every other site, including one with no
                        // display text, reads sheet 2.
                        if ((MainVM.CustomerSite.GetDisplayAttributeInfo()?? "") == "부천" ||
                           (MainVM.CustomerSite.GetDisplayAttributeInfo() ?? "") == "구리" ||
                            (MainVM.CustomerSite.GetDisplayAttributeInfo() ?? "") == "시흥")
                        {
                            sheetSeq = 1;
                        }
                        else if ((MainVM.CustomerSite.GetDisplayAttributeInfo() ?? "") == "인천")
                        {
                            sheetSeq = 3;
                        }
                        else
                        {
                            sheetSeq = 2;
                        }

                        // Passes 1 and the chosen sheet index. A null table means the workbook
                        // could not be read, and no request is sent.
                        DataTable? uploadTable = UtilExcel.ReadExcelToDataTable(filePath, 1, sheetSeq); // 1이면 검침업체시트, 2면 현장업체시트


                        if (uploadTable is null)
                        {
                            LogStr = Res.common_ExcelReadFailed;
                        }
                        else
                        {
                            List<SuyonggaUploadInfoDtoViewModel> uploadInfos = [];

                            var rows = uploadTable.Rows;
                            var rowCount = rows.Count;

                            int invalidRecordCount = 0;

                            // Each row is mapped with the current site's rules. Rows that map to
                            // null are skipped and counted rather than stopping the upload, so a
                            // sheet of 10 rows with 3 unmappable ones sends 7 records.
                            foreach (DataRow row in rows)
                            {
                                SuyonggaUploadInfoDtoViewModel info = new(null);

                                info = row.ToQuarelixBasicSuyonggaExcelUploadType(MainVM.CustomerSite);

                                if (info is not null)
                                {
                                    uploadInfos.Add(info);
                                }
                                else
                                {
                                    invalidRecordCount++;
                                }
                            }

                            // Empty when the sheet has no data rows or none of them mapped.
                            if (uploadInfos.IsNullOrEmpty())
                            {
                                LogStr = "유효한 레코드가 없습니다!";
                            }
                            else
                            {
                                // IsExcludeDisposedFaucet is passed through unchanged. The result
                                // carries separate success, fail and duplicate lists, which this
                                // handler and ExcelExportAsync read.
                                DataQueryResult<SuyonggaUploadResultInfoDtoViewModel> result = await MainVM.DataQuerySuyonggaRegisterByExcel(uploadInfos, IsExcludeDisposedFaucet, false);
                                RunResult queryResult = result.QueryResult;

                                if (queryResult.IsSuccess)
                                {
                                    // Keeps the result for ExcelExportAsync and sets the flags
                                    // that mark the upload as finished and highlight the
                                    // verification section.
                                    UploadResultInfo = result.ResultData;
                                    IsUploadFinished = true;
                                    IsVerifySectionHighlighted = true; // Upload 검증 Section을 강조 표시한다.

                                    var successSuyonggaList = UploadResultInfo.CheckSuccessSuyonggaInfoList;

                                    // Shows the successful rows as one page with paging turned
                                    // off. For 1,234 rows the toast reads (1,234전),
                                    // TotalItemsCount becomes 1234, and both TotalPagesCount and
                                    // CurrentPageIndex become 1. The toast is started without
                                    // being awaited.
                                    if (!successSuyonggaList.IsNullOrEmpty())
                                    {
                                        var totalCount = successSuyonggaList.Count();

                                        overlay?.ToastAsync($"업로드 성공 수용가 목록을 전시합니다({totalCount:N0}전)");

                                        SuyonggaTotalInfoListVM!.LoadData(successSuyonggaList, false);
                                        SuyonggaTotalInfoListVM!.IsPaginationActionEnabled = false;
                                        SuyonggaTotalInfoListVM!.TotalItemsCount = totalCount;
                                        SuyonggaTotalInfoListVM!.TotalPagesCount = 1;
                                        SuyonggaTotalInfoListVM!.CurrentPageIndex = 1;
                                    }
                                }
                                else
                                {
                                    // A failed request replaces the previous upload result with a
                                    // new instance, so the lists from an earlier upload are not
                                    // reused.
                                    IsUploadFinished = false;
                                    UploadResultInfo = new(null);

                                    errorLog = result.ErrorLog;

                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                    }
                                }

                                // Both branches change IsUploadFinished and UploadResultInfo, so
                                // both commands re-query their CanExecute state here.
                                _targetUploadResultCommand?.NotifyCanExecuteChanged();
                                _excelExportByTargetUploadResultCommand?.NotifyCanExecuteChanged();

                                // An error already placed in LogStr by this callback takes
                                // precedence. Otherwise the server error text is used, or null on
                                // success.
                                if (string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = errorLog!;
                                }
                                else
                                {
                                    LogStr += "\r\n---------------\r\n" + LogStr;
                                }
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    },
                    Res.common_OnQuery);
                }

                // Unlike RegisterAsync and ExcelExportAsync, IsBusy is not cleared before the
                // alert here; only finally clears it.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }

        /// <summary>
        /// Writes the failed and duplicate rows of the last upload result into a one-sheet workbook
        /// at filePath. It relies on UploadAsync having set UploadResultInfo. The path is checked
        /// only for blankness; writing is left to UtilExcel.CommonExcelExport, and a false result
        /// from it becomes the FileSaveFailed message.
        /// </summary>
        public async Task ExcelExportAsync(string filePath)
        {
            string? errorLog = default!;

            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                errorLog = default!;

                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                }
                else
                {
                    IsBusy = true;

                    await (ParentViewModel as IOverlay)?.RunActionInProgressAsync
                    (async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        List<SuyonggaUploadInfoDtoViewModel> excelExportSuyonggaList = [.. UploadResultInfo!.CheckFailSuyonggaUploadInfoList];
                        List<SuyonggaUploadInfoDtoViewModel> tempDe = [.. UploadResultInfo!.CheckDuplicateSuyonggaUploadInfoList];

                        // Failed rows come first, then duplicates. For example, 3 failed and 2
                        // duplicate records give 5 data rows in that order.
                        List<SuyonggaUploadInfoDtoViewModel> tempTotal = [];

                        if (!excelExportSuyonggaList.IsNullOrEmpty())
                        {
                            tempTotal.AddRange(excelExportSuyonggaList);
                        }

                        if (!tempDe.IsNullOrEmpty())
                        {
                            tempTotal.AddRange(tempDe);
                        }

                        var nowDate = DateTime.Now;
                        // Fourteen digits from year to second, in local time. They go into the
                        // sheet title, while the sheet name stays fixed.
                        string nowDateStr = nowDate.ToString("yyyyMMddHHmmss");


                        string sheetTitle = "수용가 등록 결과 이상목록 @ " + nowDateStr;
                        string sheetName = "NEW SHEET";

                        List<List<string>> fileData = [];

                        List<string> sheetRowHeader = [];

                        // Every branch writes one row per record, but the header and leading
                        // columns vary by site. The 부천, 시연 and 구리 groups write the management
                        // number and fail reason. 시흥 writes the same two columns under a different
                        // first header. 충주 and the fallback put SiGunGuCode first, and 인천 writes
                        // five columns.
                        if (MainVM.CustomerSite == ServerCode.부천 || MainVM.CustomerSite == ServerCode.부천_외부 ||
                            MainVM.CustomerSite == ServerCode.부천_운영)
                        {
                            sheetRowHeader = [
                                "수용가 관리번호",
                                "검증 결과"
                            ];

                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }
                        else if (MainVM.CustomerSite == ServerCode.시연)
                        {
                            sheetRowHeader = [
                               "수용가 관리번호",
                               "검증 결과"
                            ];

                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }
                        else if (MainVM.CustomerSite == ServerCode.구리 || MainVM.CustomerSite == ServerCode.구리_외부 || MainVM.CustomerSite == ServerCode.구리_DMZ)
                        {
                            sheetRowHeader = [
                                "수용가 관리번호",
                                "검증 결과"
                            ];

                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }
                        else if (MainVM.CustomerSite == ServerCode.시흥 || MainVM.CustomerSite == ServerCode.시흥_외부)
                        {
                            sheetRowHeader = [
                                "수용가번호",
                                "검증 결과"
                            ];

                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }
                        else if (MainVM.CustomerSite == ServerCode.충주 || MainVM.CustomerSite == ServerCode.충주_외부)
                        {
                            sheetRowHeader = [
                                "시군",
                                "수용가 관리번호",
                                "검증 결과"
                            ];

                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SiGunGuCode,
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }
                        else if (MainVM.CustomerSite == ServerCode.인천 || MainVM.CustomerSite == ServerCode.인천_외부)
                        {
                            sheetRowHeader = [
                                "고객번호",
                                "수용가 관리번호",
                                "물건번호",
                                "수전번호",
                                "검증 결과"
                            ];

                            // Row values follow the order SiGunGuCode, management number,
                            // ThingNumber, FaucetNumber, fail reason, and line up with the header
                            // by position.
                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SiGunGuCode,
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.ThingNumber,
                                        excelExportSuyongga.FaucetNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }
                        else
                        {
                            sheetRowHeader = [
                                "시군구 코드",
                                "수용가 관리번호",
                                "검증 결과"
                            ];

                            foreach (SuyonggaUploadInfoDtoViewModel excelExportSuyongga in tempTotal)
                            {
                                List<string> excelExportRow =
                                    [
                                        excelExportSuyongga.SiGunGuCode,
                                        excelExportSuyongga.SuyonggaManagementNumber,
                                        excelExportSuyongga.UploadFailReason,
                                    ];

                                fileData.Add(excelExportRow);
                            }
                        }

                        // The sheet is built with an empty dictionary as its third argument, and
                        // the list handed to CommonExcelExport holds only this sheet.
                        ExcelSheetInfo excelSheetInfo = new(sheetTitle, sheetName, new Dictionary<string, string>(), sheetRowHeader, fileData);

                        List<ExcelSheetInfo> sheetInfoList =
                            [
                                excelSheetInfo
                            ];

                        bool excelExportResult = UtilExcel.CommonExcelExport(filePath, sheetInfoList);

                        if (!excelExportResult)
                        {
                            errorLog = Res.common_FileSaveFailed;
                        }

                        // errorLog stays null when the save succeeds, so no alert follows.
                        LogStr = errorLog!;

                        progress?.Report(Res.common_End ?? "");
                    },
                    Res.common_FileSave);
                }

                // Clears IsBusy before the alert unless the call was rejected as busy, in which
                // case the running operation keeps the flag.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }

        #endregion
    }
}
