/*
 * Loads installation-status summaries for a project, and optionally for one partner company within
 * it, into view-model properties, and fills the first page of the Suyongga total-info list.
 * InstallStatusQueryAsync takes an (int, int) tuple and runs one or two MainVM queries inside
 * RunActionInProgressAsync. On failure or when no company is chosen, it installs placeholder
 * labels that show "-----". InstallStatusByCompanyRefresh rewrites the six per-company comparison
 * labels, either back to plain form or with signed counts. Both query methods gather error text in
 * the shared LogStr and raise one alert at the end if it holds text; their finally blocks clear
 * LogStr and IsBusy on every exit path.
 */
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using static FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 사업별수용가등록관리
    /// </summary>
    public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region ◈파트너사별사업조회
        /// <summary>
        /// 사업 협력사별 설치 상태 - Refresh
        /// </summary>
        /// <param name="resetToNormal"></param>
        private void InstallStatusByCompanyRefresh(bool resetToNormal = true, int registeredCountByCompany = 0, int replaceReadyCountByCompany = 0, int installPossibleCountByCompany = 0, int installHoldCountByCompany = 0, int InstallDoneCountByCompany = 0, int InstalledAndCheckCountByCompany = 0)
        {
            // Nothing happens when no per-company summary is loaded. Both branches below share
            // this guard and an inner BuildStatusInfo null check.
            if (InstallStatusByProjectCompany != null)
            {
                // Reset mode points each comparison label (the ...ForModLabelVM property) back at
                // its matching base label and gives it the integer ratio format with unit "전".
                // Ratio and IsIncreased are not touched here, so whatever those base labels
                // already hold stays shown.
                if (resetToNormal == true)
                {
                    // BuildStatusInfo can be null on a summary, and then the reset is skipped
                    // without any message.
                    if (InstallStatusByProjectCompany.BuildStatusInfo != null)
                    {
                        /// 비교-표시값 리셋
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountLabelVM;
                        // The ForMod property now refers to the same object as
                        // RegisteredCountLabelVM, because setting members through a property
                        // compiles only for a reference type. So these two settings also change
                        // the object reached through RegisteredCountLabelVM.
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;

                        // The same relink-then-format pattern repeats for each of the six label
                        // pairs. The order of the two format settings makes no difference.
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";


                        // The installed and checking labels pair with InstalledLabelVM and
                        // CheckingLabelVM, following the same pattern as the four above.
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstalledLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.CheckingLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";
                    }
                }
                else
                {
                    // Delta mode does the same relinking and formatting as above. It also writes
                    // the matching count argument into each label's Ratio and sets IsIncreased to
                    // a three-state flag.
                    if (InstallStatusByProjectCompany.BuildStatusInfo != null)
                    {
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.Ratio = registeredCountByCompany;
                        // IsIncreased is null for 0, true for a positive count and false for a
                        // negative one. For example, registeredCountByCompany = -2 gives Ratio -2
                        // and IsIncreased false, and 5 gives Ratio 5 and IsIncreased true.
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.IsIncreased = registeredCountByCompany != 0 ? registeredCountByCompany > 0 : null;

                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.Ratio = replaceReadyCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.IsIncreased = replaceReadyCountByCompany != 0 ? replaceReadyCountByCompany > 0 : null;

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.Ratio = installPossibleCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.IsIncreased = installPossibleCountByCompany != 0 ? installPossibleCountByCompany > 0 : null;

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.Ratio = installHoldCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.IsIncreased = installHoldCountByCompany != 0 ? installHoldCountByCompany > 0 : null;


                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstalledLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";
                        // InstallDoneCountByCompany feeds the Installed label. Parameters map to
                        // labels by the order of this list, not by exact name.
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.Ratio = InstallDoneCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.IsIncreased = InstallDoneCountByCompany != 0 ? InstallDoneCountByCompany > 0 : null;

                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.CheckingLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";
                        // InstalledAndCheckCountByCompany feeds CheckingForModLabelVM. With every
                        // count left at its default of 0, each label ends with Ratio 0 and
                        // IsIncreased null.
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.Ratio = InstalledAndCheckCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.IsIncreased = InstalledAndCheckCountByCompany != 0 ? InstalledAndCheckCountByCompany > 0 : null;
                    }
                }
            }
        }


        /// <summary>
        /// 설치 상태 조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task InstallStatusQueryAsync(object? loadParam)
        {
            // Every exit path passes through finally, which empties LogStr and clears IsBusy. That
            // includes the early return for a bad projectId and any exception.
            try
            {
                int projectId;
                int peojectCompanyMapId;

                #region ○조회 조건 확인, projectId, peojectCompanyMapId 및 조회 수행
                // errorLog holds the text of the most recent failure for the message appended to
                // LogStr. It stays null when the queries succeed.
                string? errorLog = null;
                // loadParam must be a two-element tuple whose items are both int, for example (12,
                // 0). Any other object, including null, goes to the type-mismatch branch. A second
                // item of 0 or less means only the project summary is fetched.
                if (loadParam is (int ProjectId, int PeojectCompanyMapId))
                {
                    projectId = ProjectId;
                    peojectCompanyMapId = PeojectCompanyMapId;
                    // A projectId of 0 or less stops the method before any query runs.
                    if (projectId <= 0)
                    {
                        // The first message is stored as it is. Later messages go after a dashed
                        // separator line, so several failures can appear in one alert.
                        if (string.IsNullOrWhiteSpace(this.LogStr) == true)
                        {
                            this.LogStr = $"Invalid projectId: {projectId}";
                        }
                        else
                        {
                            this.LogStr += $"\r\n---------------\r\nInvalid projectId: {projectId}";
                        }

                        // This return skips the result block below and runs finally, which clears
                        // LogStr and IsBusy.
                        return;
                    }

                    // The queries run inside RunActionInProgressAsync, which hands the lambda a
                    // progress reporter (called with ?. since it may be null) and receives
                    // common_OnQuery as its text.
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        // Logs the thread id and background flag of whichever thread runs the
                        // lambda.
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{common_Begin}");

                        #region 설치 현황 조회
                        // 사업별/협력사별 설치 현황 조회
                        var queryResult = await this.MainVM.DataQueryInstallStatusByProjectOnSuyonggaRegisterManagement(projectId);

                        // queryResult bundles ResultData, the QueryResult status and ErrorLog.
                        // Only IsSuccess == true counts as success.
                        var queryResultData = queryResult.ResultData;
                        var runResult = queryResult.QueryResult;
                        if (runResult.IsSuccess == true)
                        {
                            // The project summary is replaced before the company step. It
                            // therefore stays set even if the company query fails later.
                            this.InstallStatusByProject = queryResult.ResultData;
                            
                            // When no company mapping is selected, the company summary is replaced
                            // by an empty one. Its comparison labels show the "-----" placeholder
                            // with ratio 0.
                            if (peojectCompanyMapId <= 0)
                            {
                                // The new summary takes this view model as its constructor
                                // argument. Its BuildStatusInfo may still be null, so the
                                // placeholder setup below is guarded.
                                this.InstallStatusByProjectCompany = new InstallStatusSummaryByProjectCompanyDtoViewModel(this);                                

                                /// init
                                if (this.InstallStatusByProjectCompany.BuildStatusInfo != null)
                                {
                                    // Each placeholder label gets its localized caption, value
                                    // "-----", ratio 0 in unit "전", a DataColorType for its
                                    // category and a label width of 64. These six lines match the
                                    // six labels that InstallStatusByCompanyRefresh updates.
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM = new LabelValueRatioItemViewModel(label: common_RegisterCount, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.RegisterCount, LabelWidth = 64 };
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM = new LabelValueRatioItemViewModel(label: common_ReplacementWaiting, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallWaitingReplacement, LabelWidth = 64 };
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallAvailable, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallAvailable, LabelWidth = 64 };
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallHold, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallHold, LabelWidth = 64 };
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallDone, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallDone, LabelWidth = 64 };
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallDoneAndCheck, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallDoneAndCheck, LabelWidth = 64 };
                                }
                            }
                            else
                            {
                                // The company query takes both ids and runs only after the project
                                // query has succeeded, so a project failure never reaches it.
                                var queryResultByProjectCompany = await this.MainVM.DataQueryInstallStatusByProjectAndCompanyOnSuyonggaRegisterManagement(projectId, peojectCompanyMapId);
                                var queryResultByProjectCompanyData = queryResultByProjectCompany.ResultData;
                                var runResultByProjectCompany = queryResultByProjectCompany.QueryResult;
                                if (runResultByProjectCompany.IsSuccess == true)
                                {
                                    // The fetched company summary replaces the previous one. If
                                    // ProjectCompayInfo inside it is null, the completion and
                                    // status checks are skipped.
                                    this.InstallStatusByProjectCompany = queryResultByProjectCompany.ResultData;

                                    if (InstallStatusByProjectCompany?.ProjectCompayInfo != null)
                                    {
                                        /// 준공 처리되었는지 확인 - 준공처리된 경우 등록처리 못함!!
                                        // 2:준공
                                        var progressStatus = InstallStatusByProjectCompany.ProjectCompayInfo.ProgressStatus;
                                        // Only ProgressStatus.완료 marks the selected company as
                                        // completed. Any other status clears the flag, so each
                                        // successful company query evaluates it again.
                                        if (progressStatus == ProgressStatus.완료)
                                        {
                                            IsSelectedCompanyCompleted = true;
                                        }
                                        else
                                        {
                                            IsSelectedCompanyCompleted = false;
                                        }

                                        // This reads _isSelectedCompanyCompleted rather than the
                                        // property assigned just above. The alert therefore
                                        // depends on that setter having written this field.
                                        if (_isSelectedCompanyCompleted == true)
                                        {
                                            string errMsg = "'준공'처리 사업건은 수용가 등록/해지 관리를 할 수 없습니다";
                                            // The alert does not stop the method, so the status
                                            // sync below still runs for a completed company.
                                            DialogManager.Alert(this.Overlay, errMsg);
                                        }


                                        // The selected company carries its own ProgressStatus in
                                        // Payload. The check is skipped if the company or its
                                        // Payload is null.
                                        if (this.SelectedCompany != null)
                                        {
                                            if (this.SelectedCompany.Payload != null)
                                            {
                                                /// 상태값 일치여부 확인
                                                var progressStatusBySelectecCompany = this.SelectedCompany.Payload.ProgressStatus;

                                                // On a mismatch, the difference is logged and
                                                // Payload is overwritten with the freshly queried
                                                // status. The selection then matches the query
                                                // result.
                                                if (progressStatusBySelectecCompany != progressStatus)
                                                {
                                                    LogUtil.AddLog($"ProgressStatus Not Equal!:progressStatus={progressStatus} / progressStatusBySelectecCompany={progressStatusBySelectecCompany}");
                                                    this.SelectedCompany.Payload.ProgressStatus = progressStatus;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // On a company query failure, the message combines ErrorLog,
                                    // ResultCode, the displayed error code and Reason.
                                    // InstallStatusByProjectCompany keeps its previous value.
                                    errorLog = queryResultByProjectCompany.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(this.LogStr) == true)
                                    {
                                        // The message layout is the first line of error text, then
                                        // a "- code(error code)" line, then a "- reason" line.
                                        this.LogStr = $"{errorLog}\r\n- {runResultByProjectCompany.ResultCode}({common_ErrorCode}: {runResultByProjectCompany.ResultErrorCodeDisplay})\r\n- {runResultByProjectCompany.Reason}";
                                    }
                                    else
                                    {
                                        this.LogStr += $"\r\n---------------\r\n{errorLog}\r\n- {runResultByProjectCompany.ResultCode}({common_ErrorCode}: {runResultByProjectCompany.ResultErrorCodeDisplay})\r\n- {runResultByProjectCompany.Reason}";
                                    }
                                }
                            }                            
                        }
                        else
                        {
                            // On a project query failure, the project summary is replaced with an
                            // empty one showing placeholders. InstallStatusByProjectCompany is
                            // left as it was, and the company query is not attempted.
                            this.InstallStatusByProject = new InstallStatusSummaryByProjectDtoViewModel(this);                            

                            /// init
                            if (this.InstallStatusByProject.BuildStatusInfo != null)
                            {
                                // These placeholders use the same captions, colors and width as
                                // the company placeholders above, so both summaries look alike
                                // when empty.
                                this.InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM = new LabelValueRatioItemViewModel(label: common_RegisterCount, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.RegisterCount, LabelWidth = 64 };
                                this.InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM = new LabelValueRatioItemViewModel(label: common_ReplacementWaiting, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallWaitingReplacement, LabelWidth = 64 };
                                this.InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallAvailable, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallAvailable, LabelWidth = 64 };
                                this.InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallHold, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallHold, LabelWidth = 64 };
                                this.InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallDone, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallDone, LabelWidth = 64 };
                                this.InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM = new LabelValueRatioItemViewModel(label: common_InstallDoneAndCheck, value: "-----", ratio: 0, ratioUnit: "전") { DataColorType = DataColorType.InstallDoneAndCheck, LabelWidth = 64 };
                            }

                            // This message uses the project query's own ErrorLog and result. The
                            // result block shows it after the progress action returns.
                            errorLog = queryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(this.LogStr) == true)
                            {
                                this.LogStr = $"{errorLog}\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                this.LogStr += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }
                        #endregion

                        // common_End is reported only when the lambda runs to its end. An
                        // exception thrown inside the lambda skips this line.
                        progress?.Report($"{common_End}");
                    }, common_OnQuery);
                }
                else
                {
                    // A mismatched loadParam is recorded using its string form, which is empty for
                    // null. No query runs in this case.
                    errorLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(this.LogStr) == true)
                    {
                        this.LogStr = errorLog;
                    }
                    else
                    {
                        this.LogStr += $"\r\n---------------\r\n{errorLog}";
                    }
                }
                #endregion


                #region ○결과 처리
                // Any text gathered in LogStr by the steps above is logged as ERROR and shown in a
                // single alert. An empty LogStr means success, and nothing is shown.
                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    // IsBusy is cleared before the alert is raised, ahead of finally clearing it
                    // again.
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions are only logged with their type, message and stack trace. No alert is
                // shown, and the method returns normally to its caller.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Emptying LogStr here keeps messages from one call from carrying over into the
                // next.
                this.LogStr = "";
                this.IsBusy = false;
            }
        }


        /// <summary>
        /// 수용가 총 정보 - 쿼리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object? loadParam)
        {
            // Uses the same error-collection and finally pattern as InstallStatusQueryAsync.
            // loadParam is only type-checked, though, and the query itself reads the
            // QueryParameterVM property.
            try
            {
                #region ○조회 조건 확인 및 조회 수행
                // loadParam must be a
                // SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel. Null or any other
                // type is reported as a mismatch.
                if (loadParam is SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel)
                {
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{common_Begin}");

                        #region - 현재 페이지 정보
                        if (this.SuyonggaTotalInfoListVM != null)
                        {
                            var currentPageIndex = this.SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPagesCount = this.SuyonggaTotalInfoListVM.TotalPagesCount;
                            var delegateParameter = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                        #endregion

                        #region - 수용가 총 정보 조회
                        // The request always starts at the first page. It uses move type
                        // FirstPage, goes from index 0 to target page 1 with 100 items per page,
                        // filters with QueryParameterVM and sets AsAsync to false.
                        var lastPageQueryParam = new PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel>(pageMoveType: PageMoveType.FirstPage, currentPageIndex: 0, targetPageIndex: 1, itemsPerPageCount: 100, QueryParameterVM) { AsAsync = false };
                        // The request is stored in LastPageQueryParam first, because the command
                        // call below reads that property and not the local variable.
                        this.LastPageQueryParam = lastPageQueryParam;
                        // The page command is executed on a thread-pool thread through Task.Run.
                        // Awaiting it makes the common_End report follow the return of Execute.
                        await Task.Run(() => { SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam); });
                        #endregion

                        // Reached only if the page command returns without throwing.
                        progress?.Report($"{common_End}");
                    }, common_OnQuery);
                }
                else
                {
                    // The mismatch message includes loadParam's string form and is joined to any
                    // existing LogStr text with the same separator.
                    string errorLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(this.LogStr) == true)
                    {
                        this.LogStr = errorLog;
                    }
                    else
                    {
                        this.LogStr += $"\r\n---------------\r\n{errorLog}";
                    }
                }
                #endregion


                #region ○결과 처리
                // Any gathered error text is logged as ERROR and alerted once. An empty LogStr
                // means nothing is shown.
                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
                #endregion

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // Unlike InstallStatusQueryAsync, this catch also clears IsBusy, and finally
                // clears it once more.
                this.IsBusy = false;
            }
            finally
            {
                // LogStr is emptied so the next call starts with no messages.
                this.LogStr = "";
                this.IsBusy = false;
            }
        }
        #endregion
    }
}
