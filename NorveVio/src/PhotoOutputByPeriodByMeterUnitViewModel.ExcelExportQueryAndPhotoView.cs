/*
 * Exports the period photo list to Excel, either the rows already loaded in the grid or every row
 * fetched from the server in pages of 500. It also holds the query command, the project and
 * company selection guards and the single-item photo viewer command of the same view model. Both
 * export branches fill the shared dics field with one string dictionary per row, built from the
 * columns checked in ColumnSelectorVM plus the menu's fixed columns, and then turn it into a
 * DataTable to save. The photo viewer loads the attachments for one selected row, builds a save
 * subfolder name from the grid's checked columns and opens a dialog menu with a copy of the file
 * list.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
    {
        #region 엑셀출력

        // 엑셀 출력
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                { return; }

                // The check uses the rows already loaded in the grid, so an empty grid blocks both
                // the "current" and the "all" export before the type question is shown.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, caller : nameof(OnExcelExport));

                // dics is a field shared by both branches, so it is replaced here to keep rows
                // from an earlier export out of this file.
                dics = new List<Dictionary<string, string>>();

                // The three buttons map to the dialog's return values by position: "현재" returns
                // OK, "전체" returns Apply and "취소" falls through, so the "all" export is handled
                // in the Apply branch below.
                var result = DialogManager.ConfirmAlt(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });

                // OK means "현재": only the rows already loaded in the grid are exported.
                if (result.Value == DialogReturnType.OK)
                {
                    // An empty path means the save dialog was cancelled, and the method ends
                    // without starting the progress action.
                    string filepath = UtilExcel.OpenExcelSaveDialog("기간별사진저장_현재");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await this.RunActionInProgressAsync(async progress =>
                    {

                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, caller : nameof(OnExcelExport));

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // Rows are turned into dictionaries inside Task.Run, and the DataTable
                        // below is only built after this task has finished and dics is complete.
                        await Task.Run(() => // Task#1. 화면 데이터 가공
                        {
                            // 현재 화면에 출력된 데이터들을 엑셀파일로 가공              
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> m = new Dictionary<string, string>();

                                if (ColumnSelectorVM != null)
                                {
                                    // Each checked column adds the first pair that
                                    // CheckColumnByDic returns for this row, so the chosen columns
                                    // come first in the row dictionary.
                                    m.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                        i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }

                                // The fixed columns for this menu are added after the chosen
                                // columns, whatever the column selector holds.
                                ExcelConvertManager.FixColumnAdd(MenuType.사진저장_기간별_계량기, m, row);

                                dics.Add(m);
                            }
                        });

                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        Dictionary<string, string> searchDicList = new Dictionary<string, string>();
                        // The search period is written as both dates in yyyy-MM-dd form joined by
                        // a hyphen and becomes the header entry "조회기간" of the sheet.
                        searchDicList.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        //가공된 엑셀파일로 엑셀파일 저장
                        UtilExcel.PagingExcelExport(filepath, "기간별사진저장", searchDicList, dt);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    });
                }
                else if (result.Value == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("기간별사진저장_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await this.Overlay.RunActionInProgressAsync(async progress =>
                    {

                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, caller : nameof(OnExcelExport));

                        progress?.Report(Res.common_Begin ?? "");

                        PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel> queryParameter;

                        // The page count uses the same size of 500 as the page query below: for
                        // example, 1,234 items give 1234 / 500.0 = 2.468, rounded up to 3 pages. A
                        // count of 0 gives an empty range, so no page is queried and only the save
                        // step runs.
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                        var pageRange = Enumerable.Range(1, totalpage);

                        foreach (int i in pageRange)
                        {

                            // 1page씩 pagination 페이징 조회
                            queryParameter = new PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, i, 500, QueryParameterVM) { AsAsync = true };

                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");

                            // Pages are awaited one after another, so the rows in dics keep the
                            // server's page order.
                            var fillterResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByMeterUnit(queryParameter, false);

                            // A failed page stops the export with a warning, so no partial file
                            // is saved.
                            if (fillterResult.QueryResult.IsSuccess)
                            {

                                var result = fillterResult.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR, caller : nameof(OnExcelExport));

                                //조회된 결과를 하여 엑셀 출력용 데이터 변환
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        // This conversion runs the same steps as the "current"
                                        // branch, checked columns first and then the fixed
                                        // columns, so both files share one column layout.
                                        foreach (var row in result)
                                        {
                                            Dictionary<string, string> m = new Dictionary<string, string>();

                                            if (ColumnSelectorVM != null)
                                            {
                                                m.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                                    i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.사진저장_기간별_계량기, m, row);

                                            dics.Add(m);
                                        }
                                    });
                                }

                            }
                            else
                            {
                                this.ToastAsync($"엑셀 출력자료 조회에 실패했습니다. {i}/{totalpage}", NotiLevel.IMPORTANT);
                                // The return ends only the progress lambda, so AllRowExcelExport
                                // below never runs and the rows gathered so far are dropped when
                                // the next export replaces dics.
                                return;
                            }
                            // A 100 ms pause follows each page before the next server query
                            // starts.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The whole of dics is turned into one DataTable asynchronously and
                        // written in a single call, unlike the paged writer used for the "current"
                        // export.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "기간별사진저장");

                    });
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged and no message is shown, and catching here keeps
                // exceptions in this async void handler from escaping to the dispatcher.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, caller : nameof(OnExcelExport));
            }
        }
        #endregion


        #region EVENT 조회

        // 조회
        private bool CanQuery(object obj = null)
        {
            // The query command is always enabled, and the checks happen inside OnQuery.
            return true;
        }
        private async void OnQuery(object obj = null)
        {
            try
            {
                if (!CanQuery(obj))
                { return; }

                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, caller : nameof(OnQuery));

                // For a company-role user the query is skipped without a message unless both a
                // project and a project-company mapping are selected, where 0 means nothing is
                // selected.
                if (UserInfo.AsCompanyRole)
                {
                    if (QueryParameterVM.SelectedProjectId == 0 || QueryParameterVM.SelectedProjectCompanyMapId == 0)
                    { return; }
                }
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, caller : nameof(OnQuery));
            }
        }

        // 프로젝트 변경
        private bool CanProjectSelectionChanged(object obj = null)
        {
            // Project selection changes are always allowed.
            return true;
        }
        // OnProjectSelectionChanged(): the copy built is in PhotoOutputByPeriodByMeterUnitViewModel.LoadAndSelectionChange.cs

        // 사업자 변경
        private bool CanCompanySelectionChanged(object obj = null)
        {
            // Company selection changes are always allowed.
            return true;
        }
        // OnCompanySelectionChanged(): the copy built is in PhotoOutputByPeriodByMeterUnitViewModel.LoadAndSelectionChange.cs
        // 기간별사진저장 : 사진보기
        private bool CanPhotoView(object obj = null)
        {
            // The command is enabled only when the parameter is a non-empty sequence of
            // SuyonggaTotalInfoDtoViewModel, such as the grid's selected rows.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems && !selectedItems.IsNullOrEmpty())
                return true;
            else return false;
        }
        private async void OnPhotoView(object obj = null)
        {
            try
            {
                if (!this.CanPhotoView(obj))
                { return; }

                LogUtil.AddLog($"사진보기: obj={obj}", LogType.INFO, caller : nameof(OnPhotoView));

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
                {
                    if (selectedItems.IsNullOrEmpty())
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                        return;
                    }
                    // The viewer works on exactly one row, so a selection of two or more is turned
                    // away with a toast.
                    if (selectedItems.Count() > 1)
                    {
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
                        return;
                    }

                    var targetItem = selectedItems.FirstOrDefault();
                    // The maintenance key of the single selected row is the only key passed to the
                    // attachment query.
                    var targetMaintenanceKeyList = selectedItems.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);

                    if (targetMaintenanceKeyList.IsNullOrEmpty())
                    {
                        this.Overlay.ToastAsync("유효한 유지관리 키가 없습니다!", NotiLevel.IMPORTANT);
                        return;
                    }

                    var fileQueryResult = await this.QueryAttatchedFile(targetMaintenanceKeyList, ImgOutKind.사진저장);
                    if (fileQueryResult.IsSuccess)
                    {
                        // On success the files held in AttatchedFileList are added to
                        // AttatchedFilesVM's list, which is then copied into the viewer below.
                        AttatchedFilesVM.FileRawDataList.AddRange(AttatchedFileList);

                        // 폴더명에 조건에 맞는 필터링 정보 자동 추가
                        // 남구, 고양이, 22-01-01-0003 단일 = 남구_고양이_22-01-01-0003
                        bool mst = false;
                        // The three flags follow the columns checked in MainVM's grid, so the
                        // subfolder name only carries the parts the user chose to show.
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
                        {
                            mst = true;
                        }

                        bool oldcustomnumber = false;
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
                        {
                            oldcustomnumber = true;
                        }

                        bool suyonggaNumber = false;
                        // Either the 관리번호 column or the 수용가번호 column turns on the 수용가번호 part.
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호) || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호))
                        {
                            suyonggaNumber = true;
                        }

                        // The name stays null when no flag is set or every chosen value is blank.
                        // The parts are joined with "_" in a fixed order: city, customer number,
                        // 수용가번호.
                        string? subfoldername = null;

                        if (mst)
                        {
                            if (!string.IsNullOrWhiteSpace(targetItem.CityCdInfo?.MstDisplayName))
                            {
                                subfoldername = targetItem.CityCdInfo?.MstDisplayName ?? "";
                            }
                        }

                        // A blank earlier part is skipped without a separator: with the city
                        // checked but blank, customer number "C7" and 수용가번호 "S9", the name becomes
                        // "C7_S9".
                        if (oldcustomnumber)
                        {
                            if (!string.IsNullOrWhiteSpace(targetItem.SuyonggaInfo?.CustomerNumber))
                            {
                                if (string.IsNullOrWhiteSpace(subfoldername))
                                {
                                    subfoldername = targetItem.SuyonggaInfo?.CustomerNumber ?? "";
                                }
                                else
                                {
                                    subfoldername += "_" + (targetItem.SuyonggaInfo?.CustomerNumber);
                                }
                            }
                        }

                        if (suyonggaNumber)
                        {
                            if (!string.IsNullOrWhiteSpace(targetItem.SuyonggaInfo?.SuyonggaNumber))
                            {
                                if (string.IsNullOrWhiteSpace(subfoldername))
                                {
                                    subfoldername = targetItem.SuyonggaInfo?.SuyonggaNumber ?? "";
                                }
                                else
                                {
                                    subfoldername += "_" + (targetItem.SuyonggaInfo?.SuyonggaNumber);
                                }
                            }
                        }

                        AttatchedFilesVM.FileSaveSubFolderName = subfoldername;


                        // The first attachment becomes the file that is selected first in the
                        // viewer, and it is null when the query returned no files.
                        var targetAttachedFile = AttatchedFilesVM.FileRawDataList.FirstOrDefault();

                        // Image shrinking stays on when MainVM is null.
                        bool isFileSizeShrinkDisabled = this.MainVM?.IsFileSizeShrinkDisabled ?? false;

                        var filevm = new FileItemsViewerOnPhotoOutputByPeriodByMeterUnitViewModel(false, false, false, true, 5, null, null, true, isFileSizeShrinkDisabled: isFileSizeShrinkDisabled, parent: this)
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
                            CancelContents = Res.common_Exit
                        };

                        // The new viewer's list is cleared before the copy, so it holds only the
                        // attachments of this row.
                        filevm.FileRawDataList.Clear();

                        // 트리뷰 정보 저장
                        if (AttatchedFilesVM != null && !AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            foreach (var item in AttatchedFilesVM.FileRawDataList)
                            {
                                filevm.FileRawDataList.Add(item);
                            }

                            filevm.FileSaveSubFolderName = AttatchedFilesVM.FileSaveSubFolderName;
                            filevm.MaxFileItemsCapacity = AttatchedFilesVM.MaxFileItemsCapacity;
                        }

                        // The load parameter carries the full raw row list along with the chosen
                        // row and file, so the viewer gets every loaded row and knows which one
                        // was picked.
                        OverallBySuyonggaQueryParameterDtoViewModel vvm = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                            SelectedSuyonggaInfo = targetItem,
                            SelectedFileItem = targetAttachedFile
                        };

                        // The viewer opens as a modal dialog menu, and the await holds this
                        // handler until it closes.
                        await this.Overlay.RequestMenu(
                            targetMenu: MenuType.사진저장_기간별_계량기_사진보기,
                            targetViewModel: filevm,
                            asDialog: true,
                            fromMenu: MenuType.NONE,
                            loadParam: vvm,
                            caller: nameof(OnPhotoView));
                    }
                    else
                    {
                        // A failed attachment query shows the server's reason in an alert, and no
                        // viewer is opened.
                        DialogManager.Alert(this.Overlay, fileQueryResult.Reason);
                    }
                }
                else
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, caller : nameof(OnPhotoView));
            }
        }
        // 기간별사진저장 : 사진저장
        private bool CanPhoto2Save(object obj = null)
        {
            // The photo save command is always enabled.
            return true;
        }
        #endregion
    }
}
