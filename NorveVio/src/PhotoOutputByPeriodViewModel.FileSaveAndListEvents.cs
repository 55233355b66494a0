/*
 * Writes downloaded photo attachments to disk in per-customer subfolders, and sets up the column
 * filter list and list event handlers for the period photo-output dialog. SaveFileItems indexes
 * the attachments by (SuyPkMain, MaintenanceKey). It then walks the customer rows, grouped by
 * SuyPkMain, on a worker task inside a progress run. For each row it builds a folder name from the
 * grid columns the user has checked, writes the matching files, and finally reports a success or
 * failure summary. CreateDataGridColumnFilterListViewModel builds a checkable column list whose
 * check changes are copied back into the app config list for one filter target. The other handlers
 * log run, load, collection and selection events and update PaginationInfo, LastPageQueryParam and
 * SelectedSuyongga, with the shared LogStr field reused as scratch text throughout.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Path = System.IO.Path;


namespace NorveVio
{
    /// <summary>
    /// from class PhotoOutputByPeriodViewModel
    /// </summary>
    public partial class PhotoOutputByPeriodViewModel: DialogViewModel
    {
		// 사진저장할 파일 가져오기
        #region : SaveFileItems
        public async Task SaveFileItems(IEnumerable<FileInfoViewModel> attatchedFileList, IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
        {
            // Both inputs must be non-empty. If either is null or empty, the problem is logged and
            // shown in an alert, and the method returns before touching the disk or the attachment
            // dictionary.
            string failMsg = null;

            //1. 이미 다운 받은 첨부파일 처리
            if (attatchedFileList.IsNullOrEmpty())
            {
                failMsg = $"{nameof(attatchedFileList)} is NULL";
                LogUtil.AddLog(failMsg, LogType.ERROR);
                DialogManager.Alert(this.Overlay, failMsg);
                return;
            }

            //2. 사진 리스트 처리
            if (suyonggaList.IsNullOrEmpty())
            {
                failMsg = $"{nameof(suyonggaList)} is NULL";
                LogUtil.AddLog(failMsg, LogType.ERROR);
                DialogManager.Alert(this.Overlay, failMsg);
                return;
            }


            //1. 다운로드 목록의 경우 SuyPkMain과 MaintenanceKey를 키로 Dictionary에 매핑
            AttatchedFileByPhotoListDict.Clear();
            // Each (SuyPkMain, MaintenanceKey) pair maps to every attachment that shares it, so a
            // row's photos are found later with one lookup. Several files with the same pair end
            // up in the same list rather than colliding on the key.
            AttatchedFileByPhotoListDict = attatchedFileList
                .GroupBy(i => (i.SuyPkMain, i.MaintenanceKey))
                .ToDictionary(g => g.Key, g => g.ToList());


            //2. 사진 이외의 폴더 그룹화 관련 기능을 정리해보자!

            // 시군구
            bool useSiGunGu = false;
            // The district name becomes part of the folder name only when its column is checked
            // and the site actually has a district list; the checked column alone is not enough.
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
            {
                if (MainVM.HasSiGunGuList)
                {
                    useSiGunGu = true;
                }               
            }

            // 고객번호
            bool useCustomerNumber = false;
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
            {
                useCustomerNumber = true;
            }

            // 수용가번호
            bool useSuyonggaNumber = false;
            // Checking either DataColumnType.수용가번호 or DataColumnType.관리번호 turns on the same
            // SuyonggaNumber segment of the folder name.
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))
            {
                useSuyonggaNumber = true;
            }


            //3. 파일 저장
            string saveFilePath = null;
            string newFileName = null;
            bool isAllFileSaved = true;
            List<string> saveFailList = new List<string>();
            // The success count in the failure summary is derived from this attachment count minus
            // the number of failure entries collected below.
            int targetFileCount = attatchedFileList.Count();
            // isAllFileSaved and saveFailList are captured by the closures and read again after
            // this await, so the summary below sees their state after the whole loop has finished.
            await RunActionInProgressAsync(asyncAction: async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                progress?.Report(Res.common_Begin ?? "");

                if (!suyonggaList.IsNullOrEmpty())
                {
                    // Rows are grouped by SuyPkMain so that rows repeating the same key are
                    // processed together and numbered by one counter.
                    var suyGroup = suyonggaList.GroupBy(i => i.SuyonggaInfo.SuyPkMain);

                    // The file and directory work runs on a thread-pool task, off the thread that
                    // started the progress run.
                    await Task.Run(() =>
                    {
                        foreach (var gr in suyGroup)
                        {
                            // A new counter for each group means duplicate numbering starts at 1
                            // again for every SuyPkMain.
                            Dictionary<string, int> duplicateCounter = new Dictionary<string, int>();

                            foreach (var suy in gr)
                            {
                                // Null rows are skipped without being recorded as failures.
                                if (suy == null) continue;

                                var suyPkMain = suy.SuyonggaInfo?.SuyPkMain;
                                var maintenanceKey = suy.HistoryBySuyonggaMaintenance?.MaintenanceKey;

                                // A row without SuyPkMain cannot be matched to any attachment, so
                                // it is recorded as a failure and skipped.
                                if (string.IsNullOrWhiteSpace(suyPkMain))
                                {
                                    LogStr = "suyPkMain" + suyPkMain + " is NULL";
                                    LogUtil.AddLog(LogStr, LogType.ERROR);
                                    isAllFileSaved = false;
                                    saveFailList.Add(LogStr);
                                    continue;
                                }

                                //0. 기본사항
                                bool isDup = suyonggaList.Count(i => i.SuyonggaInfo.SuyPkMain == suyPkMain) > 1;

                                // isDup is true when more than one row in the whole input shares
                                // this SuyPkMain, and each such row then gets a running index. For
                                // example, three rows with key A get dupIdx 1, 2 and 3, while a
                                // unique row keeps 0 and gets no suffix.
                                int dupIdx = 0;
                                if (isDup)
                                {
                                    if (duplicateCounter.ContainsKey(suyPkMain))
                                        duplicateCounter[suyPkMain] += 1;
                                    else
                                        duplicateCounter[suyPkMain] = 1;
                                    dupIdx = duplicateCounter[suyPkMain];
                                }


                                //1. 사진이 아닌 폴더 정보 구성
                                //   1) 시군구 정보 (있을 수도 있고 없을 수도 있다)
                                //   2) 수용가 정보

                                string subFolderName = null;

                                // The folder name is assembled in a fixed order: district,
                                // customer number, then SuyonggaNumber, joined with '_'. For
                                // example, district X, customer number 123 and SuyonggaNumber 456
                                // give "X_123_456", and with only the last two enabled the name is
                                // "123_456". Blank values are left out without leaving an extra
                                // separator.
                                if (useSiGunGu)
                                {
                                    if (!string.IsNullOrWhiteSpace(suy.CityCdInfo?.MstDisplayName))
                                    {
                                        subFolderName = suy.CityCdInfo.MstDisplayName ?? "";
                                    }
                                }

                                if (useCustomerNumber)
                                {
                                    if (!string.IsNullOrWhiteSpace(suy.SuyonggaInfo?.CustomerNumber))
                                    {
                                        if (string.IsNullOrWhiteSpace(subFolderName))
                                        {
                                            subFolderName = suy.SuyonggaInfo.CustomerNumber ?? "";
                                        }
                                        else
                                        {
                                            subFolderName = subFolderName + "_" + suy.SuyonggaInfo.CustomerNumber;
                                        }
                                    }
                                }

                                if (useSuyonggaNumber)
                                {
                                    if (!string.IsNullOrWhiteSpace(suy.SuyonggaInfo?.SuyonggaNumber))
                                    {
                                        if (string.IsNullOrWhiteSpace(subFolderName))
                                        {
                                            subFolderName = suy.SuyonggaInfo.SuyonggaNumber ?? "";
                                        }
                                        else
                                        {
                                            subFolderName = subFolderName + "_" + suy.SuyonggaInfo.SuyonggaNumber;
                                        }
                                    }
                                }

                                // Duplicate rows get "_중복_" plus their index so each lands in its
                                // own folder, for example "X_123_456_중복_2". If no other part is
                                // present, the name starts with the suffix itself. N0 prints the
                                // index without decimals.
                                if (isDup)
                                {
                                    if (string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        subFolderName = $"_중복_{dupIdx:N0}";
                                    }
                                    else
                                    {
                                        subFolderName = subFolderName + $"_중복_{dupIdx:N0}";
                                    }
                                    
                                }


                                //2. 실제 파일 저장
                                string targetFolderPath = AttatchedFilesVM.FileSaveFolderPath;

                                // Without a maintenance key there is no history to look up. The
                                // row is logged as a failure, only an empty "(사진없음)" folder is
                                // created for it, and the row is skipped. If the folder name is
                                // blank, nothing is created.
                                if (string.IsNullOrWhiteSpace(maintenanceKey))
                                {
                                    LogStr = "maintenanceKey" + maintenanceKey + " is NULL";
                                    LogUtil.AddLog(LogStr, LogType.ERROR);
                                    isAllFileSaved = false;
                                    saveFailList.Add(LogStr);

                                    // 이력이 없는 경우
                                    if (!string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        // A name that fails IsValidFolderName is only logged, and
                                        // no folder is made for that row.
                                        if (subFolderName.IsValidFolderName())
                                        {
                                            subFolderName = subFolderName + " (사진없음)";
                                            targetFolderPath = Path.Combine(targetFolderPath, subFolderName);
                                            if (!string.IsNullOrWhiteSpace(targetFolderPath) && !Directory.Exists(targetFolderPath))
                                            {
                                                // 기표시된 수용가에 대한 저장용 폴더 생성
                                                Directory.CreateDirectory(targetFolderPath);
                                            }
                                        }
                                        else
                                        {
                                            LogStr = "subFolderName is INVALID! = " + subFolderName;
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                        }
                                    }
                                    continue;
                                }
                               

                                // Only rows whose (SuyPkMain, MaintenanceKey) pair has at least
                                // one attachment write files. Any other row goes to the "(사진없음)"
                                // branch below.
                                if (AttatchedFileByPhotoListDict.TryGetValue((suyPkMain, maintenanceKey), out var fileList) && !fileList.IsNullOrEmpty())
                                {
                                    // A blank or invalid folder name leaves targetFolderPath at
                                    // the base save folder, so this row's files are written
                                    // directly into it.
                                    if (!string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        if (subFolderName.IsValidFolderName())
                                        {
                                            targetFolderPath = Path.Combine(targetFolderPath, subFolderName);
                                        }
                                        else
                                        {
                                            LogStr = "targetFileName is INVALID! = " + subFolderName;
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                        }
                                    }

                                    foreach (var fileItem in fileList!)
                                    {
                                        // Each unusable item is recorded as a failure and skipped:
                                        // a null entry, an item that carries only metadata, or one
                                        // whose FileData is empty. The row's other files are still
                                        // attempted.
                                        if (fileItem == null)
                                        {
                                            LogStr = "fileItem is NULL";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }
                                        else if (fileItem.IsFileMetaDataExistsOnly)
                                        {
                                            LogStr = $"실제 파일 데이터가 없습니다(파일 메타데이터만 존재)! fileItem={fileItem}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }
                                        else if (fileItem.FileData.IsNullOrEmpty())
                                        {
                                            LogStr = $"fileItem is NULL or EMPTY! fileItem={fileItem}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }

                                        // uniq 
                                        if (string.IsNullOrWhiteSpace(fileItem.FileName))
                                        {
                                            // Without a FileName, the name is built from a
                                            // timestamp to the second, a '-', the FileKey, and the
                                            // FileType as the extension.
                                            newFileName = $"{DateTime.Now.ToString("yyyyMMddHHmmss-")}{fileItem.FileKey}.{fileItem.FileType}";
                                            saveFilePath = Path.Combine(targetFolderPath, newFileName);
                                        }
                                        else
                                        {
                                            // Otherwise DisplayName is passed through
                                            // ToLocalFileName, and FileType is appended only when
                                            // the result has no extension. For type jpg, "photo"
                                            // becomes "photo.jpg", while "photo.png" is kept as it
                                            // is.
                                            string displayFileName = ToLocalFileName(fileItem.DisplayName);
                                            saveFilePath = Path.Combine(targetFolderPath, displayFileName);
                                            if (string.IsNullOrEmpty(Path.GetExtension(displayFileName)))
                                            {
                                                saveFilePath = saveFilePath + $".{fileItem.FileType}";
                                            }
                                        }

                                        // A null result from ConvertByteArrayToFile counts as a
                                        // failed write and is recorded, and the loop moves on to
                                        // the next item.
                                        if (Util.ConvertByteArrayToFile(fileItem.FileData, saveFilePath, true) == null)
                                        {
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    // 이력은 있지만 사진 첨부가 없는 경우
                                    if (!string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        // Here a history exists but no photo was attached. If its
                                        // name is valid, the row gets an empty folder with the
                                        // suffix, such as "X_123_456 (사진없음)".
                                        if (subFolderName.IsValidFolderName())
                                        {
                                            subFolderName = subFolderName + " (사진없음)";
                                            targetFolderPath = Path.Combine(targetFolderPath, subFolderName);
                                            if (!string.IsNullOrWhiteSpace(targetFolderPath) && !Directory.Exists(targetFolderPath))
                                            {
                                                // 기표시된 수용가에 대한 저장용 폴더 생성
                                                Directory.CreateDirectory(targetFolderPath);
                                            }
                                        }
                                        else
                                        {
                                            LogStr = "subFolderName is INVALID! = " + subFolderName;
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                        }
                                    }
                                    continue;
                                }
                            }
                        }
                    });

                }

                progress?.Report(Res.common_End ?? "");

            }, message: Res.common_FileSave);


            // The completion toast is shown in both outcomes, before the success or failure
            // dialog.
            LogStr = $"파일저장이 완료되었습니다!";
            this.Overlay.ToastAsync(LogStr);

            if (!isAllFileSaved)
            {
                string failListLog = null;
                foreach (var failLog in saveFailList)
                {
                    failListLog = failListLog + "\r\n -" + failLog;
                }

                // Every entry in saveFailList counts as a failure, including rows skipped for a
                // missing key, and the count is subtracted from the attachment total. For example,
                // 10 attachments with 2 failure entries report 성공:8개 and 실패:2개, followed by each
                // failure line with a " -" prefix.
                var failCount = saveFailList.Count();
                var successCount = targetFileCount - failCount;
                LogStr = $"{Res.common_FileSaveFailed} \r\n- 성공:{successCount}개 \r\n- 실패:{failCount}개 \r\n- {failListLog}";

                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, LogStr);
            }
            else
            {
                // On success, the message reports targetFileCount, which is the number of
                // attachments passed in.
                LogStr = $"{Res.common_FileSave} {Res.common_Success}\r\n- {targetFileCount}개";
                LogUtil.AddLog(LogStr);
                DialogManager.DisplayMessage(this.Overlay, LogStr);
            }

            // LogStr is shared scratch text, so it is cleared once the summary has been shown.
            LogStr = null;
        }

        /// <summary>
        /// Turns a display name into a single file name. '/' and '\' are replaced with '_' on every
        /// platform, as is any character the platform reports as invalid in file names. For
        /// example, on a platform where ':' is invalid, "a/b:c.jpg" becomes "a_b_c.jpg".
        /// </summary>
        private static string ToLocalFileName(string name)
        {
            char[] chars = name.ToCharArray();
            char[] invalidChars = Path.GetInvalidFileNameChars();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '/' || chars[i] == '\\' || Array.IndexOf(invalidChars, chars[i]) >= 0)
                    chars[i] = '_';
            }
            string fileName = new string(chars);
            // A name made only of dots and whitespace, such as "..", would name the current or
            // parent directory, so its dots become '_' and ".." turns into "__".
            if (fileName.Trim().Trim('.').Length == 0)
                fileName = fileName.Replace('.', '_');
            return fileName;
        }

        #endregion

        #region : 데이터 그리드 컬럼 표시 제어

        /// <summary>
        /// Builds the checkable list of grid columns for one filter target from
        /// AppConfig.DataGridColumnFilteListDict and keeps the list and the config in sync in both
        /// directions.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };
                // The district column is hidden from the filter list when the site has no
                // district list.
                listVM.Filter = item =>
                {
                    if (MainVM.HasSiGunGuList == false)
                    {
                        if (item.ColumnType == DataColumnType.시군구)
                            return false; // 표시하지 않음
                    }
                    return true; // 표시함
                };
                listVM.InitiaizeVM(nameof(CreateDataGridColumnFilterListViewModel));

                // Check changes flow back into the config list: each config item whose ColumnType
                // matches a changed item takes that item's IsSelected, and unchanged columns are
                // left alone. The dictionary is looked up again on each event.
                listVM.ItemCheckedChanged += (s, e) =>
                {
                    // 리스트 뷰모델에서 선택 상태가 변경되었을 때,
                    //원본 적용 추가
                    foreach (var item in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        var changedItem = e.Items.FirstOrDefault(i => i.Payload.ColumnType == item.ColumnType);
                        if (changedItem != null)
                        {
                            item.IsSelected = changedItem.IsSelected;
                        }
                    }
                };

                // From DataGridColumnFilter
                List<DataColumnItem> items = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                // After loading, each list entry and its payload take the IsSelected value stored
                // in config for the same ColumnType, so the list opens with the saved checks.
                if (!items.IsNullOrEmpty())
                {
                    listVM.LoadData(items);
                    foreach (var item in listVM.Items)
                    {
                        foreach (var columnItem in items)
                        {
                            if (columnItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = columnItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    // A null or empty config list is only logged, and the view model is still
                    // returned without items.
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its type, message and stack trace, and an empty
                // view model with no owner is returned instead of rethrowing. This includes the
                // KeyNotFoundException raised when filterTarget is not in the dictionary.
                string logStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(logStr, LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion

        #region : 기타 이벤트 핸들러

        /// <summary>
        /// On a failed run, the Reason is copied into a local and shown in an alert posted through
        /// BeginInvoke rather than directly from this handler's thread. A successful run only
        /// writes the log line.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;
            if (!result.IsSuccess)
            {
                string errLog = null;
                errLog = result.Reason; ;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(this.Overlay, errLog);
                });
            }
        }
        /// <summary>
        /// Records the query parameter of the latest page load and writes a load summary into
        /// PaginationInfo.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {this.SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaTotalInfoListVM != null)
            {
                var count = this.SuyonggaTotalInfoListVM.Items.Count();
                // A null parameter keeps the previous LastPageQueryParam rather than erasing it.
                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    this.LastPageQueryParam = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // The text shows the number of loaded items, followed by "AttachedData" only when
                // attached data is present.
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Only logs the change together with the current view count. Nothing is logged when
        /// ItemCollectionView is null.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var items = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (items != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {items.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {this.SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first item in the event is used. It becomes SelectedSuyongga, and its title
            // and MeterManId are shown as PaginationInfo. An empty item list changes neither.
            var viewItem = e.Items.FirstOrDefault();
            if (viewItem is not null)
            {
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"{viewItem.Payload.SuyonggaInfo.SuyonggaTitle}/{viewItem.Payload.SuyonggaInfo.MeterManId}";
                this.SelectedSuyongga = viewItem.Payload;
            }
        }
        #endregion
    }
}
