/*
 * Handles the result-list events of the period photo output dialog. Check changes rebuild the
 * status-bar text, and cell selection sets SelectedSuyongga when the grid selects by cell. A
 * double-click passes its row to PhotoViewCommand as a one-item list. Bookmark changes recompute
 * IsDirty, the pending add and remove sets and the dirty message, then ask the apply command to
 * re-evaluate whether it can run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using LanvoRix;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio;

public partial class PhotoOutputByPeriodViewModel : DialogViewModel
{
    /// <summary>
    /// 체크박스가 체크상태 변경되어 목록Checked(제너레이티드포함) 갯수가 변하였을 때 처리 핸들러
    /// </summary>
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        // The status bar text is rebuilt from every checked item in the list on each change, so it
        // does not depend on which items this event carried.
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();  // 체크됨상태바 정보 반영
    }
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        // These defaults stay in place when there is no valid current cell, so only the log inside
        // the if below uses them.
        int displayIndex = -1;
        bool isFrozen = false;
        string? displayName = null;

        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? row = null;
        var current = SuyonggaTotalInfoListVM.CurrentCell;

        if (current.IsValid)
        {
            var tmpCol = current.Column;
            // If the current cell's item is not a SelectableItemViewModel of this payload type,
            // row stays null.
            row = current.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
            isFrozen = tmpCol.IsFrozen;
            displayIndex = tmpCol.DisplayIndex;
            // A column without a header, such as a template column, is logged as "TemplateCol".
            displayName = tmpCol.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        }

        // Only cell selection drives SelectedSuyongga here. With no valid current cell, row is
        // null and the selection is cleared to null.
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = row?.Payload;
        }
    }

    private async void CellDoubleClick(object sender, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        SuyonggaTotalInfoDtoViewModel? rowItem = e.RowItem;

        var current = e.Cells.FirstOrDefault();
        // Validity is not checked, so the column reads below assume the event always carries at
        // least one cell with a column.
        var tmpCol = current.Column;

        bool isFrozen = tmpCol.IsFrozen;
        int displayIndex = tmpCol.DisplayIndex;
        // Unlike the selection handler, the header object is kept as it is rather than turned into
        // a string, since it is only used in the log.
        var displayName = tmpCol.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

        if (rowItem is not null)
        {
            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}");
        }

        // The command receives a list even for a single double-clicked row.
        List<SuyonggaTotalInfoDtoViewModel> selectedSuyonggaList = [rowItem];

        PhotoViewCommand?.Execute(selectedSuyonggaList);
    }


    /// <summary>
    /// 관심수용가 변경 처리
    /// </summary>
    private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
    {
        var ssi = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={ssi?.SuyonggaInfo.IsBookmarked} / BookMarkStat={ssi?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={e.AssignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Only items whose status is exactly NO|INTERIM_ADD (pending add) or YES|INTERIM_REMOVE
        // (pending remove) count as changes. Any other flag combination is treated as unchanged.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty)
        {
            var changeCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            // Where returns a deferred query, so each later enumeration of this property re-reads
            // the current statuses in RawItems.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            var idCountAdd = SuyonggaInfoListToBookmarkAdd.Count();
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            var idCountRemove = SuyonggaInfoListToBookmarkRemove.Count();

            // For example, 3 changes made of 2 adds and 1 remove give "- group(all: 3 / add: 2 /
            // delete: 1)". A part whose count is zero is left out.
            List<string> dirtyMessages = [
                $"- {Res.common_InterestGroup}" + $"({Res.common_All}: {changeCount}" + (idCountAdd > 0 ? $" / {Res.common_Add}: {idCountAdd}" : "") + (idCountRemove > 0 ? $" / {Res.common_Delete}: {idCountRemove}" : "") + ")"
            ];

            IsDirtyMessageList = dirtyMessages;
        }
        else
        {
            // Clearing the list when nothing is pending keeps an old message from outliving the
            // changes it described.
            IsDirtyMessageList = [];
        }

        // IsDirty may have just flipped, so the apply command must re-check whether it can
        // execute.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }
}
