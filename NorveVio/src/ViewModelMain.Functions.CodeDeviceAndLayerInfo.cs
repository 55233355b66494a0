/*
 * Reloads reference data for the main view model and stores it in view-model properties. Each
 * Refresh method awaits one query helper and returns that query's RunResult. On success it
 * replaces a list or dictionary, mostly sorted by a display name; on failure it builds a
 * multi-line error text, logs it as a warning and attaches it to the result. Exceptions are caught
 * and turned into a failed RunResult, so callers get a result rather than an exception.
 * RefreshQueryFilter runs ten filter steps in a fixed order and gathers their errors, while
 * RefreshQueryFilterByCommonDateTime rebuilds two date-range filter view models from the customer
 * and the current user.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// 운영SW 사용자 정보를 다시 읽는다
        /// </summary>
        public async Task<RunResult> RefreshUserListAllBySwCompany()
        {
            RunResult runResult = null;
            string errorLog = null;

            try
            {
                // Only users of the 운영SW device type are requested; the remaining arguments are
                // passed as they stand.
                var deviceTypeFilterList = new List<DeviceType>() { DeviceType.운영SW };
                var dataQueryResult = await this.ConfigDataQueryUserList(deviceTypeFilterList, 0, 0, false);
                // The query's own RunResult object is returned, so setting ErrorLog below changes
                // that object rather than a copy.
                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    IEnumerable<UserItemInfo> data = dataQueryResult.ResultData;
                    // When the query succeeds but returns no users, the list is replaced with an
                    // empty one so stale users do not remain, and a warning text is prepared; the
                    // result still reports success.
                    if (data.IsNullOrEmpty())
                    {
                        this.UserInfoBySWCompanyList = [];
                        errorLog = "운영SW 사용자 정보 없음";
                    }
                    else
                    {
                        // Sorted ascending by UserName and assigned as a new list, so code holding
                        // the previous list does not see the change.
                        this.UserInfoBySWCompanyList = data
                                         .OrderBy(i => i.UserName).ToList();

                    }

                    // Only the empty-data branch sets errorLog here, so a successful query with no
                    // users carries a warning in ErrorLog while IsSuccess stays true.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.WARN);
                    }
                }
                else
                {
                    // Produces three lines: the query's error log, then "- code(label: display)",
                    // then "- reason". For example, a query log "timeout" with code 500 gives
                    // "timeout", "- 500(...)" and "- " followed by the reason.
                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                // The exception type and message go into the RunResult's second argument, while
                // ErrorLog holds only the message.
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        /// <summary>
        /// CommonCodeList를 다시 읽는다
        /// </summary>
        public async Task<RunResult> RefreshCommonCode(
            CommonIndex mstIndex = CommonIndex.NONE,
            string mstCode = "",
            CommonCodeInnerType mstInnerMngCode = CommonCodeInnerType.NONE)
        {
            RunResult runResult = null;
            string errorLog = null;
            try
            {
                // The default arguments (NONE, "", NONE) are passed through unchanged, and the
                // query decides what they select.
                var dataQueryResult = await this.FundamentalDataQueryCommonCode(mstIndex, mstCode, mstInnerMngCode, false);

                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    IEnumerable<CommonCodeInfoDtoViewModel> data = dataQueryResult.ResultData;
                    // The list is cleared in place and refilled rather than reassigned, so
                    // anything holding this collection sees the new contents; an empty result
                    // leaves it empty.
                    CommonCodeList.Clear();
                    if (!data.IsNullOrEmpty())
                    {
                        // Items are ordered by MstDisplayName before being appended.
                        data = data.OrderBy(i => i.MstDisplayName).ToList();
                        this.CommonCodeList.AddRange(data);
                    }

                    if (this.MstIndexMstInnerMngCodeDict == null)
                    {
                        this.MstIndexMstInnerMngCodeDict = new();
                    }

                    // The dictionary is emptied first, so if no common codes came back it stays
                    // empty instead of keeping old groups; when codes exist it is replaced below
                    // by a newly built dictionary.
                    this.MstIndexMstInnerMngCodeDict.Clear();
                    if (!this.CommonCodeList.IsNullOrEmpty())
                    {
                        // Null entries are skipped, and items are grouped by MstIndex into a set
                        // of their MstInnerMngCode values, so duplicates collapse. For example,
                        // three items under one index with inner codes X, X and Y give that index
                        // {X, Y}.
                        this.MstIndexMstInnerMngCodeDict = this.CommonCodeList
                                                      .Where(i => i is not null)
                                                      .GroupBy(i => i.MstIndex)
                                                      .ToDictionary(g => g.Key, g => g.Select(i => i.MstInnerMngCode).ToHashSet());

                        // Only WorkReason entries feed the WorkReason2 mapping built next.
                        var query = this.CommonCodeList.Where(i => i is not null && i.MstIndex == CommonIndex.WorkReason);
                        if (!query.IsNullOrEmpty())
                        {
                            Dictionary<string, string> dict = new();
                            foreach (var item in query)
                            {
                                // The first item with a given MstCode wins and later duplicates
                                // are skipped, which keeps Dictionary.Add from throwing on a
                                // repeated key. Every code maps to the same fixed text.
                                if (!dict.ContainsKey(item.MstCode))
                                {
                                    dict.Add(item.MstCode, "요금시스템의 특정 항목을 참조하는, 공간정보시스템의 작업사유로 처리합니다");
                                }
                            }
                            // The indexer overwrites any earlier WorkReason2 entry. When there are
                            // no WorkReason items, or no common codes at all, the earlier entry is
                            // left as it was.
                            this.CommonIndexCommonCodeInnerTypeDict[CommonIndex.WorkReason2] = dict;
                        }
                    }
                }
                else
                {
                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        /// <summary>
        /// Any userSequenceId of zero or below, including the default -1, falls back to the
        /// logged-in user's UserSeqId.
        /// </summary>
        public async Task<RunResult> RefreshInterestGroup(int userSequenceId = -1)
        {
            RunResult runResult = null;
            string errorLog = null;
            try
            {
                if (userSequenceId <= 0) userSequenceId = this.AppConfig.UserInfo.UserSeqId;
                var dataQueryResult = await this.FundamentalDataQueryInterestGroup(userSequenceId, false);
                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    IEnumerable<BookMarkGroupViewModel> data = dataQueryResult.ResultData;
                    // The sorted copy is ordered by BookmarkGroupName and is used only when the
                    // data is non-empty.
                    var newData = data.OrderBy(i => i.BookmarkGroupName).ToList();

                    // An empty result clears the list and writes an ordinary log line, not a
                    // warning, and the result keeps IsSuccess with no ErrorLog.
                    if (data.IsNullOrEmpty())
                    {
                        this.InterestGroupList = [];
                        LogUtil.AddLog("InterestGroup is EMPTY");
                    }
                    else
                    {
                        this.InterestGroupList = newData;
                    }
                }
                else
                {
                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        public async Task<RunResult> RefreshDeviceInfo()
        {
            RunResult runResult = null;
            string errorLog = null;  
            try
            {
                var dataQueryResult = await FundamentalDataQueryDeviceInfo(false);
                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    // Devices are ordered by DeviceName, and ToList materializes the sorted
                    // sequence before it is assigned.
                    var data = dataQueryResult.ResultData.OrderBy(i => i.DeviceName);
                    this.DeviceModelInfoList = data.ToList();
                }
                else
                {
                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        public async Task<RunResult> RefreshLayerInfo()
        {
            RunResult runResult = null;
            string errorLog = null;
            try
            {
                var dataQueryResult = await FundamentalDataQueryLayerInfo(false);
                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var data = dataQueryResult.ResultData;
                    // Layer info is stored in the order the query returned it, without sorting.
                    this.GisLayerModelInfoList = data.ToList();
                }
                else
                {

                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        public async Task<RunResult> RefreshLayerAttInfo()
        {
            RunResult runResult = null;
            string errorLog = null;
            try
            {
                var dataQueryResult = await FundamentalDataQueryLayerAttInfo(false);
                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var data = dataQueryResult.ResultData;
                    // Layer attribute info is likewise stored in query order without sorting.
                    this.GisLayerAttitudeModelInfoList = data.ToList();
                }
                else
                {

                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        public async Task<RunResult> RefreshQueryFilter(CustomerInfoViewModel customerInfo)
        {
            // This result starts as a success and no step changes that; a failed step only adds
            // text to ErrorLog.
            RunResult runResult = new RunResult(true);
            string errorLog = null;
            try
            {
                var user = AppConfig.UserInfo;
                // The thread ID and background flag are logged to show which thread runs the
                // refresh.
                LogUtil.AddLog($"RefreshQueryFilter: UserInfo: {user} / CustomerInfoVM: {customerInfo} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                //  1.일시: 시작 종료 및 구분/범위 등
                RunResult stepResult = await RefreshQueryFilterByDateTimeBeginEndWithDivisionAndMeterman(customerInfo);
                // The ten steps are awaited one after another, and a failed step does not stop the
                // later ones. The first failure's ErrorLog becomes the text and later failures are
                // appended after a CRLF; if steps 2 and 5 fail with "A" and "B", the text becomes
                // "A\r\nB".
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                      ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  2.지역(1): 구역관리(구역명/동명) 
                stepResult = await RefreshQueryFilterByDistrictAndBlock(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }


                //  3.장비: 통신사 장비(원격검침단말기) 정보
                stepResult = await RefreshQueryFilterByRemoteUnit(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  4.장비: 검침원 작업선별 정보
                stepResult = await RefreshQueryFilterByMeterUnit(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  5.수용가: 수용가 정보
                stepResult = await RefreshQueryFilterBySuyonggaInfo(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  6.장비: 원격업무상세상태
                stepResult = await RefreshQueryFilterByInstallStatusDetail(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }


                //  7.장비: 통신사 상태 정보
                stepResult = await RefreshQueryFilterByAsCompanyStatusOnRemoteUnit(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  8.장비: 검침원 상태 정보  
                stepResult = await RefreshQueryFilterByAsCompanyStatusOnMeterUnit(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  9.장비: 수용가 등록 접수 정보
                stepResult = await RefreshQueryFilterByRegisterSuyongga(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                //  10.장비: 검침원 작업요청 접수 정보
                stepResult = await RefreshQueryFilterByRegisterMeterUnitWork(customerInfo);
                if (!stepResult.IsSuccess)
                {
                    errorLog = string.IsNullOrWhiteSpace(errorLog)
                    ? stepResult.ErrorLog : $"{errorLog}\r\n{stepResult.ErrorLog}";
                }

                // The combined text is attached and logged only when at least one failing step
                // supplied non-blank text, and the returned result still reports success.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    runResult.ErrorLog = errorLog;
                    LogUtil.AddLog(errorLog, LogType.WARN);
                }

                return runResult;
            }
            catch (Exception ex)
            {
                // If a step throws, the steps after it do not run, and the text already gathered
                // from earlier failures is kept, with the exception message appended.
                errorLog = string.IsNullOrWhiteSpace(errorLog)
                  ? ex.Message : $"{errorLog}\r\n{ex.Message}";
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        /// <summary>
        /// 공통 검색 일시 조건을 갱신한다
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByCommonDateTime(CustomerInfoViewModel customerInfo)
        {
            // This result is returned unchanged when both filter view models are built without an
            // exception.
            RunResult runResult = new RunResult(true);
            string errorLog = null;
            try
            {
                var user = AppConfig.UserInfo;
                // Each call builds a new filter view model bound to this view model, replacing the
                // previous instance. A null customerInfo makes the next line throw
                // NullReferenceException, which the catch turns into a failed result.
                QueryFilterByDateTimeBeginEndWithAbnormalSignDtoVM = new QueryFilterByDateTimeBeginEndWithAbnormalSignDtoViewModel(this);
                QueryFilterByDateTimeBeginEndWithAbnormalSignDtoVM.CustomerSite = customerInfo.CustomerSite;
                QueryFilterByDateTimeBeginEndWithAbnormalSignDtoVM.CustomerSiteName = customerInfo.CustomerSiteName;
                QueryFilterByDateTimeBeginEndWithAbnormalSignDtoVM.AsCompanyRole = user.AsCompanyRole;

                // The recent-weeks filter gets the same site, site name and company role as the
                // first filter, so both start from identical customer context.
                QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM = new QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignDtoViewModel(this);
                QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM.CustomerSite = customerInfo.CustomerSite;
                QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM.CustomerSiteName = customerInfo.CustomerSiteName;
                QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM.AsCompanyRole = user.AsCompanyRole;

                return runResult;
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.WARN);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }
    }
}
