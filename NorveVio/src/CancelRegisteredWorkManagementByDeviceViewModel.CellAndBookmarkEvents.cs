/*
 * Reacts to events raised by SuyonggaTotalInfoListVM: check changes, cell selection changes, cell
 * double-clicks and bookmark status changes. Check changes copy the checked raw items into
 * SelectedTargetSuyonggaList and rebuild PaginationInfo. A double-click passes the clicked row,
 * with every row in the current collection view, to Overlay.RequestMenu. A bookmark change rescans
 * all raw items for pending add or remove states, then updates IsDirty, the add and remove
 * sequences, the message list and the apply command's can-execute state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

using Microsoft.Web.WebView2.Wpf;
using DevExpress.Xpf.Map;

using CommunityToolkit.Mvvm.Input;

using PellaRen;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using JalbeNex;
using DorleZo;
using LanvoRix;
using EldaVio;
using MelvaNex;

namespace NorveVio;

public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
{
    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        // Logs the count of changed items with the current thread's id and background flag, so the
        // thread the event arrives on can be traced.
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
        if (e.Items.FirstOrDefault() is not null)
        {
            // The selection is rebuilt from the whole checked set rather than from e.Items, so it
            // holds every checked row after this change.
            SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
        }
        else
        {
            SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
        }

        // PaginationInfo is rewritten on each check change from the checked rows' titles, combined
        // by AggregatedPrint.
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
    }

    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
    }

    private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        SuyonggaTotalInfoDtoViewModel rowItem = e.RowItem;
        var selectedCell = e.Cells.FirstOrDefault();
        bool isValid = selectedCell.IsValid;
        DataGridColumn column = selectedCell.Column;
        object selectedCellItem = selectedCell.Item;
        bool isFrozen = column.IsFrozen;
        int displayIndex = column.DisplayIndex;
        // A column with no header is logged as TemplateCol.
        object displanName = column.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

        if (rowItem is null) return;

        // OfType keeps only SuyonggaTotalInfoDtoViewModel entries from the collection view, and
        // the resulting list goes to the menu alongside the double-clicked row.
        var suyonggaTotalInfoList = SuyonggaTotalInfoListVM.ItemCollectionView.OfType<SuyonggaTotalInfoDtoViewModel>().ToList();
        var param = new OverallBySuyonggaQueryParameterDtoViewModel()
        {
            SuyonggaTotalInfoList = suyonggaTotalInfoList,
            SelectedSuyonggaInfo = rowItem
        };
        Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: param);

        if (rowItem is not null)
        {
            LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + rowItem?.SuyonggaInfo.SuyName);
        }
    }

    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        var meterUnitWorkRegisterManagementQueryParameterInfo = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        bool assignBookmarkGroup = e.AssignBookmarkGroup;
        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={meterUnitWorkRegisterManagementQueryParameterInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={meterUnitWorkRegisterManagementQueryParameterInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        // A row is pending when its flags equal exactly NO combined with INTERIM_ADD or YES
        // combined with INTERIM_REMOVE. Because the test is equality, any additional flag on the
        // row excludes it.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
            || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty)
        {
            int totalCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            // These are deferred LINQ queries over RawItems, so each enumeration, including the
            // Count calls below, re-reads the current bookmark states.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            int addCount = SuyonggaInfoListToBookmarkAdd.Count();
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            int removeCount = SuyonggaInfoListToBookmarkRemove.Count();
            var list = new List<string>();
            string isDirtyMessage = $"- {Res.common_InterestGroup}";
            string totalView = $"{Res.common_All}: {totalCount}";
            // A zero count yields null, which interpolates as nothing. For example, 3 adds and 0
            // removes give "- {common_InterestGroup}({common_All}: 3 / {common_Add}: 3)".
            string addView = addCount > 0 ? $" / {Res.common_Add}: {addCount}" : null;
            string removeView = removeCount > 0 ? $" / {Res.common_Delete}: {removeCount}" : null;
            isDirtyMessage += $"({totalView}{addView}{removeView})";
            list.Add(isDirtyMessage);
            IsDirtyMessageList = list;
        }
        else
        {
            // When nothing is pending, the message list is replaced with an empty collection.
            IsDirtyMessageList = [];
        }

        // Re-evaluates whether the apply command can execute now that IsDirty may have changed;
        // nothing is notified while _applyInterestSuyonggaCommand is null.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }

    // OnApplyInterestSuyongga(): the copy built is in CancelRegisteredWorkManagementByDeviceViewModel.PropertiesAndCommands.cs (its remove-only branch now holds the removal this copy made)
}
