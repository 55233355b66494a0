/*
 * Event handlers for the maintenance-side project company grid and for the attachment file
 * lifecycle of a project company. Checking rows refreshes the list's summary text, and cell
 * selection in cell mode drives SelectedProjectCompanyInfoByMaintenance. The file pre-add hook
 * normalises the incoming file argument, stamps each file with the project's maintenance key and
 * audit data, and records the outcome on IsFileAddPreActionDone. On success it copies
 * SelectedProjectCompanyInfo into the maintenance query parameters and re-runs the maintenance
 * query.
 */
using LanvoRix;
using FensaTia;
using MelvaNex;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
    {
        #region [유지관리용 프로젝트업체 정보리스트]
        private void ItemCheckedChangedByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // PaginationInfo is rebuilt from every currently checked row's project name, not from
            // the rows in e, so it reflects the whole checked set after each change.
            ProjectCompanyInfoListByMaintenanceVM.PaginationInfo = ProjectCompanyInfoListByMaintenanceVM.CheckedItems.Select(i => i.Payload.ProjectCompanyInfo.ProjectName).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChangedByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / {ProjectCompanyInfoListByMaintenanceVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel> selectedItem = null;

            // The list's CurrentCell is read rather than e.Cells, so the selection comes from the
            // grid's current cell even when the event carries several cells.
            var firstCell = ProjectCompanyInfoListByMaintenanceVM.CurrentCell;
            if (firstCell.IsValid)
            {
                var cellColumn = firstCell.Column;
                selectedItem = firstCell.Item as SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>;

                isFrozen = cellColumn.IsFrozen;
                displayIndex = cellColumn.DisplayIndex;
                // A column without a header is logged as "TemplateCol".
                displanName = cellColumn.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // The selected project changes only in cell selection mode. If CurrentCell is not
            // valid there, selectedItem stays null and SelectedProjectCompanyInfoByMaintenance is
            // set to null.
            if (ProjectCompanyInfoListByMaintenanceVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedProjectCompanyInfoByMaintenance = selectedItem?.Payload;
            }

        }

        private async void CellDoubleClickByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / {ProjectCompanyInfoListByMaintenanceVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;

            // Only the first double-clicked cell is inspected, and only for logging; an invalid
            // cell skips the column details.
            var firstCell = e.Cells.FirstOrDefault();
            if (firstCell.IsValid)
            {
                var cellColumn = firstCell.Column;
                var selectedItem = firstCell.Item;

                bool isFrozen = cellColumn.IsFrozen;
                int displayIndex = cellColumn.DisplayIndex;
                string displanName = cellColumn.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // The row item is logged independently of the cell, so a row can still be reported
            // when no valid cell came with the event.
            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.ProjectCompanyInfo.ProjectName);
            }
        }

        private void BookMarkStatusChangedByMaintenance(object sender, BookMarkStatusChangedEventArgs e)
        {

        }
        #endregion [유지관리용 프로젝트업체 정보리스트]

        //파일추가시 전처리
        private async Task OnFileAddPre(ProjectCompanyInfoDtoViewModel projectCompanyInfo, object obj)
        {
            string logStr = $"파일 추가 전처리!";
            LogUtil.AddLog(logStr);
            Overlay.ToastAsync(logStr);
            List<FileInfoViewModel> fileList = new List<FileInfoViewModel>();

            // The argument may be a single file or a sequence of files. Anything else, including
            // null, marks the pre-action as not done and returns before any file is touched.
            if (obj is FileInfoViewModel fileInfo)
            {
                fileList.Add(fileInfo);
            }
            else if (obj is IEnumerable<FileInfoViewModel> fileInfos)
            {
                fileList.AddRange(fileInfos);
            }
            else
            {
                projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionDone = false;
                logStr = $"obj Type Mismatch:{obj}";
                LogUtil.AddLog(logStr);
                Overlay.ToastAsync(logStr);
                return;
            }

            string errorLog = null;
            // One timestamp is taken before the loop so every file in the batch gets the same
            // audit time.
            DateTime time = DateTime.Now;
            // An empty sequence skips the stamping loop but still reaches the success branch
            // below.
            if (!fileList.IsNullOrEmpty())
            {
                foreach (var file in fileList)
                {
                    // Each file is tagged with the project's maintenance map key, which ties the
                    // attachment to this project company.
                    file.CustomKey = projectCompanyInfo.ProjectMaintenanceMapKey;
                    file.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, time: time, userInfo: UserInfo, updateSaveInfo: false);
                }
            }

            await RunActionInProgressAsync(async (progress) =>
            {
            }, FensaTia.Localization.Res.common_OnQuery);

            // A non-blank errorLog marks the pre-action as not done, writes the message as an
            // ERROR log entry and shows it in an alert. Otherwise the flag is set to true and the
            // maintenance list is queried again.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionDone = false;
                logStr = $"파일 추가 전처리 실패! obj={obj}";
                LogUtil.AddLog(logStr);
                Overlay.ToastAsync(logStr);
                LogUtil.AddLog(errorLog, LogType.ERROR);
                DialogManager.Alert(Overlay, errorLog);
            }
            else
            {
                projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionDone = true;
                logStr = $"파일 추가 전처리 성공! obj={obj}";
                LogUtil.AddLog(logStr);
                Overlay.ToastAsync(logStr);

                //20250102 파일첨부 다이얼로그 종료시 쿼리파라메터 코드기준정보 바인딩시 SelectionChanged 이벤트가 발생되면서 기타입력부분에 값이 초기화 되는 이슈있어서,
                //추가가 성공했다면 쿼리파라메터를 다시 설정하고 쿼리를 실행함
                QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;
                // The query is awaited, so callers awaiting this hook resume only after the
                // maintenance list has been refreshed.
                await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
            }
        }

        private async Task OnFileAdded(object obj)
        {
            // The post-add, post-remove and post-download hooks only write a log entry and show a
            // toast. Their argument is not read.
            string logStr = $"파일 추가 후처리!";
            LogUtil.AddLog(logStr);
            Overlay.ToastAsync(logStr);
        }

        private async Task OnFileRemoved(object obj)
        {
            string logStr = $"파일 삭제 후처리!";
            LogUtil.AddLog(logStr);
            Overlay.ToastAsync(logStr);
        }

        private async Task OnFileDownloaded(object obj)
        {
            string logStr = $"파일 다운로드 후처리!";
            LogUtil.AddLog(logStr);
            Overlay.ToastAsync(logStr);
        }
    }
}
