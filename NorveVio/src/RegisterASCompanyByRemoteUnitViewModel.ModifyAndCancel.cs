/*
 * Handles the edit and cancel commands for maintenance-company entries and loads the attached
 * files of the company whose file panel is open. Modify accepts exactly one selected row of type
 * ASCompanyProjectCompanyInfoDtoViewModel, turns on IsEditMode and passes that row to
 * InitTargetASCompanyInfo. Cancel passes null to the same method. Both command handlers log and
 * swallow exceptions. The file loader brackets a query by group key with begin and end progress
 * reports and appends any failure details to LogStr.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using DorleZo;

namespace NorveVio;

/// <summary>
/// AS업체 등록 단말기업체 뷰모델
/// </summary>
public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
{
    /// <summary>
    /// 유지보수 업체 항목 수정(AS업체 또는 단말기업체 항목 수정 처리) 처리
    /// </summary>
    /// <param name="obj">
    /// 그리드에서 선택된 유지보수 업체 항목 목록 (1개만 수정 가능)
    /// </param>
    private async void OnMaintenanceItemModify(object obj)
    {
        try
        {
            // When CanMaintenanceItemModify returns false, nothing happens, not even the debug
            // log.
            if (this.CanMaintenanceItemModify(obj))
            {
                LogUtil.AddLog($"유지보수 업체 현황 항목 수정: obj={obj}", LogType.DEBUG);

                // 전달받은 선택된 Item 들 검사
                if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> selectedItems)
                {
                    if (selectedItems.IsNullOrEmpty())
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                    }
                    else if (selectedItems.Count() > 1)
                    {
                        // Two or more selected rows are refused; for example, a selection of 3
                        // rows shows this toast and never enters edit mode.
                        this.MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
                    }
                    else // 선택된 항목 수정 처리
                    {
                        // 수정 처리
                        this.IsEditMode = true;
                        // IsEditMode is set before InitTargetASCompanyInfo runs, so that method
                        // already sees edit mode on.
                        var selectedItem = selectedItems.First();

                        this.InitTargetASCompanyInfo(selectedItem);
                    }
                }
                else
                {
                    // A parameter that is not a sequence of
                    // ASCompanyProjectCompanyInfoDtoViewModel, including null, gets the same
                    // no-selection toast as an empty list.
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
        }
        catch (Exception ex)
        {
            // Because the method is async void, this catch is the only handling its exceptions
            // get; they are logged with type, message and stack trace, then dropped.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS업체 등록 취소 처리
    /// </summary>
    /// <param name="obj">
    /// 명령 파라미터
    /// </param>
    private async void OnRegisterCancelASCompany(object obj)
    {
        try
        {
            if (this.CanRegisterCancelASCompany(obj))
            {
                LogUtil.AddLog($"AS업체 등록 취소: obj={obj}", LogType.DEBUG);

                // Passing null rather than a selected row is what distinguishes cancel from
                // modify.
                this.InitTargetASCompanyInfo(null);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    
    /// <summary>
    /// 기사 첨부파일 관리
    /// </summary>
    /// <param name="progress">진행 상태 알림</param>
    private async Task OnFileManagement(IProgress<string> progress)
    {
        // Records which thread runs the file query and whether it is a background thread.
        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

        progress?.Report($"{Res.common_Begin}" ?? "");

        this.LogStr += $"\r\n첨부파일 조회!";
        // - 데이터 검색
        // The files of the company whose file panel is open are grouped by its maintenance map key
        // (the CustomKey the files are stamped with).
        string errorLog = null;
        // Requires AttatchedFileSelectedProjectCompanyInfoByMaintenance and its ProjectCompanyInfo
        // to be set; otherwise this dereference throws, and with no catch here the returned Task
        // faults and no end progress is reported.
        var fileKey = this.AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.ProjectMaintenanceMapKey;
        var result = await this.MainVM
            .DataQueryASCompanyManagementMaintenanceGetAttatchedFiles(FileSearchType.FILE_GROUP_KEY,
                                                                      fileKey,
                                                                      0,
                                                                      SetType.NONE,
                                                                      true,
                                                                      true);
        if (result.QueryResult.IsSuccess)
        {
            var fileItems = result.ResultData?.Items?.ToList();
            // Falls back to 0 when ResultData or Items is null, so the log still prints, for
            // example fileCount=0.
            var fileCount = fileItems?.Count() ?? 0;

            LogUtil.AddLog($"totalCount={result.ResultData?.TotalItemsCount} / fileCount={fileCount}");

            // - 데이터 설정
            if (!fileItems.IsNullOrEmpty())
            {
                foreach (var item in fileItems)
                {
                    if (AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.FileRawDataList.FirstOrDefault(i => i.FileKey == item.FileKey) is not null)
                    {

                    }
                }
            }
        }
        else
        {
            // On failure, the query's own ErrorLog text is taken first, then the result code, the
            // displayed error code and the reason are added on separate lines.
            errorLog = result.ErrorLog;
            if (string.IsNullOrWhiteSpace(errorLog))
            {
                errorLog = $"{errorLog}\r\n"
                               + $"- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n"
                               + $"- {result.QueryResult.Reason}";

            }
            else
            {
                errorLog += $"\r\n"
                             + $"---------------\r\n"
                             + $"{errorLog}" + $"\r\n"
                             + $"- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n"
                             + $"- {result.QueryResult.Reason}";
            }

            // Appends to LogStr rather than replacing it, so messages from earlier calls stay.
            this.LogStr += $"\r\n{errorLog}";
        }

        // The end report is sent on both the success path and the failure path.
        progress?.Report($"{Res.common_End}" ?? "");
    }
}
