/*
 * Unregisters the checked entries of a project's list on the server and keeps this dialog's list,
 * selection and bookmark state in step with the grid's events. UnRegisterAsync checks the busy
 * flag and the targets, runs the request inside an overlay progress action, reports full or
 * partial success, then clears the selection and re-queries install status and the list. LogStr
 * and IsBusy are shared by the checks, the progress lambda and the finally block: a non-blank
 * LogStr after the run becomes one logged alert, and IsBusy stops overlapping calls. The item
 * event handlers feed SelectedSuyongga, SelectedTargetSuyonggaList, per-row map data and the
 * pagination text, while the bookmark handler derives the pending add and remove sets and
 * refreshes the apply command's enabled state.
 */
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Data;
using LanvoRix;
using FensaTia.Localization;
using System.Linq;
using System.Threading.Tasks;
using System;
using System.Threading;
using EldaVio;
using BelraRia;
using FenteTro;

namespace NorveVio
{
    public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        /// <summary>
        /// loadParam is not read here. Failures are reported through LogStr and alerts, and
        /// exceptions from the body are logged and not rethrown, so the returned task completes
        /// normally.
        /// </summary>
        public async Task UnRegisterAsync(object loadParam = null)
        {
            // Set only when the server result fails; on success it stays null, so the assignment
            // to LogStr after the branch clears it and no error alert follows.
            string errorLog = null;
            // Marks a call that arrived while another was running; such a call must not reset
            // IsBusy or wipe the running call's LogStr, which is why that message is kept in
            // priorLogStr and restored in finally.
            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                // != required Null and Empty List
                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    // The busy text goes into LogStr so the shared check after the if chain logs
                    // and alerts it like any validation error.
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (TargetDataVM == null)
                {
                    // The checks run in order and the first failing one wins, so a null
                    // TargetDataVM is reported even when the target list is also empty.
                    LogStr = Res.common_NullOrEmptyValue + ": TargetDataVM";
                }
                else if (TargetSuyonggaList.IsNullOrEmpty())
                {
                    // IsNullOrEmpty covers both a null list and one with zero items, so nothing is
                    // sent to the server without at least one target.
                    LogStr = Res.common_NullOrEmptyValue + ": TargetSuyonggaList";
                }
                else
                {
                    // Set before the overlay is awaited so a second call made during the request
                    // takes the IsBusy branch.
                    IsBusy = true;

                    // Uses the parent's overlay when the parent implements IOverlay, otherwise
                    // this dialog's own Overlay.
                    await (ParentViewModel as IOverlay ?? Overlay).RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(Res.common_Begin ?? "");


                            // Both success and fail lists come back in one response. The call as a
                            // whole succeeds when QueryResult.IsSuccess is true; items in
                            // FailList are alerted instead of the success message.
                            DataQueryResult<EldaVio.SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> rt = await MainVM.DataQuerySuyonggaUnRegister(SelectedProjectCompanyMapId, TargetSuyonggaList);
                            RunResult dbResult = rt.QueryResult;

                            if (dbResult.IsSuccess)
                            {
                                // ResultData is read only on success.
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = rt.ResultData.SuccessList;
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = rt.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                // Any entry in FailList turns the message into an alert showing
                                // both counts, e.g. 6 succeeded and 2 failed; only an empty
                                // FailList gives the plain success message.
                                if (failList.Any())
                                    DialogManager.Alert(Overlay, $"등록 취소 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                else
                                    DialogManager.DisplayMessage(Overlay, "등록 취소 성공");

                                // 사업소 정보 조회
                                InstallStatusByProjectRefresh(); // 초기화
                                InstallStatusByCompanyRefresh(); // 초기화

                                #region 완료처리

                                // 전체선택 취소
                                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                                // Clearing the selection and TargetDataVM means a repeated call is
                                // rejected at the TargetDataVM check until new targets are chosen.
                                SelectedTargetSuyonggaList = null;
                                TargetDataVM = null;

                                // 설치현황 재조회
                                await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));

                                // 사업별 수용가목록 재조회
                                await QueryAsync(QueryParameterVM);

                                #endregion
                            }
                            else
                            {
                                // The server's ErrorLog is joined with the result code, its
                                // display form and the reason; when ErrorLog is blank the message
                                // becomes a line break followed by "- code(label: display)" and "-
                                // reason".
                                errorLog = rt.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {dbResult.ResultCode}({Res.common_ErrorCode}: {dbResult.ResultErrorCodeDisplay})\r\n- {dbResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {dbResult.ResultCode}({Res.common_ErrorCode}: {dbResult.ResultErrorCodeDisplay})\r\n- {dbResult.Reason}";
                                }
                            }
                            // Runs on both branches: null after success and the built message
                            // after failure, so the check after the overlay call decides whether
                            // to alert.
                            LogStr = errorLog;

                            progress?.Report(Res.common_End ?? "");
                        }
                        , Res.common_OnQuery
                        , true
                        , false
                    );
                }

                // Every error path ends here: both validation messages, the busy message and a
                // failed server result are logged and alerted once. IsBusy is released before the
                // alert except on a busy rejection, where the running call still owns it.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged without an alert; the finally block still restores LogStr
                // and IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // LogStr is cleared so the next call starts without a stale message. A call
                // rejected as busy restores the running operation's state instead.
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }

        /// <summary>
        /// 수용가 목록의 동적열 필터링 대상 항목 선택
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            // Every path returns a view model: the loaded one, one without items when the saved
            // list is empty, or a fresh parentless one if anything throws, for example when
            // filterTarget is not a key of the dictionary and the indexer throws
            // KeyNotFoundException.
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                // ColumnName supplies each entry's display text and ColumnGroup its category.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup // 계층형이 된다.
                };

                // Visible만 표시
                listVM.Filter = item => item.ColumnGroup.Equals("Visible");

                listVM.InitiaizeVM();
                // A check change inside a category refreshes the whole collection view; the
                // refresh is queued through BeginInvoke rather than run inside the event.
                listVM.ItemCheckedChanged += (s, e) =>
                {
                    // 카테고리에서 체크박스 변경에 따른 UI 갱신을 위함
                    BeginInvoke(() =>
                    {
                        listVM.ItemCollectionView?.Refresh();
                    });
                };

                // The saved columns and their check states come from the app configuration, keyed
                // by the filter target.
                List<DataColumnItem> orgColumnList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!orgColumnList.IsNullOrEmpty())
                {
                    listVM.LoadData(orgColumnList, false, true);

                    // 저장된 내용으로 부터 체크는 수동 설정 (listVM.Items의 항목은 orgColumnList와 달리 카테고리가 있다.)
                    foreach (SelectableItemViewModel<DataColumnItem> curItem in listVM.Items)
                    {
                        foreach (DataColumnItem savedColumn in orgColumnList)
                        {
                            // Every saved column is compared with each displayed item, so if
                            // several saved columns share a ColumnType the last one decides the
                            // check; item and payload flags are set together so they agree, and
                            // items with no match keep the state LoadData gave them.
                            if (savedColumn.ColumnType == curItem.Payload.ColumnType)
                            {
                                curItem.Payload.IsSelected = curItem.IsSelected = savedColumn.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);

                    // 반환을 null로 처리하면 목록이 초기화 안되어 로딩창 제거지점 찾기 어려워짐
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The fallback has no parent and no items, so callers still get a usable object
                // after an error.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }




        /// <summary>
        /// Only failures produce output beyond the log line: the result's Reason is alerted through
        /// BeginInvoke, and a successful result is otherwise ignored.
        /// </summary>
        void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult dbResult = e.RunResult;
            if (!dbResult.IsSuccess)
            {
                string errLog = null;
                errLog = dbResult.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
            }
        }


        #region ItemsControlViewModel 이벤트 처리

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM is not null)
            {
                // The count is taken before the loop and appears in the pagination text at the
                // end.
                int loadedItems = SuyonggaTotalInfoListVM.Items.Count();

                // 페이지 쿼리 매개변수 업데이트
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                {
                    // Only a non-null parameter replaces LastPageQueryParam, so a load without one
                    // keeps the previous page query.
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                foreach (SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> curItem in SuyonggaTotalInfoListVM.Items)
                {
                    SuyonggaInfoDtoViewModel SuyonggaInfo = curItem.Payload.SuyonggaInfo;
                    MeterUnitInfoDtoViewModel MeterUnitInfo = curItem.Payload.MeterUnitInfo;

                    // Prefers the current coordinate when positive, then the original one, else 0;
                    // e.g. GisY 0 and OriginGisY 37.5 gives 37.5, and both non-positive give 0.
                    // Longitude below follows the same rule with GisX and OriginGisX.
                    var latitude = MeterUnitInfo.GisY > 0
                                            ? MeterUnitInfo.GisY
                                            : MeterUnitInfo.OriginGisY > 0
                                                        ? MeterUnitInfo.OriginGisY
                                                        : 0;
                    var longitude = MeterUnitInfo.GisX > 0
                                            ? MeterUnitInfo.GisX
                                            : MeterUnitInfo.OriginGisX > 0
                                                        ? MeterUnitInfo.OriginGisX
                                                        : 0;

                    MapInterOpViewModel newMapInterOpData = new MapInterOpViewModel(null)
                    {
                        PkMain = SuyonggaInfo.SuyPkMain,
                        PkSub = SuyonggaInfo.SuyPkRm,
                        DisplayNumber = SuyonggaInfo.SuyonggaNumber,
                        Title = SuyonggaInfo.SuyName,
                        Address = SuyonggaInfo.SuyAddr1,
                        Address2 = SuyonggaInfo.SuyAddr2,
                        Latitude = latitude,
                        Longitude = longitude,
                    };

                    // Each load rebuilds the map data for every row, replacing what an earlier
                    // load attached.
                    curItem.MapInterOpData = newMapInterOpData;
                }

                // When AttachedData is null the interpolated null adds nothing, leaving only the
                // loaded count.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {loadedItems}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }



        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs collection changes, and does nothing when no collection view exists yet.
            ListCollectionView collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }




        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first item of the event is used; with no items, PaginationInfo and
            // SelectedSuyongga keep their values.
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selItem = e.Items.FirstOrDefault();
            if (selItem is not null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selItem.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = selItem.Payload;
            }
        }




        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selItem = e.Items.FirstOrDefault();
            if (selItem is not null)
            {
                // The target list is a snapshot of all checked rows, not just the event's items,
                // and is rebuilt only when the event carries at least one item.
                SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }

            // Rebuilt from the checked items on every event, including when none remain checked.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }




        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            #region CurrentCell을 이용한 DataGridCell 정보 읽기

            int displayIdex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;

            // Reads the grid's CurrentCell rather than the cells in the event arguments.
            DataGridCellInfo curCellInfo = SuyonggaTotalInfoListVM.CurrentCell;
            if (curCellInfo.IsValid)
            {
                // Cell Info
                DataGridColumn curColumn = curCellInfo.Column;
                rowItem = curCellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                isFrozen = curColumn.IsFrozen;
                displayIdex = curColumn.DisplayIndex;
                displayName = curColumn.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIdex} / displanName={displayName} / isFrozen={isFrozen}");
            }
            #endregion

            #region SelectedCells를 이용한 DataGridCell 정보 읽기

            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                // In cell selection mode SelectedSuyongga follows the current cell's row and
                // becomes null when that cell is invalid or its item is not a row view model;
                // other selection units leave it unchanged.
                SelectedSuyongga = rowItem?.Payload;
            }

            #endregion
        }


        /// <summary>
        /// As an async void handler, the event raiser does not wait for the menu request below.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            #region CellDoubleClick

            SuyonggaTotalInfoDtoViewModel DoubleClickRowItem = e.RowItem;

            int displayIdex = -1;
            bool isFrozen = false;
            string displayName = null;
            // With no cells FirstOrDefault gives a default DataGridCellInfo whose IsValid is
            // false, so the log shows -1, an empty name and false.
            DataGridCellInfo firstSelectedCell = e.Cells.FirstOrDefault();
            if (firstSelectedCell.IsValid)
            {
                // Cell Info
                DataGridColumn column = firstSelectedCell.Column;

                isFrozen = column.IsFrozen;
                displayIdex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";
            }
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIdex} / displanName={displayName} / isFrozen={isFrozen}");

            if (DoubleClickRowItem is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={DoubleClickRowItem?.SuyonggaInfo.SuyName}");

                #region 수평 측, 팝업창 표시

                // The opened menu receives the whole loaded list together with the double-clicked
                // row; the request's return value is discarded.
                OverallBySuyonggaQueryParameterDtoViewModel lastQueryParameter = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = DoubleClickRowItem
                };

                // 화면갱신은 수행 안함
                _ = await Overlay.RequestMenu(MenuType.수용가별종합정보, null, loadParam: lastQueryParameter);

                #endregion
            }

            #endregion
        }





        void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // The selected item is read only for the log line below; it may be null.
            SuyonggaTotalInfoDtoViewModel targetItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            // The selected row is used only in the log line below; the change sets are computed
            // from all rows.
            bool assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={targetItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={targetItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // 변경분 추출
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)) || (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
            // A row counts as changed only when its status equals exactly NO|INTERIM_ADD, a
            // pending add, or YES|INTERIM_REMOVE, a pending removal; any other flag combination is
            // ignored.
            if (IsDirty)
            {
                int AllChangesCount = SuyonggaTotalInfoListVM.RawItems.Count(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)) || (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));

                // Where is deferred, so these stored sequences are re-evaluated against the rows'
                // current statuses each time they are enumerated rather than fixed at this call.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int addCount = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int deleteCount = SuyonggaInfoListToBookmarkRemove.Count();

                var dirtyMessageList = new List<string>();
                string AddStrFormatter = "- " + Res.common_InterestGroup;

                string textAll = $"{Res.common_All}: {AllChangesCount}";
                string textAdd = null;
                string textDelete = null;

                if (addCount > 0) textAdd = $" / {Res.common_Add}: {addCount}";
                if (deleteCount > 0) textDelete = $" / {Res.common_Delete}: {deleteCount}";

                // With 2 pending adds and 1 removal the text reads "- group(All: 3 / Add: 2 /
                // Delete: 1)" with localized labels; a zero count drops its part, so 3 adds alone
                // give "(All: 3 / Add: 3)".
                AddStrFormatter += $"({textAll}{textAdd}{textDelete})";

                dirtyMessageList.Add(AddStrFormatter);
                IsDirtyMessageList = dirtyMessageList;
            }
            else
            {
                // With nothing pending the message list is emptied so no earlier change summary
                // stays visible.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // 관심그룹 반영하기 버튼의 Can Execute가 바뀌었으므로 Notify를 무조건 실행
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }


        #endregion
    }
}
