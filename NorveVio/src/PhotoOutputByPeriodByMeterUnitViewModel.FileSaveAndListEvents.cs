/*
 * Exports photo attachments to disk for a list of customer records and wires up the event handlers
 * of the dialog's lists. SaveFileItems groups the attached files by their (SuyPkMain,
 * MaintenanceKey) pair into AttatchedFileByPhotoListDict. It reads the checked grid columns from
 * MainVM to decide how subfolder names are built. Then, on a worker thread inside
 * RunActionInProgressAsync, it walks the records, writes each matching file's bytes under
 * AttatchedFilesVM.FileSaveFolderPath and gathers failures for a closing summary dialog, with
 * IsPathInsideFolder checking every target path first. CreateDataGridColumnFilterListViewModel
 * builds a checkable column list whose check states are written back into MainVM.AppConfig, and
 * the remaining handlers log list events and update PaginationInfo, LastPageQueryParam and
 * SelectedSuyongga.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using Google.Protobuf;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Path = System.IO.Path;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
    {
        /// <summary>
        /// Both inputs must be non-empty; otherwise the error is logged, shown through
        /// DialogManager.Alert, and the method returns before anything is cleared or written. The
        /// record list drives the loop and the file list serves only as a lookup, so a file whose
        /// key pair matches no record is never written.
        /// </summary>
        public async Task SaveFileItems(IEnumerable<FileInfoViewModel> attatchedFileList, IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
        {
            #region 컨트럴러 검사
            string logStr = null;

            if (attatchedFileList.IsNullOrEmpty())
            {
                logStr = $"attatchedFileList is NULL";
                LogUtil.AddLog(logStr, LogType.ERROR);
                DialogManager.Alert(Overlay, logStr);
                return;
            }

            if (suyonggaList.IsNullOrEmpty())
            {
                logStr = $"suyonggaList is NULL";
                LogUtil.AddLog(logStr, LogType.ERROR);
                DialogManager.Alert(Overlay, logStr);
                return;
            }
            #endregion

            AttatchedFileByPhotoListDict.Clear();

            // Rebuilt on each call from the current file list, keyed by the same (SuyPkMain,
            // MaintenanceKey) tuple the loop looks up later; GroupBy keeps every file that shares
            // a pair together in one list.
            AttatchedFileByPhotoListDict = attatchedFileList
                .GroupBy(i => (i.SuyPkMain, i.MaintenanceKey))
                .ToDictionary(
                    g => g.Key,
                    g => g.ToList()
                );

            // The three flags mirror the checked grid columns and choose, in a fixed order, the
            // parts of each record's subfolder name: city display name, then customer number, then
            // SuyonggaNumber. The city part also needs MainVM.HasSiGunGuList to be true.
            var useSiGunGu = false;
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
            {
                if (MainVM.HasSiGunGuList)
                {
                    useSiGunGu = true;
                }
            }

            var useCustomerNumber = false;
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
            {
                useCustomerNumber = true;
            }

            var useSuyonggaNumber = false;
            // Either the 수용가번호 or the 관리번호 column turns on the SuyonggaNumber part.
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) ||
                MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))
            {
                useSuyonggaNumber = true;
            }

            string saveFilePath = null;
            string newFileName = null;
            var isAllFileSaved = true;
            var saveFailList = new List<string>();
            // Counted from the attached files, not from the records; the closing summary derives
            // its success count from this value.
            var targetFileCount = attatchedFileList.Count();

            // The closing toast and dialog run only after this await completes, so by then
            // isAllFileSaved and saveFailList hold the results of the whole run.
            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                progress?.Report($"{Res.common_Begin}");

                #region 실제 파일 저장                                        
                if (!suyonggaList.IsNullOrEmpty())
                {
                    // Grouping by SuyPkMain lets dupItems, created fresh for each group, number
                    // the repeated records of one key starting at 1.
                    var suyGroup = suyonggaList.GroupBy(i => i.SuyonggaInfo.SuyPkMain);

                    // All folder and file writes happen on a thread-pool thread started by
                    // Task.Run.
                    await Task.Run(() =>
                    {
                        foreach (var group in suyGroup)
                        {
                            var dupItems = new Dictionary<string, int>();

                            foreach (var item in group)
                            {
                                // Null records are skipped without being added to saveFailList.
                                if (item == null) continue;

                                var suyPkMain = item.SuyonggaInfo?.SuyPkMain;

                                var maintenanceKey = item.HistoryBySuyonggaMaintenance?.MaintenanceKey;

                                #region Validation
                                if (string.IsNullOrWhiteSpace(suyPkMain))
                                {
                                    LogStr = $"suyPkMain" + $"{suyPkMain}" + " is NULL";
                                    LogUtil.AddLog(LogStr, LogType.ERROR);
                                    isAllFileSaved = false;
                                    saveFailList.Add(LogStr);
                                    continue;
                                }
                                #endregion

                                // The count runs over the whole record list, so any key that
                                // appears more than once gets a duplicate index. Example: three
                                // records share key K, so within K's group they get indexes 1, 2
                                // and 3 in iteration order, and their subfolder names end with
                                // _중복_1, _중복_2 and _중복_3.
                                var isDuplicatedSuyonggaData = suyonggaList.Count(i => i.SuyonggaInfo.SuyPkMain == suyPkMain) > 1;

                                var duplicateIndex = 0;

                                if (isDuplicatedSuyonggaData)
                                {
                                    if (dupItems.ContainsKey(suyPkMain))
                                    {
                                        dupItems[suyPkMain] += 1;
                                    }
                                    else
                                    {
                                        dupItems[suyPkMain] = 1;
                                    }

                                    duplicateIndex = dupItems[suyPkMain];
                                }

                                // Example of the name built below: with all three flags on and a
                                // record whose city name is A, customer number 123 and
                                // SuyonggaNumber 456, the name becomes A_123_456. A blank part is
                                // skipped and the next present part becomes the first, so no stray
                                // underscore appears between parts.
                                string subFolderName = null;

                                if (useSiGunGu)
                                {
                                    if (!string.IsNullOrWhiteSpace(item.CityCdInfo?.MstDisplayName))
                                    {
                                        subFolderName = item.CityCdInfo.MstDisplayName;
                                    }
                                }

                                if (useCustomerNumber)
                                {
                                    if (!string.IsNullOrWhiteSpace(item.SuyonggaInfo?.CustomerNumber))
                                    {
                                        // 첫번째
                                        if (string.IsNullOrWhiteSpace(subFolderName))
                                        {
                                            subFolderName = item.SuyonggaInfo.CustomerNumber;
                                        }
                                        // 이후
                                        else
                                        {
                                            subFolderName += $"_{item.SuyonggaInfo.CustomerNumber}";
                                        }
                                    }
                                }

                                if (useSuyonggaNumber)
                                {
                                    if (!string.IsNullOrWhiteSpace(item.SuyonggaInfo?.SuyonggaNumber))
                                    {
                                        // 첫번째
                                        if (string.IsNullOrWhiteSpace(subFolderName))
                                        {
                                            subFolderName = item.SuyonggaInfo.SuyonggaNumber;
                                        }
                                        // 이후
                                        else
                                        {
                                            subFolderName += $"_{item.SuyonggaInfo.SuyonggaNumber}";
                                        }
                                    }
                                }

                                // The duplicate suffix is appended last; if every earlier part was
                                // blank, the name is only the suffix and so begins with an
                                // underscore.
                                if (isDuplicatedSuyonggaData)
                                {
                                    if (string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        subFolderName = $"_중복_{duplicateIndex:N0}";
                                    }
                                    else
                                    {
                                        subFolderName += $"_중복_{duplicateIndex:N0}";
                                    }
                                }

                                // Reset to the base folder for each record, so a record's
                                // subfolder is combined onto the base and never onto the previous
                                // record's folder.
                                var saveBaseFolerPath = AttatchedFilesVM.FileSaveFolderPath;

                                #region 해당 파일이 없는 경우는 폴더만 생성
                                // A record with no maintenance history has no key to find photos
                                // by. It is counted as a failure and, when its subfolder name is
                                // valid, an empty folder with the (사진없음) suffix is created so the
                                // record still shows up on disk.
                                if (string.IsNullOrWhiteSpace(maintenanceKey))
                                {
                                    LogStr = $"maintenanceKey" + $"{maintenanceKey}" + " is NULL";
                                    LogUtil.AddLog(LogStr, LogType.ERROR);
                                    isAllFileSaved = false;
                                    saveFailList.Add(LogStr);

                                    //// 서브폴더 생성
                                    if (!string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        // A name that fails IsValidFolderName is only logged, and
                                        // no folder is created for this record.
                                        if (subFolderName.IsValidFolderName())
                                        {
                                            subFolderName += $" (사진없음)";

                                            saveBaseFolerPath = Path.Combine(saveBaseFolerPath, subFolderName);

                                            // 타겟 폴더가 없는 경우는 만들어줌
                                            if (!string.IsNullOrWhiteSpace(saveBaseFolerPath) && !Directory.Exists(saveBaseFolerPath))
                                            {
                                                System.IO.Directory.CreateDirectory(saveBaseFolerPath);
                                            }
                                        }
                                        else
                                        {
                                            LogStr = $"subFolderName is INVALID! = " + $"{subFolderName}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                        }
                                    }

                                    continue;
                                }
                                #endregion

                                // 파일 정보 조회
                                if (AttatchedFileByPhotoListDict.TryGetValue((suyPkMain, maintenanceKey), out var attatchedFiles) && !attatchedFiles.IsNullOrEmpty())
                                {
                                    // 서브폴더 생성
                                    if (!string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        // Unlike the branches for records without photos, no
                                        // Directory.CreateDirectory call is made here. A name that
                                        // fails the check is logged, and the files are then
                                        // written straight into the base folder.
                                        if (subFolderName.IsValidFolderName())
                                        {
                                            saveBaseFolerPath = Path.Combine(saveBaseFolerPath, subFolderName);
                                        }
                                        else
                                        {
                                            LogStr = $"targetFileName is INVALID! = " + $"{subFolderName}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                        }
                                    }

                                    // Each check below that fails adds an entry to saveFailList
                                    // and moves on to the next file, so one bad file does not stop
                                    // the others from being written.
                                    foreach (var fileItem in attatchedFiles)
                                    {
                                        if (fileItem == null)
                                        {
                                            LogStr = $"fileItem is NULL";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }

                                        // Entries that carry only metadata have no bytes to write
                                        // and are counted as failures.
                                        if (fileItem.IsFileMetaDataExistsOnly)
                                        {
                                            LogStr = $"실제 파일 데이터가 없습니다(파일 메타데이터만 존재)! fileItem={fileItem}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }

                                        if (fileItem.FileData.IsNullOrEmpty())
                                        {
                                            LogStr = $"fileItem is NULL or EMPTY! fileItem={fileItem}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }

                                        // Without a FileName, the name is built from the current
                                        // time in yyyyMMddHHmmss form, a hyphen, the FileKey, a
                                        // dot and the FileType.
                                        if (string.IsNullOrWhiteSpace(fileItem.FileName))
                                        {
                                            newFileName = $"{DateTime.Now.ToString("yyyyMMddHHmmss-")}" +
                                                $"{fileItem.FileKey}" +
                                                $".{fileItem.FileType}";

                                            saveFilePath = Path.Combine(saveBaseFolerPath, newFileName);
                                        }
                                        else
                                        {
                                            // Otherwise the DisplayName is used, with / and \
                                            // replaced by _ so that it stays a single path
                                            // segment; the FileType is added as an extension only
                                            // when DisplayName has none.
                                            saveFilePath = Path.Combine(saveBaseFolerPath, fileItem.DisplayName.Replace('/', '_').Replace('\\', '_'));


                                            if (string.IsNullOrEmpty(Path.GetExtension(fileItem.DisplayName)))
                                            {
                                                saveFilePath += $".{fileItem.FileType}";
                                            }
                                        }

                                        // Rejects any resolved path that lands outside the chosen
                                        // folder, for example a DisplayName of .. that resolves to
                                        // the parent of saveBaseFolerPath.
                                        if (!IsPathInsideFolder(saveBaseFolerPath, saveFilePath))
                                        {
                                            LogStr = $"saveFilePath is INVALID! = " + $"{saveFilePath}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }

                                        // Only a null result is treated as a failed write; any
                                        // other return value counts as saved.
                                        var resultFilePath = Util.ConvertByteArrayToFile(fileItem.FileData, saveFilePath, true);

                                        if (resultFilePath == null)
                                        {
                                            isAllFileSaved = false;
                                            saveFailList.Add($"{fileItem}");
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    // No files exist under this record's key pair: the same empty
                                    // folder with the (사진없음) suffix is created, but in this case
                                    // nothing is added to saveFailList and isAllFileSaved stays
                                    // unchanged.
                                    if (!string.IsNullOrWhiteSpace(subFolderName))
                                    {
                                        if (subFolderName.IsValidFolderName())
                                        {
                                            subFolderName += $" (사진없음)";

                                            saveBaseFolerPath = Path.Combine(saveBaseFolerPath, subFolderName);

                                            // 타겟 폴더가 없는 경우는 만들어줌
                                            if (!string.IsNullOrWhiteSpace(saveBaseFolerPath) && !Directory.Exists(saveBaseFolerPath))
                                            {
                                                System.IO.Directory.CreateDirectory(saveBaseFolerPath);
                                            }
                                        }
                                        else
                                        {
                                            LogStr = $"subFolderName is INVALID! = " + $"{subFolderName}";
                                            LogUtil.AddLog(LogStr, LogType.ERROR);
                                        }
                                    }
                                }
                            }
                        }
                    });
                }
                #endregion

                progress?.Report($"{Res.common_End}");
            }
            , Res.common_FileSave, true);

            // The toast is shown whether or not anything failed; the dialog that follows tells the
            // two outcomes apart.
            LogStr = $"파일저장이 완료되었습니다!";

            Overlay.ToastAsync(LogStr, NotiLevel.NORMAL);

            if (!isAllFileSaved)
            {
                string failFileListStr = null;

                // Each failure entry is put on its own line prefixed with " -"; the string starts
                // as null, and appending to it produces a string starting with the first entry's
                // line break.
                foreach (var saveItem in saveFailList)
                {
                    failFileListStr += "\r\n -" + saveItem;
                }

                // The success count is derived, not counted: for example, 10 attached files and 3
                // failure entries are reported as 7 successes and 3 failures.
                var failCount = saveFailList.Count();
                var sucessCount = targetFileCount - failCount;

                LogStr = $"{Res.common_FileSaveFailed} \r\n" +
                    $"- 성공:{sucessCount}개 \r\n" +
                    $"- 실패:{failCount}개 \r\n" +
                    $"- {failFileListStr}";
                LogUtil.AddLog(LogStr, LogType.ERROR);

                DialogManager.Alert(Overlay, LogStr);
            }
            else
            {
                // When nothing failed, the message reports targetFileCount as the number of saved
                // files.
                LogStr = $"{Res.common_FileSave} {Res.common_Success}" + "\r\n" + $"- {targetFileCount}개";
                LogUtil.AddLog(LogStr);

                DialogManager.DisplayMessage(Overlay, LogStr);
            }

            LogStr = null;
        }

        /// <summary>
        /// Builds a checkable list of grid columns for one filter target from
        /// MainVM.AppConfig.DataGridColumnFilteListDict, showing each ColumnName and grouping items
        /// by ColumnGroup. Any exception is logged with its type, message and stack trace, and an
        /// empty list view model with no owner is returned instead, so callers always get an object
        /// back.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.ColumnName;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        return item.ColumnGroup;
                    },
                };

                // Every column is listed (DataColumnItem carries no "selectable" flag).
                listVM.Filter = i => { return true; };

                // Initialization comes before the handler is attached and before data is loaded
                // into the list.
                listVM.InitiaizeVM();

                // On every check change, the check state of each column is written back to the
                // list kept in AppConfig (DataColumnItem holds no display order).
                listVM.ItemCheckedChanged += (s, e) =>
                {
                    // Each listed column is matched to its config entry by ColumnType through
                    // FirstOrDefault; a column with no matching entry is left alone.
                    foreach (var item in listVM.Items)
                    {
                        var data = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget].FirstOrDefault(i =>
                        {
                            return i.ColumnType == item.Payload.ColumnType;
                        });

                        if (data == null)
                        {
                            continue;
                        }

                        data.IsSelected = item.IsSelected;
                    }
                };

                // When this list is null or empty, the problem is only logged and the returned
                // list stays without items.
                var columnFilterListFromDB = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!columnFilterListFromDB.IsNullOrEmpty())
                {
                    listVM.LoadData(columnFilterListFromDB);

                    // After loading, each item takes its check state from the config entry with
                    // the same ColumnType, and that state is set on both the item and its Payload.
                    foreach (var item in listVM.Items)
                    {
                        foreach (var dto in columnFilterListFromDB)
                        {
                            if (dto.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = dto.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks, ignoring case, that the target starts
        /// with the base folder followed by a separator. The trailing separator keeps a sibling
        /// such as C:\Out2\a.jpg from passing for the base C:\Out. An empty base falls back to the
        /// current directory, and any exception while resolving paths yields false.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            try
            {
                var fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? Directory.GetCurrentDirectory() : baseFolder);
                if (!Path.EndsInDirectorySeparator(fullBase))
                {
                    fullBase += Path.DirectorySeparatorChar;
                }

                var fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only failed runs produce visible output: the Reason is shown in an alert posted through
        /// BeginInvoke, while a successful run is only logged.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;

            if (runResult.IsSuccess == false)
            {
                string errLog = null;

                errLog = runResult.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// After a page of items loads, the page query parameter is kept in LastPageQueryParam
        /// whenever one is set, and PaginationInfo shows the loaded item count and whether
        /// AttachedData is present.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var resultCount = SuyonggaTotalInfoListVM.Items.Count();

                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {resultCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        /// <summary>
        /// Only logs the change details and the current thread; nothing is logged when
        /// ItemCollectionView is null.
        /// </summary>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var view = SuyonggaTotalInfoListVM.ItemCollectionView;

            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        /// <summary>
        /// Only the first selected item is used: its SuyonggaTitle and MeterManId fill
        /// PaginationInfo and its Payload becomes SelectedSuyongga. An empty selection leaves both
        /// unchanged.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var firstItem = e.Items.FirstOrDefault();

            if (firstItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{firstItem.Payload.SuyonggaInfo.SuyonggaTitle}/{firstItem.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = firstItem.Payload;
            }
        }
    }
}
