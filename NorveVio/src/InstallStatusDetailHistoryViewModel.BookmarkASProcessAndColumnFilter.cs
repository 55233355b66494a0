/*
 * Tracks interest-group bookmark edits on the installation history list, applies the pending
 * bookmark removals, opens the device installation menu for an after-service job on one checked
 * row, and handles data grid column filtering. BookMarkStatusChanged recomputes IsDirty, the
 * pending add and remove sequences, the summary message and the apply command's can-execute state
 * from the raw items. OnApplyInterestSuyongga later sends SuyonggaInfoListToBookmarkRemove to the
 * main view model and, on success, broadcasts a reload message. DataGridColumnFilterListContext
 * links a column list view model to this view model and writes the checked column types back into
 * the app config's column list for one filter target.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using static DorleZo.ItemsControlViewModel<object, LanvoRix.DataColumnItem>;
using static NorveVio.InstallStatusDetailHistoryViewModel;
using Action = System.Action;

namespace NorveVio
{
    public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
    {
        /// <summary>
        /// This handler reads the selected row only for logging. SelectedItem may be null when the
        /// toggled row was not selected first.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // A row counts as pending only when BookMarkStat equals exactly NO|INTERIM_ADD or
            // YES|INTERIM_REMOVE, so a row carrying any other flag combination is not counted;
            // IsDirty is true if at least one raw item is pending.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
            if (IsDirty)
            {
                var selectedBookmarkGroupCount = SuyonggaTotalInfoListVM.RawItems.Count(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
                // This and the remove sequence are deferred LINQ queries over RawItems, so every
                // later enumeration, including the one in OnApplyInterestSuyongga, re-reads the
                // current bookmark states rather than a snapshot taken here.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var iSuyonggaInfoListToBookmarkAddCnt = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var iSuyonggaInfoListToBookmarkRemoveCnt = SuyonggaInfoListToBookmarkRemove.Count();
                var messages = new System.Collections.Generic.List<string>();
                var bookMarkModeParamDescr = $"- {Res.common_InterestGroup}";
                // With 3 pending rows, 2 to add and 1 to remove, the final text reads "-
                // {InterestGroup}({All}: 3 / {Add}: 2 / {Delete}: 1)"; a zero count leaves its
                // part null, which interpolation renders as empty.
                var interestGroupAddDeleteDescr = $"{Res.common_All}: {selectedBookmarkGroupCount}";
                string interestGroupAddDescr = null;
                string interestGroupDeleteDescr = null;
                if (iSuyonggaInfoListToBookmarkAddCnt > 0)
                {
                    interestGroupAddDescr = $" / {Res.common_Add}: {iSuyonggaInfoListToBookmarkAddCnt}";
                }
                if (iSuyonggaInfoListToBookmarkRemoveCnt > 0)
                {
                    interestGroupDeleteDescr = $" / {Res.common_Delete}: {iSuyonggaInfoListToBookmarkRemoveCnt}";
                }
                bookMarkModeParamDescr = $"{bookMarkModeParamDescr}({interestGroupAddDeleteDescr}{interestGroupAddDescr}{interestGroupDeleteDescr})";
                messages.Add(bookMarkModeParamDescr);
                IsDirtyMessageList = messages;
            }
            else
            {
                // Nothing pending, so the message list is reset to an empty sequence rather than
                // left holding the previous summary.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }
            // The null-conditional call skips the refresh while the command has not been created;
            // otherwise the apply button re-evaluates against the new IsDirty.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        private async Task OnApplyInterestSuyongga(object obj, IProgress<string> progress)
        {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            // Begin and end are reported around the delete call; if the awaited call throws, the
            // end report is not reached.
            progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

            // Only the remove sequence is sent here, with SetType.DELETE; being deferred, it is
            // evaluated against the rows' states at this moment.
            var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);
            RunResult queryResult = result.QueryResult;

            if (queryResult.IsSuccess)
            {
                IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = result.ResultData.SuccessList;
                IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = result.ResultData.FailList;

                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                // A successful query can still contain per-row failures, so the success and
                // failure counts are shown in an alert queued through BeginInvoke.
                if (failList.Any())
                {
                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                }

                // Targets are the current and last accessed menu IDs (0 when either is null) plus
                // the two fixed menus, deduplicated; with both menus null the list is [0,
                // 설치현황상세내역, 관심그룹].
                var message = new DataReloadRequestMessageWithTarget<MenuType>(
                    new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? 0, MainVM.LastAccessMenuItem?.MenuID ?? 0, MenuType.설치현황상세내역, MenuType.관심그룹 }.Distinct().ToList(),
                    MenuType.설치현황상세내역);
                MessagingService.SendMessage(message);
            }
            else
            {
                // The error text combines the call's own log with the result code, display error
                // code and reason, and is both logged and shown in an alert.
                string errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                LogUtil.AddLog(errorLog, LogType.ERROR);
                Action a = () => DialogManager.Alert(Overlay, errorLog);
                BeginInvoke(a);
            }
            progress?.Report($"{Res.common_Delete}: {Res.common_End}");
        }

        /// <summary>
        /// async void gives no caller to observe a failure, so every exception, including from the
        /// awaited menu request, is caught and logged here.
        /// </summary>
        private async void OnInstallInfoManagementByASProcess(object obj)
        {
            try
            {
                if (!CanInstallInfoManagementByASProcess(obj))
                {
                    return;
                }
                LogUtil.AddLog($"설치정보 관리 - AS처리(교체설치/재설치): obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> value)
                {
                    // The checked-row guards use CheckedRawItems rather than obj: nothing checked
                    // or more than one checked stops with a toast, so exactly one checked row is
                    // required.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    // The row actually opened is the first element of obj, and it must carry
                    // non-null SuyonggaInfo.
                    if (value.FirstOrDefault() is SuyonggaTotalInfoDtoViewModel suyonggaTotalInfoDtoViewModel && suyonggaTotalInfoDtoViewModel.SuyonggaInfo != null)
                    {
                        MngType mngType = MngType.AS처리;
                        RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel param = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfo = suyonggaTotalInfoDtoViewModel,
                            MngType = mngType
                        };
                        await Overlay.RequestMenu(MenuType.단말기설치정보, null, false, null, 0, param);
                        // The popup is closed only after the menu request completes; an exception
                        // from RequestMenu leaves it open.
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                    }
                }
                else
                {
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Holds the parent view model, the filter target and the column list view model for one
        /// column filter, and supplies the list's filter predicate and selection handler.
        /// </summary>
        private sealed class DataGridColumnFilterListContext
        {
            public InstallStatusDetailHistoryViewModel ParentVM;

            public DataGridColumnFilterTarget FilterTarget;

            public ItemsControlViewModel<object, DataColumnItem> ListVM;

            /// <summary>
            /// A null item or a blank keyword passes; otherwise the match is a case-insensitive
            /// substring test, so keyword "Ad" keeps a column named "Address".
            /// </summary>
            internal bool FilterColumnItem(DataColumnItem obj)
            {
                if (obj != null)
                {
                    string keyword = ListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        return true;
                    }
                    keyword = keyword.ToLower();
                    string columnName = obj.ColumnName.ToLower();
                    return columnName.Contains(keyword);
                }
                return true;
            }

            internal void OnItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
            {
                // Checked rows are unwrapped to their DataColumnItem payloads, and their column
                // types become the parent's CheckedDataGridColumnTypeList.
                IEnumerable<DataColumnItem> enumerable = from i in ListVM?.CheckedItems
                                                         select i.Payload;
                ParentVM.CheckedDataGridColumnTypeList = (from i in enumerable
                                                          select i.ColumnType).ToList();
                // Every column configured for FilterTarget is rewritten: fixed columns stay
                // selected whatever is checked, and each other column is selected only if its type
                // is in the checked list.
                foreach (DataColumnItem item in ParentVM.MainVM.AppConfig.DataGridColumnFilteListDict[FilterTarget])
                {
                    if (item.IsFixedSelected || ParentVM.CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }
                // These counts over ListVM.Items feed only the log line below.
                int num = ListVM.Items.Where((SelectableItemViewModel<DataColumnItem> i) => i.IsSelected).Count();
                int num2 = ListVM.Items.Where((SelectableItemViewModel<DataColumnItem> i) => !i.IsSelected).Count();
                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={num} / notSelItemsCount={num2}");
                // PaginationInfo shows the checked columns' display names joined by commas through
                // AggregatedPrint.
                ListVM.PaginationInfo = ListVM.CheckedItems.Select((SelectableItemViewModel<DataColumnItem> i) => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
            }
        }
    }
}
