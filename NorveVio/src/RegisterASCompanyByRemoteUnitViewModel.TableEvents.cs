/*
 * Loads and saves an A/S company entry for a project in the registration dialog, and handles the
 * events of its two tables. InitTargetASCompanyInfo fills the dialog properties, either from a
 * record passed in (edit mode) or from the header record in QueryParameterByMaintenanceVM (new
 * mode). It then calls UpdateTargetProjectCompanyInfo, which copies those properties into a fresh
 * TargetProjectCompanyInfo and stamps the user and time. Selecting a row in the main table,
 * ProjectCompanyInfoListVM, stores that record in the query parameter and awaits
 * QueryByMaintenanceAsync. Selecting a row in the maintenance table only records the selection,
 * and failed runs in either table show an alert queued with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using LanvoRix;
using FensaTia;
using DorleZo;

using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio
{
    //원격단말기 A/S 업체 등록 
    public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
    {
        #region [Section #99] 기타 메서드

        /// <summary>
        /// Writes the dialog's current values into TargetProjectCompanyInfo.ProjectCompanyInfo one
        /// property at a time, so a property left out here never reaches the target.
        /// TargetProjectCompanyInfo and its ProjectCompanyInfo must already exist, as
        /// InitTargetASCompanyInfo creates them. ASCompany is dereferenced, so a company has to be
        /// selected before this runs.
        /// </summary>
        public void UpdateTargetProjectCompanyInfo()
        {
            //1. Mapping Data
            TargetProjectCompanyInfo.ProjectCompanyInfo.ProjectMaintenanceMapKey = ProjectMaintenaceMapKey;
            // The map key and both ids decide which mapping the record belongs to. In new mode
            // they hold a freshly generated key, 0 and the header's company map id. In edit mode
            // they hold the values of the record being edited.
            TargetProjectCompanyInfo.ProjectCompanyInfo.ProjectMaintenanceMapId = ProjectMaintenanceMapId;
            TargetProjectCompanyInfo.ProjectCompanyInfo.ProjectCompanyMapId = ProjectCompanyMapId;
            // Company id and name come from the selected ASCompany, not from the record that was
            // loaded, so a change in the company picker is what gets saved.
            TargetProjectCompanyInfo.ProjectCompanyInfo.CompanyId = ASCompany.CompanyId;
            TargetProjectCompanyInfo.ProjectCompanyInfo.CompanyName = ASCompany.CompanyName;

            TargetProjectCompanyInfo.ProjectCompanyInfo.ContractInfo = ContractInfo;
            TargetProjectCompanyInfo.ProjectCompanyInfo.ProjectBudget = ProjectBudget;
            TargetProjectCompanyInfo.ProjectCompanyInfo.ProgressStatus = ProgressStatus;
            TargetProjectCompanyInfo.ProjectCompanyInfo.AsProgressStatus = AsProgressStatus;
            TargetProjectCompanyInfo.ProjectCompanyInfo.ProjectManagerInfo = ProjectManagerInfo;
            TargetProjectCompanyInfo.ProjectCompanyInfo.FieldManagerInfo = FieldManagerInfo;
            TargetProjectCompanyInfo.ProjectCompanyInfo.ContractCount = ContractCount;
            TargetProjectCompanyInfo.ProjectCompanyInfo.ContractDate = ContractDate;
            TargetProjectCompanyInfo.ProjectCompanyInfo.StartDate = StartDate;
            TargetProjectCompanyInfo.ProjectCompanyInfo.EndDate = EndDate;
            TargetProjectCompanyInfo.ProjectCompanyInfo.Memo = Memo;
            TargetProjectCompanyInfo.ProjectCompanyInfo.IsActive = IsActive;
            TargetProjectCompanyInfo.ProjectCompanyInfo.AttatchedFileCount = AttatchedFileCount;
            TargetProjectCompanyInfo.ProjectCompanyInfo.AttatchedFileList = AttatchedFileList;

            // One timestamp is taken, so the inner record and the outer wrapper get the same time.
            // This uses DateTime.Now with the time of day, while InitTargetASCompanyInfo uses
            // DateTime.Today for its default dates.
            var nowTime = DateTime.Now;

            //기본 관리설정값 업데이트
            TargetProjectCompanyInfo.ProjectCompanyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId
                        , nowTime, UserInfo, false);
            // The outer wrapper is stamped with the same user, time and false flag as the inner
            // record, so the two stay in step.
            TargetProjectCompanyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTime, UserInfo, false);
        }

        /// <summary>
        /// 등록key 대상으로만으로 초기화하는 것으로 정리함
        /// </summary>
        /// <param name="aSCompanyProjectCompanyInfo"></param>
        public void InitTargetASCompanyInfo(ASCompanyProjectCompanyInfoDtoViewModel? aSCompanyProjectCompanyInfo = null)
        {
            //현재 시각
            var nowTime = DateTime.Today;

            // Set to the edit or new title in its branch, then used once at the end for both the
            // log entry and the toast.
            string? logTitle = null;

            // When MainVM is null the flag is false. It is passed into the constructor of the new
            // ProjectCompanyInfoDtoViewModel below.
            var isFileSizeShrinkDisabled = this.MainVM?.IsFileSizeShrinkDisabled ?? false;

            //프로젝트 업체 정보 초기화
            TargetProjectCompanyInfo = new ASCompanyProjectCompanyInfoDtoViewModel()
            {
                ProjectCompanyInfo = new ProjectCompanyInfoDtoViewModel(isFileSizeShrinkDisabled)
            };

            // This is read before the branch, so
            // QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo must be set even in edit
            // mode. Its ProjectCompanyInfo is only used as the source of defaults in the new
            // branch.
            var headerInfo = QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo.ProjectCompanyInfo;
            var targetProjectInfo = QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo.ProjectInfo;

            // Edit mode needs both the wrapper and its ProjectCompanyInfo. A wrapper whose
            // ProjectCompanyInfo is null is handled like a null argument and goes to new
            // registration.
            if (aSCompanyProjectCompanyInfo is not null && aSCompanyProjectCompanyInfo.ProjectCompanyInfo is not null)
            {
                logTitle = "등록정보 초기화-수정";
                //수정 모드로 전환
                IsEditMode = true;

                //등록된 정보 대상으로만 초기화 처리
                 var projectCompanyInfo = aSCompanyProjectCompanyInfo.ProjectCompanyInfo;

                //1. 업체 정보 선택
                ASCompany = ASCompanyList.Where(i => i.CompanyId == projectCompanyInfo.CompanyId).FirstOrDefault();

                //2. 기타정보 매핑
                this.ContractDate = projectCompanyInfo.ContractDate;
                // Budget and field manager are rebuilt as new objects with their values copied, so
                // editing them in the dialog does not change the objects of the record passed in.
                // This reads ProjectBudget and FieldManagerInfo of the source without a null
                // check.
                this.ProjectBudget = new BudgetItemInfo
                {
                    BudgetCost = projectCompanyInfo.ProjectBudget.BudgetCost,
                    BudgetUnit = projectCompanyInfo.ProjectBudget.BudgetUnit
                };

                this.StartDate = projectCompanyInfo.StartDate;
                this.EndDate = projectCompanyInfo.EndDate;

                // The five contact fields are copied by value into a new PersonInChargeViewModel,
                // the same way as the budget above.
                this.FieldManagerInfo = new PersonInChargeViewModel
                {
                    Company = projectCompanyInfo.FieldManagerInfo.Company,
                    Department = projectCompanyInfo.FieldManagerInfo.Department,
                    Name = projectCompanyInfo.FieldManagerInfo.Name,
                    Rank = projectCompanyInfo.FieldManagerInfo.Rank,
                    Contact = projectCompanyInfo.FieldManagerInfo.Contact,
                };

                this.Memo = projectCompanyInfo.Memo;

                //고정값
                //1. 프로젝트 업체정보 초기값
                this.ProjectManagerInfo = projectCompanyInfo.ProjectManagerInfo;
                // Unlike budget and field manager, these values are assigned directly from the
                // source record and are not rebuilt.
                this.ContractInfo = projectCompanyInfo.ContractInfo;
                this.ProgressStatus = projectCompanyInfo.ProgressStatus;
                this.AsProgressStatus = projectCompanyInfo.AsProgressStatus;
                this.ContractCount = projectCompanyInfo.ContractCount;
                this.IsActive = projectCompanyInfo.IsActive;
                this.AttatchedFileCount = projectCompanyInfo.AttatchedFileCount;

                // A new list is filled from the source. A null or empty source list gives an empty
                // list, so AttatchedFileList is never null after this, and adding or removing
                // files in the dialog does not touch the source's list.
                var atchFileInfoList = new List<FileInfoViewModel>();
                if (!projectCompanyInfo.AttatchedFileList.IsNullOrEmpty())
                {
                    atchFileInfoList.AddRange(projectCompanyInfo.AttatchedFileList);
                }
                this.AttatchedFileList = atchFileInfoList;

                // The existing key and both ids are carried over unchanged. The new branch instead
                // generates a key and sets the maintenance id to 0.
                this.ProjectMaintenaceMapKey = projectCompanyInfo.ProjectMaintenanceMapKey;
                this.ProjectMaintenanceMapId = projectCompanyInfo.ProjectMaintenanceMapId;
                this.ProjectCompanyMapId = projectCompanyInfo.ProjectCompanyMapId;
            }
            else
            {
                // This path is taken for a null argument or a wrapper with no ProjectCompanyInfo.
                logTitle = "등록정보 초기화-신규";
                //신규등록 모드로 전환
                IsEditMode = false;

                //2. 계약(총괄)정보 초기값
                this.ASCompany = ASCompanyList.FirstOrDefault();
                // nowTime comes from DateTime.Today, so ContractDate and StartDate default to
                // midnight of the current day. EndDate is not assigned in this branch and keeps
                // whatever value it had before.
                this.ContractDate = nowTime;
                // The budget starts at 0.00 with the fixed unit string shown. The company defaults
                // to the first entry of ASCompanyList, or null if that list is empty.
                this.ProjectBudget = new BudgetItemInfo
                {
                    BudgetCost = 0.00d,
                    BudgetUnit = "백만원"
                };

                //3. 계약분담(참여)정보 초기값
                this.StartDate = nowTime;
                // The field manager starts empty and the memo is cleared, so nothing left over
                // from an earlier edit carries into a new entry.
                this.FieldManagerInfo = new PersonInChargeViewModel();
                this.Memo = null;

                //4. 프로젝트 업체정보 초기값
                this.ProjectManagerInfo = headerInfo.ProjectManagerInfo;
                // Manager, contract, status, count, active flag and attachments are taken from the
                // header record in the query parameter. A new entry therefore inherits the values
                // of whichever record was last selected in the main table.
                this.ContractInfo = headerInfo.ContractInfo;
                this.ProgressStatus = headerInfo.ProgressStatus;
                this.AsProgressStatus = headerInfo.AsProgressStatus;
                this.ContractCount = headerInfo.ContractCount;
                this.IsActive = headerInfo.IsActive;
                this.AttatchedFileCount = headerInfo.AttatchedFileCount;

                // The attachments are copied the same way as in the edit branch, giving an empty
                // list when the header has none.
                var atchFileInfoList = new List<FileInfoViewModel>();
                if (!headerInfo.AttatchedFileList.IsNullOrEmpty())
                {
                    atchFileInfoList.AddRange(headerInfo.AttatchedFileList);
                }
                this.AttatchedFileList = atchFileInfoList;

                // A new unique key is created on every call, so calling init twice in new mode
                // gives two different keys.
                this.ProjectMaintenaceMapKey = Util.CreateUniqueKeyOnUUID();
                this.ProjectMaintenanceMapId = 0;
                // The company map id is inherited from the header, so the new entry sits under the
                // same project-company mapping as the selected record.
                this.ProjectCompanyMapId = headerInfo.ProjectCompanyMapId;
            }

            // This must run after either branch has set the dialog properties. Otherwise
            // TargetProjectCompanyInfo keeps the empty ProjectCompanyInfo created above.
            UpdateTargetProjectCompanyInfo();

            LogUtil.AddLog(logTitle);
            // ToastAsync is not awaited, so init returns without waiting for the toast.
            Overlay.ToastAsync(logTitle, NotiLevel.NORMAL);
        }
        #endregion [Section #99] 기타 메서드

        #region [Section #100] 이벤트

        #region [140]테이블 ItemsControl
        /// <summary>
        /// ProjectCompanyInfoListVM.RunCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            // Thread id and background flag are logged. The failure alert below is queued with
            // BeginInvoke rather than shown directly from this handler.
            LogUtil.AddLog($"{nameof(RunCompleted)} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult runResult = e.RunResult;

            // Only a failed run reacts here; a successful result is logged and otherwise ignored.
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;

                // The reason is captured by the lambda, and the alert appears once the queued call
                // runs, after this handler has returned.
                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
            }
        }

        /// <summary>
        /// ProjectCompanyInfoListVM.ItemsLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemsLoaded)} / {ProjectCompanyInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (ProjectCompanyInfoListVM is not null)
            {
                // The count is taken before building the status text, so it reflects the items
                // loaded at this point.
                var itemsCount = ProjectCompanyInfoListVM.Items.Count();

                if (ProjectCompanyInfoListVM.PageQueryDelegateParameter != null)
                {
                    // LastPageQueryParam is only overwritten when the table passed a parameter, so
                    // a load without one keeps the previous value.
                    var passedPageParam = LastPageQueryParam = ProjectCompanyInfoListVM.PageQueryDelegateParameter;
                }

                var res = ProjectCompanyInfoListVM.Items.IsNullOrEmpty();

                // Example: 12 items and no AttachedData give "신규 데이터 로드: 12항목 / " with the tail
                // left empty. When AttachedData is set, the literal word AttachedData is appended.
                ProjectCompanyInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(ProjectCompanyInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// ProjectCompanyInfoListVM.ItemCollectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // If ItemCollectionView is null, the change is neither logged nor handled.
            var view = ProjectCompanyInfoListVM.ItemCollectionView;

            if (view != null)
            {
                // OldItems and NewItems print as empty when the event carries no such list, as
                // with a Reset action.
                LogUtil.AddLog($"{nameof(ItemCollectionChanged)} / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var r = ProjectCompanyInfoListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// ProjectCompanyInfoListVM.PersistCellSelection/PersistItemSelection = true 일때 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ItemSelectionChanged(object? sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // The handler is async void, so the table gets control back at the first await in
            // QueryByMaintenanceAsync.
            LogUtil.AddLog($"{nameof(ItemSelectionChanged)} / {ProjectCompanyInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            //Routed Event 방식
            var firstItem = e.Items.FirstOrDefault();
            // Only the first selected item is used. An empty selection changes nothing, leaving
            // the previous selection and maintenance table in place.
            if (firstItem != null)
            {
                // Shows the project name and map id joined by a slash, for example "A/17".
                ProjectCompanyInfoListVM.PaginationInfo = $"{firstItem.Payload.ProjectCompanyInfo.ProjectName}/{firstItem.Payload.ProjectCompanyInfo.ProjectCompanyMapId}";

                SelectedProjectCompanyInfo = firstItem.Payload;

                // The selected record becomes the query parameter's ASCompanyProjectCompanyInfo.
                // That is the header InitTargetASCompanyInfo reads, so row selection decides the
                // defaults of a later new entry.
                QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;

                // The maintenance table is reloaded for the selected record using the parameter
                // set just above.
                await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
            }
        }

        /// <summary>
        /// 현재 버튼 Type View에서는 처리 안함
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // The status text is built from all CheckedItems of the table, not only the items in
            // this event, with their project names joined by commas through AggregatedPrint.
            LogUtil.AddLog($"{nameof(ItemCheckedChanged)} / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var firstItem = e.Items.FirstOrDefault();

            //Checkbox or Button 처리
            ProjectCompanyInfoListVM.PaginationInfo = ProjectCompanyInfoListVM.CheckedItems.Select(i => i.Payload.ProjectCompanyInfo.ProjectName).AggregatedPrint(false, ",", 1, "항목");
        }

        /// <summary>
        /// 셀 선택 변경시 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"{nameof(SelectedCellCollectionChanged)} / {ProjectCompanyInfoListVM.SelectionMode} / {ProjectCompanyInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // These defaults are what remain when the current cell is invalid. In that case only
            // the first log line is written.
            var currentCellDisplayIndex = -1;
            var currentCellIsFrozen = false;
            string? currentCellDisplayNname = null;
            SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>? selectedRowItemByCell = null;

            DataGridCellInfo currentCellInfo = ProjectCompanyInfoListVM.CurrentCell;
            if (currentCellInfo.IsValid)
            {
                DataGridColumn col = currentCellInfo.Column;
                var cellItem = currentCellInfo.Item;

                // The as cast yields null when the row item is not a SelectableItemViewModel of
                // this payload type.
                selectedRowItemByCell = cellItem as SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>;

                currentCellIsFrozen = col.IsFrozen;
                currentCellDisplayIndex = col.DisplayIndex;
                // Columns with no header, such as template columns, are logged under the name
                // TemplateCol.
                currentCellDisplayNname = (col.Header?.ToString()) ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={currentCellDisplayIndex} / displanName={currentCellDisplayNname} / isFrozen={currentCellIsFrozen}");
            }

            // SelectedProjectCompanyInfo is only changed when selection is by cell, and it becomes
            // null if the cell was invalid or its row item failed the cast. Unlike row selection,
            // this does not start a maintenance query.
            if (ProjectCompanyInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedProjectCompanyInfo = selectedRowItemByCell?.Payload;
            }
        }

        /// <summary>
        ///SelectionUnit == CellOrRowHeader 일때 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            // Double-click only writes log lines and changes no state.
            LogUtil.AddLog($"{nameof(CellDoubleClick)} / {ProjectCompanyInfoListVM.SelectionMode} / {ProjectCompanyInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // RowItem is the row's payload and may be null. The project name is logged only when
            // it is present.
            var valueByRowEvent = e.RowItem;
            var currentTupleByCell = e.Cells.FirstOrDefault();
            var info = currentTupleByCell.IsValid;
            var columnByCell = currentTupleByCell.Column;
            var itemByCell = currentTupleByCell.Item;
            var currentCellIsFrozen = columnByCell.IsFrozen;
            var currentCellDisplayIndex = columnByCell.DisplayIndex;
            // The header object is logged as is, with TemplateCol used when there is none.
            var currentCellDisplayName = columnByCell.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={currentCellDisplayIndex} / displanName={currentCellDisplayName} / isFrozen={currentCellIsFrozen}");

            if (valueByRowEvent is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={valueByRowEvent.ProjectCompanyInfo.ProjectName}");
            }
        }
        #endregion [140] 테이블 ItemsControl

        #region [141]Bookmark
        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion [141]Bookmark

        #region [150]테이블 ItemsControlByMaintenance

        /// <summary>
        /// ProjectCompanyInfoListByMaintenanceVM.RunCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunCompletedByMaintenance(object? sender, RunResultEventArgs e)
        {
            // Same handling as RunCompleted, applied to the maintenance table: a failure reason is
            // shown in an alert queued with BeginInvoke.
            LogUtil.AddLog($"{nameof(RunCompleted)} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
            }
        }

        /// <summary>
        /// ProjectCompanyInfoListByMaintenanceVM.ItemsLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsLoadedByMaintenance(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemsLoaded)} / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (ProjectCompanyInfoListByMaintenanceVM is not null)
            {
                var itemsCount = ProjectCompanyInfoListByMaintenanceVM.Items.Count();

                if (ProjectCompanyInfoListByMaintenanceVM.PageQueryDelegateParameter != null)
                {
                    // Works like ItemsLoaded, but stores the parameter in
                    // LastPageQueryParamByMaintenance, so the page parameters of the two tables
                    // are kept apart.
                    var passedPageParam = LastPageQueryParamByMaintenance = ProjectCompanyInfoListByMaintenanceVM.PageQueryDelegateParameter;
                }

                var res = ProjectCompanyInfoListByMaintenanceVM.Items.IsNullOrEmpty();

                // Builds the same count text as the main table, written to the maintenance table's
                // PaginationInfo.
                ProjectCompanyInfoListByMaintenanceVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(ProjectCompanyInfoListByMaintenanceVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// ProjectCompanyInfoListByMaintenanceVM.ItemCollectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChangedByMaintenance(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Without an ItemCollectionView the maintenance table's change is skipped, as in
            // ItemCollectionChanged.
            var view = ProjectCompanyInfoListByMaintenanceVM.ItemCollectionView;

            if (view != null)
            {
                LogUtil.AddLog($"{nameof(ItemCollectionChanged)} / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var r = ProjectCompanyInfoListByMaintenanceVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// ProjectCompanyInfoListByMaintenanceVM.PersistCellSelection/PersistItemSelection = true 일때 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChangedByMaintenance(object? sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // Unlike the main table, selecting a maintenance row only records the choice and
            // starts no query.
            LogUtil.AddLog($"{nameof(ItemSelectionChanged)} / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            //Routed Event 방식
            var firstItem = e.Items.FirstOrDefault();
            if (firstItem != null)
            {
                // Shows the project name and map id of the first selected row, in the same format
                // as the main table.
                ProjectCompanyInfoListByMaintenanceVM.PaginationInfo = $"{firstItem.Payload.ProjectCompanyInfo.ProjectName}/{firstItem.Payload.ProjectCompanyInfo.ProjectCompanyMapId}";

                // The record goes to SelectedProjectCompanyInfoByMaintenance, a separate field
                // from SelectedProjectCompanyInfo. Choosing a maintenance row therefore leaves the
                // main table's selection and the query parameter untouched.
                SelectedProjectCompanyInfoByMaintenance = firstItem.Payload;
            }
        }
        #endregion [150]테이블 ItemsControlByMaintenance
        #endregion [Section #100] 이벤트
    }
}
