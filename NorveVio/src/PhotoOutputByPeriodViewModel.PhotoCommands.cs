/*
 * Implements the photo commands of the period-based photo output screen: viewing the photos of one
 * selected row, saving the photos of the selected rows, saving the photos of every row from a
 * fresh full query, and opening the per-row history popup. Each handler checks its Can-guard and
 * then reads maintenance keys from the rows. It queries the attached files into the shared
 * AttatchedFileList and either passes them to a viewer menu or to SaveFileItems. OnPhotoSaveAll
 * clears AttatchedFileList before fetching in chunks of ten keys; OnPhotoView and OnPhotoSave do
 * not clear it themselves. Every handler is async void and logs exceptions instead of rethrowing
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Numerics;
using System.Threading;
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using Google.Protobuf.WellKnownTypes;
using static LanvoRix.Util;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodViewModel : DialogViewModel
    {
        #region 메뉴 명령어 처리 =========================================================        


        #region 사진보기
        /// <summary>
        /// Opens the image viewer for exactly one selected row. The query result fills the shared
        /// file lists, and the viewer model and parameter model are built from that single row.
        /// </summary>
        private async void OnPhotoView(object obj)
        {
            try
            {
                // When the guard rejects the parameter, the method returns before any logging or
                // toast.
                if (!CanPhotoView(obj)) return;
                LogUtil.AddLog($"사진보기: obj={obj}");

                // Only a sequence of SuyonggaTotalInfoDtoViewModel is handled; any other parameter
                // falls through to the no-selection toast in the else branch.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // More than one row is rejected because the sub folder name, the preview and
                    // the selected row passed to the viewer all come from a single item.
                    if (items.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var targetItem = items.FirstOrDefault();
                    // The sequence has one entry per item, including null or blank keys, so this
                    // emptiness check only catches the case of no items at all.
                    var maintenanceKeyList = items.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);
                    if (maintenanceKeyList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync("유효한 유지관리 키가 없습니다!");
                        return;
                    }

                    var qr = await QueryAttatchedFile(maintenanceKeyList);
                    if (qr.IsSuccess)
                    {
                        // On success the fetched files are appended to FileRawDataList rather than
                        // replacing it, so entries already there stay ahead of them.
                        AttatchedFilesVM.FileRawDataList.AddRange(AttatchedFileList);

                        bool isPoleId = false;
                        bool isCustIdList = false;
                        bool isSuyIdList = false;

                        // The three flags come from the grid columns checked in MainVM and decide
                        // which parts of the row make up the download sub folder name.
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
                        {
                            isPoleId = true;
                        }

                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
                        {
                            isCustIdList = true;
                        }

                        // Either the 수용가번호 column or the 관리번호 column enables the same number part.
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))
                        {
                            isSuyIdList = true;
                        }

                        // Parts are joined with underscores in the fixed order city, customer
                        // number, then suyongga number, and blank parts are skipped. For example,
                        // city A with customer number 123 gives "A_123". With no checked columns
                        // or only blank values, the name stays null.
                        string subFolderName = null;
                        if (isPoleId)
                        {
                            if (!string.IsNullOrWhiteSpace(targetItem.CityCdInfo?.MstDisplayName))
                            {
                                subFolderName = $"{targetItem.CityCdInfo.MstDisplayName}";
                            }
                        }
                        if (isCustIdList)
                        {
                            if (!string.IsNullOrWhiteSpace(targetItem.SuyonggaInfo?.CustomerNumber))
                            {
                                if (string.IsNullOrWhiteSpace(subFolderName))
                                {
                                    subFolderName = $"{targetItem.SuyonggaInfo!.CustomerNumber}";
                                }
                                else
                                {
                                    subFolderName = $"{subFolderName}_{targetItem.SuyonggaInfo!.CustomerNumber}";
                                }
                            }
                        }
                        if (isSuyIdList)
                        {
                            if (!string.IsNullOrWhiteSpace(targetItem.SuyonggaInfo?.SuyonggaNumber))
                            {
                                if (string.IsNullOrWhiteSpace(subFolderName))
                                {
                                    subFolderName = $"{targetItem.SuyonggaInfo!.SuyonggaNumber}";
                                }
                                else
                                {
                                    subFolderName = $"{subFolderName}_{targetItem.SuyonggaInfo!.SuyonggaNumber}";
                                }
                            }
                        }
                        // The name is stored on AttatchedFilesVM first and copied to the viewer
                        // model below.
                        AttatchedFilesVM.FileSaveSubFolderName = subFolderName;

                        // The preview is the first entry of the combined list, or null when it is
                        // empty.
                        var previewItem = AttatchedFilesVM.FileRawDataList.FirstOrDefault();

                        // A missing MainVM counts as shrinking enabled.
                        bool isSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                        // The initializer configures the viewer for browsing and downloading only:
                        // deleting is off, while checking, check-all and download are on, with the
                        // OK button labelled as download.
                        var model = new FileItemsViewerOnPhotoOutputByPeriodViewModel
                            (
                                false,
                                false,
                                false,
                                true,
                                5,
                                null,
                                null,
                                true,
                                null,
                                false,
                                isSizeShrinkDisabled,
                                this)
                        {
                            TitleText = "이미지보기",
                            Title = "",
                            MainItemTitle = "사진설명",
                            IsConstraintGuideEnabled = false,
                            IsFileDeleteEnabled = false,
                            IsFileDownloadEnabled = true,
                            IsFileCheckAllEnabled = true,
                            IsFileCheckEnabled = true,
                            OkContents = Res.common_Download,
                            CancelContents = Res.common_Exit,
                        };

                        // The model's list is cleared and then refilled from AttatchedFilesVM, so
                        // the viewer shows exactly the files gathered here.
                        model.FileRawDataList.Clear();

                        // When there are no files, the model keeps its own default sub folder name
                        // and capacity instead of copying them.
                        if (AttatchedFilesVM is not null && !AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            foreach (var item in AttatchedFilesVM.FileRawDataList)
                            {
                                model.FileRawDataList.Add(item);
                            }

                            model.FileSaveSubFolderName = AttatchedFilesVM.FileSaveSubFolderName;
                            model.MaxFileItemsCapacity = AttatchedFilesVM.MaxFileItemsCapacity;
                        }

                        // The parameter model carries all rows of the list, the chosen row and the
                        // preview file to the menu.
                        var paramVM = new OverallBySuyonggaQueryParameterDtoViewModel(null!)
                        {
                            SuyonggaTotalInfoList = this.SuyonggaTotalInfoListVM.RawItems,
                            SelectedSuyonggaInfo = targetItem,
                            SelectedFileItem = previewItem
                        };

                        // The viewer menu is opened with the model built above, and the call is
                        // awaited.
                        await Overlay.RequestMenu(MenuType.준공사진저장_기간별_사진보기, model, false, null, MenuType.NONE, paramVM);
                    }
                    else
                    {
                        // A failed query shows its reason in an alert and opens no viewer.
                        DialogManager.Alert(Overlay, qr.Reason);
                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with type, message and stack trace; the user gets no
                // message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Allows saving for any non-empty sequence of rows.
        /// </summary>
        private bool CanPhotoSave(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Saves the photos of all selected rows after a confirmation that shows the row count and
        /// the target folder.
        /// </summary>
        private async void OnPhotoSave(object obj)
        {
            try
            {
                if (!CanPhotoSave(obj)) return;
                LogUtil.AddLog($"사진저장: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    // The count and the folder are only used in the prompt text; for example,
                    // three rows produce "(3항목)".
                    int itemCount = suyonggaList.Count();
                    var savePath = AttatchedFilesVM.FileSaveFolderPath;
                    var saveAskTitle = $"{FensaTia.Localization.Res.common_SaveAsk} ({itemCount}항목)\r\n- 저장경로 ({savePath})";
                    var qr = DialogManager.Confirm(Overlay, saveAskTitle);
                    // Only YES or OK continues; any other answer ends the command without a
                    // message.
                    if (qr == DialogReturnType.YES || qr == DialogReturnType.OK)
                    {
                        var maintenanceKeyList = suyonggaList.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);
                        if (maintenanceKeyList.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync("유효한 유지관리 키가 없습니다!");
                            return;
                        }

                        var result = await QueryAttatchedFile(maintenanceKeyList);
                        if (result.IsSuccess)
                        {
                            // Files are appended to FileRawDataList before the emptiness check, so
                            // they stay there even when the method then stops.
                            AttatchedFilesVM.FileRawDataList.AddRange(AttatchedFileList);
                            if (AttatchedFileList.IsNullOrEmpty())
                            {
                                DialogManager.Alert(Overlay, "조회결과 사진이 없습니다!");
                                return;
                            }

                            // The fetched files are passed together with the selected rows.
                            await SaveFileItems(AttatchedFileList, suyonggaList);
                        }
                        else
                        {
                            DialogManager.Alert(Overlay, result.Reason);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// The guard accepts any parameter; the real precondition is the non-empty grid check
        /// below.
        /// </summary>
        private bool CanPhotoSaveAll(object obj) => true;

        /// <summary>
        /// Saves the photos of every row matching the current query. It needs rows already shown in
        /// the grid, re-runs the full query, warns about invalid rows, fetches files in chunks
        /// after confirmation and saves them.
        /// </summary>
        private async void OnPhotoSaveAll(object obj)
        {
            try
            {
                if (!CanPhotoSaveAll(obj)) return;
                LogUtil.AddLog($"전체사진저장: obj={obj}");
                if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    const string suyonggaAllErrorMessage = "전체수용가 조회 실패!";
                    // A null result is treated as a failed query and an empty result as no data;
                    // these are reported differently.
                    var qrSuyongga = await QueryAllListAsync(QueryParameterVM);
                    if (qrSuyongga is null)
                    {
                        DialogManager.Alert(Overlay, suyonggaAllErrorMessage);
                        return;
                    }
                    else if (!qrSuyongga.Any())
                    {
                        DialogManager.DisplayMessage(Overlay, "전체수용가 조회 결과 없음!");
                        return;
                    }

                    var suyonggaItems = qrSuyongga;                    
                    if (suyonggaItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    // 오류 수용가 존재 안내메시지
                    var invalidSuyongga = suyonggaItems.Where(i => i.SuyonggaInfo == null || string.IsNullOrWhiteSpace(i.SuyonggaInfo.SuyPkMain));
                    // The warning count is formatted with N0, so 1234 invalid rows show as
                    // "1,234".
                    if (!invalidSuyongga.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"수용가정보 오류 항목 존재{invalidSuyongga.Count():N0}!", NotiLevel.IMPORTANT);
                    }

                    // 오류 유지관리이력키 존재 안내메시지
                    var invalidmmntKey = suyonggaItems.Where(i => i.HistoryBySuyonggaMaintenance == null || string.IsNullOrWhiteSpace(i.HistoryBySuyonggaMaintenance.MaintenanceKey));
                    if (!invalidmmntKey.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"유지관리이력 오류 항목 존재{invalidmmntKey.Count():N0}!", NotiLevel.IMPORTANT);
                    }

                    // Rows are kept when both objects exist, even if SuyPkMain or MaintenanceKey
                    // is blank, so rows warned about above can still be included.
                    var targetItems = suyonggaItems.Where(i => i.SuyonggaInfo != null && i.HistoryBySuyonggaMaintenance != null);
                    if (targetItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync("유효한 수용가정보가 없습니다!", NotiLevel.NORMAL);
                        return;
                    }

                    // ToList materializes the filter once, so the Count and Select below do not
                    // re-run it; the list is never null, so the fallback is never taken.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel>? checkedItems = targetItems.ToList();
                    var suyonggaList = checkedItems ?? Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    int itemCount = suyonggaList.Count();
                    var savePath = AttatchedFilesVM.FileSaveFolderPath;
                    var saveAskTitle = $"{FensaTia.Localization.Res.common_SaveAsk} ({itemCount}항목)\r\n- 저장경로 ({savePath})";
                    var qr = DialogManager.Confirm(Overlay, saveAskTitle);
                    if (qr == DialogReturnType.YES || qr == DialogReturnType.OK)
                    {
                        var maintenanceKeyList = suyonggaList.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);
                        if (maintenanceKeyList.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync("유효한 유지관리 키가 없습니다!");
                            return;
                        }

                        // The shared list is cleared because each chunk query appends to it;
                        // without this, files from an earlier command would be saved again.
                        AttatchedFileList.Clear();
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            // Logs which thread runs the progress action and whether it is a
                            // background thread.
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                            progress?.Report($"사진정보 조회{Res.common_Begin}");

                            // 파라미터 10개씩 분할
                            var splitlist = maintenanceKeyList.Chunk(10).Select(c => c.ToList()).ToList();

                            // With 25 keys, the chunks hold 10, 10 and 5 keys, so there are three
                            // queries reported as (1/3) to (3/3). IndexOf finds each chunk because
                            // every chunk is a separate list.
                            foreach (var keyList in splitlist)
                            {
                                progress?.Report($"사진정보 조회{Res.common_Begin} ({splitlist.IndexOf(keyList) + 1}/{splitlist.Count})");
                                // The result of each chunk is ignored: a failed chunk is only
                                // logged inside TaskQueryAttatchedFile, and the loop continues. A
                                // 50 ms delay separates the queries.
                                await TaskQueryAttatchedFile(keyList);
                                await Task.Delay(50);
                            }

                            progress?.Report($"사진정보 조회{Res.common_End} 저장시작");
                        }, $"{Res.common_OnQuery}", true);

                        // If no chunk returned files, the user gets an alert and nothing is saved.
                        if (AttatchedFileList.IsNullOrEmpty())
                        {
                            DialogManager.Alert(Overlay, "조회결과 사진이 없습니다!");
                            return;
                        }

                        await SaveFileItems(AttatchedFileList, suyonggaList);
                    }
                }
                else
                {
                    // Runs when the grid has no rows yet, asking the user to run a query first.
                    Overlay.ToastAsync("조회결과가 없습니다.먼저 조회를 수행하세요!");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // The all-search flag is reset on every exit path, including early returns and
                // caught exceptions.
                QueryParameterVM.IsAllSearch = false;
            }
        }

        /// <summary>
        /// 유지관리이력 전체첨부파일 조회
        /// </summary>
        /// <param name="maintenanceKeyList"></param>
        /// <returns></returns>
        public async Task<RunResult> TaskQueryAttatchedFile(IEnumerable<string> maintenanceKeyList)
        {
            // Fetches the attached files for one batch of maintenance keys and appends them to
            // AttatchedFileList. It returns the query result, a failure when no file came back, or
            // null on an exception.
            RunResult qr = null!;

            try
            {
                string errorLog = null!;

                // An empty key list fails at once without querying.
                if (maintenanceKeyList.IsNullOrEmpty())
                {
                    errorLog = $"maintenanceKeyList is NULL";
                    return new RunResult(false, errorLog);
                }

                int fileCount = 0;
                var result = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFiles(maintenanceKeyList);
                qr = result.QueryResult;
                if (qr.IsSuccess)
                {
                    IEnumerable<FileInfoViewModel> fileList = result.ResultData.DataList;
                    fileCount = fileList.Count();
                    var totCount = result.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={totCount} / fileCount={fileCount}", LogType.INFO);
                    // A successful query with zero files is turned into a failure result, and its
                    // message is logged below.
                    if (fileCount <= 0)
                    {
                        errorLog = "조회결과 파일이 없습니다!";
                        qr = new RunResult(false, errorLog);
                    }
                    else if (!fileList.IsNullOrEmpty())
                    {
                        // Files are appended rather than assigned, so files from consecutive
                        // chunks accumulate in AttatchedFileList.
                        AttatchedFileList.AddRange(fileList);
                    }
                }
                else
                {
                    // If ErrorLog is blank, the message is built from the result code, the display
                    // error code and the reason. Otherwise the existing text is followed by a
                    // separator line, the same text again and those details.
                    errorLog = result.ErrorLog!;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                    }
                }

                // Every error message built above is logged once here, for both the no-file case
                // and the failed-query case.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                }
                return qr;
            }
            catch (Exception)
            {
                // Any exception yields null instead of a RunResult, and the exception is not
                // logged.
                return null!;
            }
        }
        #endregion

        #region 수용가별이력
        /// <summary>
        /// Allows the history popup for any non-empty sequence of rows.
        /// </summary>
        private bool CanOverallBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Opens the combined history popup for exactly one selected row, carrying the screen's
        /// current date range.
        /// </summary>
        private async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!CanOverallBySuyongga(obj)) return;
                LogUtil.AddLog($"수용가별이력: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    if (items.Count() > 1)
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var targetItem = items.FirstOrDefault();

                    //수용가별이력조회 팝업
                    var model = new OverallBySuyonggaQueryParameterDtoViewModel(null!);
                    // After the single-item check, this list holds only the selected row.
                    model.SuyonggaTotalInfoList = items;
                    model.SelectedSuyonggaInfo = targetItem;

                    var qfilter = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    // Only the start and end dates are copied from the screen's current filter;
                    // the other filter settings come from the constructor arguments.
                    model.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                    {
                        StartDate = qfilter.StartDate,
                        EndDate = qfilter.EndDate,
                    };

                    // The parameter model is passed as the last argument, and no content model is
                    // given.
                    await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, model);
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        /// <summary>
        /// Uses the same rule as the other guards: a non-empty sequence of rows.
        /// </summary>
        private bool CanMaintenanceManagementDetailView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                return true;
            else
                return false;
        }
        #endregion
    }
}
