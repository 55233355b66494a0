/*
 * Loads and shows installation status counts for a project and for one of its companies, inside
 * this registration dialog's view model. InstallStatusQueryAsync takes a (projectId,
 * projectCompanyMapId) tuple and queries the project summary through MainVM inside a progress
 * wrapper. It then either builds a placeholder company summary or queries the company one, and
 * builds placeholder labels whenever a query fails. Errors from every step are appended to the
 * shared base LogStr, shown in one alert after the work, and cleared along with IsBusy in finally.
 * The two Refresh methods rewrite the six status labels of the project or company summary, either
 * back to their base labels or to signed counts.
 */
using System;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio
{
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        /// <summary>
        /// Rebuilds the six ForMod labels of InstallStatusByProject.BuildStatusInfo (registered,
        /// replace-ready, install-possible, install-hold, installed, checking) from their matching
        /// base labels. With resetToNormal true the counts are ignored and only the unit and
        /// integer display are set. With false, each label also gets its count as Ratio and a
        /// direction flag. Nothing happens when the summary or its BuildStatusInfo is null.
        /// </summary>
        private void InstallStatusByProjectRefresh(
            bool resetToNormal = true,
            int registeredCountByProject = 0,
            int replaceReadyCountByProject = 0,
            int installPossibleCountByProject = 0,
            int installHoldCountByProject = 0,
            int InstallDoneCountByProject = 0,
            int InstalledAndCheckCountByProject = 0)
        {
            // The null-conditional covers both a null InstallStatusByProject and a null
            // BuildStatusInfo, so neither level needs its own check.
            if (InstallStatusByProject?.BuildStatusInfo != null)
            {
                // Reset path: each ForMod label is pointed at its base label and given the "전"
                // unit with integer display, while Ratio and IsIncreased are left as the base
                // label holds them.
                if (resetToNormal == true)
                {
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProject.BuildStatusInfo.RegisteredCountLabelVM;
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;

                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProject.BuildStatusInfo.ReplaceReadyLabelVM;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallPossibleLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallHoldLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstalledLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProject.BuildStatusInfo.CheckingLabelVM;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";
                }
                else
                {
                    //---------------------------
                    // 등록대기: 최신 등록대기 건수 표시
                    //---------------------------
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProject.BuildStatusInfo.RegisteredCountLabelVM;
                    // Each category below repeats the same steps: take the base label, set the "전"
                    // unit and integer display, then write the count and its direction.
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;

                    // Ratio takes the count exactly as passed, sign included, so a caller passing
                    // -2 shows -2.
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.Ratio = registeredCountByProject;
                    // IsIncreased is tri-state: a count of 0 gives null, a positive count such as
                    // 3 gives true, and a negative one such as -2 gives false. The same rule is
                    // repeated for the other five labels.
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.IsIncreased = registeredCountByProject == 0 ? null : (registeredCountByProject > 0 ? true : false);

                    //---------------------------
                    // 전기교체대기: 최신 전기교체대기 건수 표시
                    //---------------------------
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProject.BuildStatusInfo.ReplaceReadyLabelVM;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.Ratio = replaceReadyCountByProject;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.IsIncreased = replaceReadyCountByProject == 0 ? null : (replaceReadyCountByProject > 0 ? true : false);

                    //---------------------------
                    // 설치가능: 최신 설치가능 건수 표시
                    //---------------------------
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallPossibleLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.Ratio = installPossibleCountByProject;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.IsIncreased = installPossibleCountByProject == 0 ? null : (installPossibleCountByProject > 0 ? true : false);

                    //---------------------------
                    // 설치보류: 최신 설치보류 건수 표시
                    //---------------------------
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallHoldLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.Ratio = installHoldCountByProject;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.IsIncreased = installHoldCountByProject == 0 ? null : (installHoldCountByProject > 0 ? true : false);

                    //---------------------------
                    // 설치완료: 최신 설치완료 건수 표시
                    //---------------------------
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstalledLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.Ratio = InstallDoneCountByProject;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.IsIncreased = InstallDoneCountByProject == 0 ? null : (InstallDoneCountByProject > 0 ? true : false);

                    //---------------------------
                    // 설치 후 점검: 최신 설치 후 점검 건수 표시
                    //---------------------------
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProject.BuildStatusInfo.CheckingLabelVM;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";

                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.Ratio = InstalledAndCheckCountByProject;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.IsIncreased = InstalledAndCheckCountByProject == 0 ? null : (InstalledAndCheckCountByProject > 0 ? true : false);
                }
            }
        }

        /// <summary>
        /// Same relabelling as InstallStatusByProjectRefresh, applied to
        /// InstallStatusByProjectCompany. Every count defaults to 0, so a call with resetToNormal
        /// false and no counts sets each Ratio to 0 and each IsIncreased to null.
        /// </summary>
        private void InstallStatusByCompanyRefresh(bool resetToNormal = true,
            int registeredCountByCompany = 0,
            int replaceReadyCountByCompany = 0,
            int installPossibleCountByCompany = 0,
            int installHoldCountByCompany = 0,
            int InstallDoneCountByCompany = 0,
            int InstalledAndCheckCountByCompany = 0)
        {
            // Unlike the project method, this outer check covers only the summary; BuildStatusInfo
            // is checked separately inside each branch, with the same result of doing nothing when
            // it is null.
            if (InstallStatusByProjectCompany != null)
            {
                // Reset path for the company labels, matching the project version: base label,
                // unit and integer display only, with the counts ignored.
                if (resetToNormal == true)
                {
                    if (InstallStatusByProjectCompany.BuildStatusInfo != null)
                    {
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;

                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";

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
                    // Count path: each label gets its company count and a direction flag, using
                    // the same sign rule as the project method.
                    if (InstallStatusByProjectCompany.BuildStatusInfo != null)
                    {
                        //---------------------------
                        // 등록대기: 사업건별 최신 '등록대기' 건수 표시
                        //---------------------------
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;

                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.Ratio = registeredCountByCompany;
                        // Same sign rule as the project labels: registeredCountByCompany 0 gives
                        // null, 5 gives true, and -1 gives false.
                        InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM.IsIncreased = registeredCountByCompany == 0 ?  null : (registeredCountByCompany > 0 ? true : false);

                        //---------------------------
                        // 전기교체대기: 사업건별 최신 '전기교체대기' 건수 표시
                        //---------------------------
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.Ratio = replaceReadyCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM.IsIncreased = replaceReadyCountByCompany == 0 ? null : (replaceReadyCountByCompany > 0 ? true : false);

                        //---------------------------
                        // 설치가능: 사업건별 최신 '설치가능' 건수 표시
                        //---------------------------
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.Ratio = installPossibleCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM.IsIncreased = installPossibleCountByCompany == 0 ? null : (installPossibleCountByCompany > 0 ? true : false);

                        //---------------------------
                        // 설치보류: 사업건별 최신 '설치보류' 건수 표시
                        //---------------------------
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.Ratio = installHoldCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM.IsIncreased = installHoldCountByCompany == 0 ? null : (installHoldCountByCompany > 0 ? true : false);

                        //---------------------------
                        // 설치완료: 사업건별 최신 '설치완료' 건수 표시
                        //---------------------------
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.InstalledLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.Ratio = InstallDoneCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM.IsIncreased = InstallDoneCountByCompany == 0 ? null : (InstallDoneCountByCompany > 0 ? true : false);

                        //---------------------------
                        // 설치 후 점검: 사업건별 최신 '설치 후 점검' 건수 표시
                        //---------------------------
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProjectCompany.BuildStatusInfo.CheckingLabelVM;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";

                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.Ratio = InstalledAndCheckCountByCompany;
                        InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM.IsIncreased = InstalledAndCheckCountByCompany == 0 ? null : (InstalledAndCheckCountByCompany > 0 ? true : false);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for loading install status. loadParam must be a two-int tuple (projectId,
        /// projectCompanyMapId), and projectId must be positive; a map id of 0 or less means no
        /// company is selected, so only placeholder company labels are built. Exceptions are logged
        /// and swallowed, so the returned task completes normally, and finally always clears LogStr
        /// and IsBusy.
        /// </summary>
        public async Task InstallStatusQueryAsync(object loadParam)
        {
            try
            {
                // Holds the ErrorLog text from whichever query failed, or the type-mismatch
                // message, before it is copied into LogStr.
                string? errorLog = null;

                // Positional pattern on object: it matches a two-item tuple whose items are both
                // int, for example a boxed (12, 0). Null or any other shape falls to the
                // type-mismatch branch below.
                if (loadParam is (int projectId, int peojectCompanyMapId))
                {
                    // Zero or negative project ids are rejected before any query runs or progress
                    // is shown.
                    if (projectId <= 0)
                    {
                        // LogStr collects messages from several steps. When it already has text,
                        // the new message is appended after a dashed separator line, so "A" then
                        // "B" gives "A\r\n---------------\r\nB".
                        if (string.IsNullOrWhiteSpace(base.LogStr))
                            base.LogStr = $"Invalid projectId: {projectId}";
                        else
                            base.LogStr += $"\r\n---------------\r\nInvalid projectId: {projectId}";
                        // Returning from inside try skips the alert step at the end of the try
                        // block, but finally still runs and resets LogStr to empty and IsBusy to
                        // false.
                        return;
                    }

                    // The whole query body runs inside this lambda under the progress wrapper,
                    // with Res.common_OnQuery as its message; progress may be null, hence the
                    // null-conditional Report calls.
                    await base.RunActionInProgressAsync(async progress =>
                    {
                        // Records the managed thread id and whether that thread is a background
                        // thread, showing which thread runs the query body.
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                        // Begin and end reports bracket the work, and an empty string is reported
                        // when the resource text is null.
                        progress?.Report(Res.common_Begin ?? "");

                        //-------------------------------------
                        // 전체 수용가 리스트 및 수용가건수 데이터 조회
                        //-------------------------------------
                        var queryResult = await MainVM.DataQueryInstallStatusByProjectOnSuyonggaRegisterManagement(projectId);

                        // QueryResult carries the success flag and the result code, displayed
                        // error code and reason used in the error text, while ResultData carries
                        // the summary view model.
                        var queryResultData = queryResult.QueryResult;

                        // Only a successful project query leads on to the company step; on
                        // failure, the company summary keeps whatever it held before.
                        if (queryResultData.IsSuccess == true)
                        {
                            // Replaces the project summary with the queried one, whose labels are
                            // taken as returned without calling InstallStatusByProjectRefresh.
                            this.InstallStatusByProject = queryResult.ResultData;

                            //-------------------------------------
                            // 상세제어 및 수용가건수 데이터 조회
                            //-------------------------------------
                            if (peojectCompanyMapId <= 0)
                            {
                                // With no company selected, a fresh company summary replaces the
                                // old one, and its six ForMod labels get placeholder values, so
                                // the view shows "-----" with 0 instead of an earlier company's
                                // counts.
                                this.InstallStatusByProjectCompany = new InstallStatusSummaryByProjectCompanyDtoViewModel(this);

                                // The labels are set only if the new summary's constructor
                                // produced a BuildStatusInfo.
                                if (this.InstallStatusByProjectCompany.BuildStatusInfo != null)
                                {
                                    // Each placeholder pairs a Res caption with its own
                                    // DataColorType and a LabelWidth of 64, while the other
                                    // constructor arguments are the same for all six. A new status
                                    // label would need the same entry in both placeholder blocks.
                                    this.InstallStatusByProjectCompany.BuildStatusInfo.RegisteredCountForModLabelVM = new LabelValueRatioItemViewModel(
                                        Res.common_RegisterCount, "-----", 0, null, null, "전", "전", false, false, false, true)
                                    { DataColorType = DataColorType.RegisterCount, LabelWidth = 64 };

                                    this.InstallStatusByProjectCompany.BuildStatusInfo.ReplaceReadyForModLabelVM = new LabelValueRatioItemViewModel(
                                        Res.common_ReplacementWaiting, "-----", 0, null, null, "전", "전", false, false, false, true)
                                    { DataColorType = DataColorType.InstallWaitingReplacement, LabelWidth = 64 };

                                    this.InstallStatusByProjectCompany.BuildStatusInfo.InstallPossibleForModLabelVM = new LabelValueRatioItemViewModel(
                                        Res.common_InstallAvailable, "-----", 0, null, null, "전", "전", false, false, false, true)
                                    { DataColorType = DataColorType.InstallAvailable, LabelWidth = 64 };

                                    this.InstallStatusByProjectCompany.BuildStatusInfo.InstallHoldForModLabelVM = new LabelValueRatioItemViewModel(
                                        Res.common_InstallHold, "-----", 0, null, null, "전", "전", false, false, false, true)
                                    { DataColorType = DataColorType.InstallHold, LabelWidth = 64 };

                                    this.InstallStatusByProjectCompany.BuildStatusInfo.InstalledForModLabelVM = new LabelValueRatioItemViewModel(
                                        Res.common_InstallDone, "-----", 0, null, null, "전", "전", false, false, false, true)
                                    { DataColorType = DataColorType.InstallDone, LabelWidth = 64 };

                                    this.InstallStatusByProjectCompany.BuildStatusInfo.CheckingForModLabelVM = new LabelValueRatioItemViewModel(
                                        Res.common_InstallDoneAndCheck, "-----", 0, null, null, "전", "전", false, false, false, true)
                                    { DataColorType = DataColorType.InstallDoneAndCheck, LabelWidth = 64 };
                                }
                            }
                            else
                            {
                                // 선택된 시공사에 대한 상세제어정보 조회 (최신상태로 가져옴)
                                var queryResultInstallStateInfoByProjectCompany = await MainVM.DataQueryInstallStatusByProjectAndCompanyOnSuyonggaRegisterManagement(
                                    projectId,
                                    peojectCompanyMapId);

                                // As with the project query, QueryResult holds the success flag
                                // and error details, while ResultData holds the company summary.
                                var isSuccessInstallStateInfoByProjectCompany = queryResultInstallStateInfoByProjectCompany.QueryResult;

                                if (isSuccessInstallStateInfoByProjectCompany.IsSuccess == true)
                                {
                                    // The queried summary replaces the current one; it may be
                                    // null, which the next check allows for.
                                    this.InstallStatusByProjectCompany = queryResultInstallStateInfoByProjectCompany.ResultData;

                                    // ProjectCompayInfo supplies the company's ProgressStatus;
                                    // without it, the completion flag and the selected company are
                                    // left untouched.
                                    if (this.InstallStatusByProjectCompany != null &&
                                        this.InstallStatusByProjectCompany.ProjectCompayInfo != null)
                                    {

                                        // This freshly queried status drives both the completion
                                        // flag and the sync of the selected company below.
                                        var progressStatus = this.InstallStatusByProjectCompany.ProjectCompayInfo.ProgressStatus;

                                        // Only the 완료 status marks the company as completed, and
                                        // every other status clears the flag, so moving from a
                                        // completed company to an open one resets it.
                                        if (progressStatus == ProgressStatus.완료)
                                        {
                                            IsSelectedCompanyCompleted = true;
                                        }
                                        else
                                        {
                                            IsSelectedCompanyCompleted = false;
                                        }

                                        // Reads the backing field after the property was set just
                                        // above. When it is true, the fixed alert text is shown
                                        // and the method carries on, since nothing here stops the
                                        // rest of the load.
                                        if (_isSelectedCompanyCompleted == true)
                                        {
                                            string sgAlert = "'준공'처리 사업건은 수용가 등록/해지 관리를 할 수 없습니다";

                                            DialogManager.Alert(
                                                base.Overlay,
                                                sgAlert,
                                                null,
                                                false,
                                                false);
                                        }

                                        // Brings the selected company's ProgressStatus into line
                                        // with the queried one, logging both values when they
                                        // differ before overwriting the payload's value.
                                        if (this.SelectedCompany?.Payload != null)
                                        {
                                            var progressStatusBySelectecCompany = this.SelectedCompany.Payload.ProgressStatus;
                                            if (progressStatusBySelectecCompany != progressStatus)
                                            {
                                                LogUtil.AddLog($"ProgressStatus Not Equal!:progressStatus={progressStatus} / progressStatusBySelectecCompany={progressStatusBySelectecCompany}");
                                                this.SelectedCompany.Payload.ProgressStatus = progressStatus;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed company query leaves InstallStatusByProjectCompany
                                    // as it was and only appends the error text.
                                    errorLog = queryResultInstallStateInfoByProjectCompany.ErrorLog;

                                    // The entry has three lines: the ErrorLog text, the result
                                    // code with the displayed error code, and the reason.
                                    if (string.IsNullOrWhiteSpace(base.LogStr))
                                        base.LogStr = $"{errorLog}\r\n- {isSuccessInstallStateInfoByProjectCompany.ResultCode}({Res.common_ErrorCode}: {isSuccessInstallStateInfoByProjectCompany.ResultErrorCodeDisplay})\r\n- {isSuccessInstallStateInfoByProjectCompany.Reason}";
                                    else
                                        base.LogStr += $"\r\n---------------\r\n{errorLog}\r\n- {isSuccessInstallStateInfoByProjectCompany.ResultCode}({Res.common_ErrorCode}: {isSuccessInstallStateInfoByProjectCompany.ResultErrorCodeDisplay})\r\n- {isSuccessInstallStateInfoByProjectCompany.Reason}";
                                }
                            }
                        }
                        else
                        {
                            // Failed project query: the project summary is replaced by a new one
                            // with placeholder labels, built the same way as the company
                            // placeholders above.
                            this.InstallStatusByProject = new InstallStatusSummaryByProjectDtoViewModel(this);

                            if (this.InstallStatusByProject.BuildStatusInfo != null)
                            {
                                this.InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM = new LabelValueRatioItemViewModel(
                                    Res.common_RegisterCount, "-----", 0, null, null, "전", "전", false, false, false, true)
                                { DataColorType = DataColorType.RegisterCount, LabelWidth = 64 };

                                this.InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM = new LabelValueRatioItemViewModel(
                                    Res.common_ReplacementWaiting, "-----", 0, null, null, "전", "전", false, false, false, true)
                                { DataColorType = DataColorType.InstallWaitingReplacement, LabelWidth = 64 };

                                this.InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM = new LabelValueRatioItemViewModel(
                                    Res.common_InstallAvailable, "-----", 0, null, null, "전", "전", false, false, false, true)
                                { DataColorType = DataColorType.InstallAvailable, LabelWidth = 64 };

                                this.InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM = new LabelValueRatioItemViewModel(
                                    Res.common_InstallHold, "-----", 0, null, null, "전", "전", false, false, false, true)
                                { DataColorType = DataColorType.InstallHold, LabelWidth = 64 };

                                this.InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM = new LabelValueRatioItemViewModel(
                                    Res.common_InstallDone, "-----", 0, null, null, "전", "전", false, false, false, true)
                                { DataColorType = DataColorType.InstallDone, LabelWidth = 64 };

                                this.InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM = new LabelValueRatioItemViewModel(
                                    Res.common_InstallDoneAndCheck, "-----", 0, null, null, "전", "전", false, false, false, true)
                                { DataColorType = DataColorType.InstallDoneAndCheck, LabelWidth = 64 };
                            }

                            // The error text uses the project query's ErrorLog and QueryResult
                            // fields, in the same three-line layout as the company error.
                            errorLog = queryResult.ErrorLog;

                            if (string.IsNullOrWhiteSpace(base.LogStr))
                                base.LogStr = $"{errorLog}\r\n- {queryResultData.ResultCode}({Res.common_ErrorCode}: {queryResultData.ResultErrorCodeDisplay})\r\n- {queryResultData.Reason}";
                            else
                                base.LogStr += $"\r\n---------------\r\n{errorLog}\r\n- {queryResultData.ResultCode}({Res.common_ErrorCode}: {queryResultData.ResultErrorCodeDisplay})\r\n- {queryResultData.Reason}";
                        }

                        // Reached on both the success and failure paths of the project query,
                        // unless an exception escapes the lambda.
                        progress?.Report(Res.common_End ?? "");
                    },
                    Res.common_OnQuery, true);
                }
                else
                {
                    // The message includes loadParam's text form, which is empty when loadParam is
                    // null.
                    errorLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(base.LogStr))
                        base.LogStr = errorLog ?? "";
                    else
                        base.LogStr = base.LogStr + "\r\n---------------\r\n" + errorLog;
                }

                // LogStr is non-empty here if an error was appended during this call or it already
                // held text before the call. In either case, busy is cleared before the text is
                // logged and shown.
                if (!string.IsNullOrWhiteSpace(base.LogStr))
                {
                    base.IsBusy = false;

                    // The collected text is logged once as a single error entry marked with the
                    // server source type.
                    LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.SERVER);

                    // Every error collected in this call appears together in one alert, separated
                    // by the dashed lines.
                    DialogManager.Alert(base.Overlay, base.LogStr, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the queries or the alert are logged with type, message and stack
                // trace and are not rethrown, so no alert is shown for them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.SERVER);
            }
            finally
            {
                // Clearing LogStr here means each call starts its error collection empty, whatever
                // path the previous call took.
                base.LogStr = "";
                // IsBusy is reset on every exit path, including the early return for an invalid
                // projectId and any caught exception.
                base.IsBusy = false;
            }
        }
    }
}
