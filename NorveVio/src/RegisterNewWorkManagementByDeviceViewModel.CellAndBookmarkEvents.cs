/*
 * Event handlers and the apply step for the customer grid of the device-level meter work
 * registration dialog. Cell selection changes update SelectedSuyongga, and a double click opens
 * the per-customer overview menu with the grid's items. Each bookmark toggle rescans all raw rows
 * to recompute IsDirty, the pending add and remove lists and a summary message, then refreshes the
 * apply command's CanExecute. OnApplyInterestSuyongga sends the pending removals to MainVM as a
 * DELETE, alerts on failures and asks the affected menus to reload.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using FenteTro;
using EldaVio;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows;
using AlraVio;

namespace NorveVio
{
/// <summary>
/// 090.계량기 자산 관리 - 계량기작업등록관리
/// ────────────────────────────────
/// 설  명  : [디바이스단위] 계량기 유닛작업등록관리 화면 - 수용가(일반)
/// 특이사항: 
/// ────────────────────────────────
/// 작성일  : 2026.01.01
/// </summary>
public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
{
    #region ▼ 이벤트  ──────────────────────────────────────────────────────────────────

    // Release시 발생하는 이벤트
    private void SelectedCellCollectionChanged(object sender, 
        ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel,
    SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Defaults apply when the grid has no valid current cell; only selRowItem is used beyond
        // the log line.
        int displayIndex = -1;
        bool isFrozen = false;
        string displanName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selRowItem = null;

        DataGridCellInfo selCellInfo = SuyonggaTotalInfoListVM.CurrentCell;
        if (selCellInfo.IsValid == true)
        {
            var selCol = selCellInfo.Column;
            selRowItem = selCellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            isFrozen = selCol.IsFrozen;
            displayIndex = selCol.DisplayIndex;
            // A column without a header is logged as "TemplateCol".
            displanName = selCol.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
        }

        // 새로운 항목이 선택된 경우 수용가 정보 업데이트
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            // Runs only in Cell selection unit, so other units leave SelectedSuyongga untouched.
            // An invalid current cell leaves selRowItem null, which clears SelectedSuyongga.
            SelectedSuyongga = selRowItem?.Payload;
        }
    }

    // 계량기 셀 더블클릭시 발생하는 이벤트
    private async void CellDoubleClick(object sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel,
        SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        SuyonggaTotalInfoDtoViewModel rowItem = e.RowItem;
        DataGridCellInfo cell = e.Cells.FirstOrDefault();
        bool isInvalid = cell.IsValid;
        DataGridColumn gridCol = cell.Column;

        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> sender2 = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
        bool isFrozen = gridCol.IsFrozen;
        int displayIndex = gridCol.DisplayIndex;
        object displanName = gridCol.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

        // The column details above are only logged; without a row item nothing is opened.
        if (rowItem == null) return;

        // Taken from the collection view rather than RawItems, so the list follows the view's
        // current items; OfType drops any entry of another type.
        List<SuyonggaTotalInfoDtoViewModel> selItemList = SuyonggaTotalInfoListVM.ItemCollectionView.OfType<SuyonggaTotalInfoDtoViewModel>().ToList();
        // The target menu receives both the whole list and the clicked row, so it can start on
        // that row; the caller tag names this handler.
        Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: new OverallBySuyonggaQueryParameterDtoViewModel()
        {
            SuyonggaTotalInfoList = selItemList,
            SelectedSuyonggaInfo = rowItem
        }, caller: "CellDoubleClick");

        if (rowItem != null)
        {
            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}");
        }
    }

    // 북마크 여부 값 변경 시 발생하는 이벤트
    private void BookMarkStatusChanged(object sender, LanvoRix.BookMarkStatusChangedEventArgs e)
    {
        // The grid's current selection is read only for the log line below; it may be null
        // when the toggled row was not selected first.
        SuyonggaTotalInfoDtoViewModel changedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;

        bool assignGroup = e.AssignBookmarkGroup;

        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={changedSuyongga?.SuyonggaInfo.IsBookmarked} / BookMarkStat={changedSuyongga?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        // A row counts as pending only when its status equals one of the two combined values
        // exactly. For example, NO|INTERIM_ADD is a pending add and YES|INTERIM_REMOVE a pending
        // removal, but plain YES or NO is neither.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(
            i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
            i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        if (IsDirty)
        {
            var modifiedCount = SuyonggaTotalInfoListVM.RawItems.Count(
                i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // These Where queries are deferred, so the query re-reads RawItems each time it is
            // enumerated. When nothing is dirty, both lists keep their previous values because
            // they are assigned only in this branch.
            this.SuyonggaInfoListToBookmarkAdd =
            SuyonggaTotalInfoListVM.RawItems.Where(
                i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

            var addedCount = SuyonggaInfoListToBookmarkAdd.Count();

            this.SuyonggaInfoListToBookmarkRemove =
            SuyonggaTotalInfoListVM.RawItems.Where(
                i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            var removedCount = SuyonggaInfoListToBookmarkRemove.Count();

            List<string> dirtyMsgList = new List<string>();

            // With 3 modified, 2 added and 1 removed, this gives "- {InterestGroup}({All}: 3 /
            // {Add}: 2 / {Delete}: 1)". A zero count yields null, which interpolates as empty, so
            // that segment is dropped.
            string totalLineMsg = $"- {Res.common_InterestGroup}"
                + $"({Res.common_All}: {modifiedCount}"
                + $"{(addedCount > 0 ? $" / {Res.common_Add}: {addedCount}" : null)}"
                + $"{(removedCount > 0 ? $" / {Res.common_Delete}: {removedCount}" : null)})";

            dirtyMsgList.Add(totalLineMsg);

            IsDirtyMessageList = dirtyMsgList;
        }
        else
        {
            // An empty sequence rather than null marks the clean state.
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // IsDirty may have flipped, so the apply command must re-query CanExecute; the null check
        // covers a command that has not been created yet.
        this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }

    private async Task OnApplyInterestSuyongga(IProgress<string> progress)
    {
        // Stays null unless the delete query itself fails.
        string errorLog = null;

        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

        // 즐겨찾기 해제된 수용가 일괄 삭제(DB 즐겨찾기테이블)
        if (true)
        {
            // Progress text is reported before the call and again after both branches, so a
            // progress display always gets the matching end message.
            progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
            // Only the pending-removal list is sent, with SetType.DELETE.
            var jobResult = await MainVM.FundamentalDataSaveInterestGroupItem(
                SuyonggaInfoListToBookmarkRemove,
                SetType.DELETE,
                true,
                true,
                false);

            // 결과의 대한 결과값을 표시할 POPUP창
            if (jobResult.QueryResult.IsSuccess == true)
            {
                var successList = jobResult.ResultData.SuccessList;
                var failList = jobResult.ResultData.FailList;

                // A successful query can still have failed items; they are counted in the log
                // and alerted.
                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                // A successful query can still report per-item failures; only then is the
                // partial-result alert shown.
                if (failList.Any())
                {
                    // The alert is posted through BeginInvoke rather than shown inline in this
                    // awaited method.
                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                }

                // 계량작업 목록
                MessagingService.SendMessage(
                    new DataReloadRequestMessageWithTarget<MenuType>(
                        new List<MenuType>
                        {
                        MenuType.계량기작업등록관리_신규등록,
                        MenuType.관심그룹
                        }));
            }
            else
            {
                // Combines the job's error log, result code, display error code and reason into
                // one text, which is both logged and alerted.
                errorLog =
                    $"{jobResult.ErrorLog}\r\n"
                    + $"- {jobResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {jobResult.QueryResult.ResultErrorCodeDisplay})\r\n"
                    + $"- {jobResult.QueryResult.Reason}";

                LogUtil.AddLog(errorLog, LogType.ERROR);

                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errorLog);
                });
            }
            // Reached after both branches.
            progress?.Report($"{Res.common_Delete}: {Res.common_End}");
        }
    }

    #endregion  ▲ 이벤트 ▲───────────────────────────────────────────────────────────────

}

}
