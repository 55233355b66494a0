/*
 * Five query methods of the main view model share one pattern. Each builds a request DTO from a
 * filter view model, sends it through App.Current.CommunicationService.SendMessage with its own
 * DtoActionType as JSON, and wraps the reply in a DataQueryResult. Each body runs as an async
 * lambda inside Task.Run, so the send and its await happen on a pool thread and the caller awaits
 * the returned task. The first two methods turn the chosen TrendType and start and end values into
 * a FromDateTime and ToDateTime range and copy three rate filters, the third sends only a project
 * id, the fourth sends project, company and the rate filters, and the fifth sends a paged request.
 * All five treat a reply as success only when QueryResult is non-null and successful and the reply
 * object has the expected type; a failure is logged and can show a popup, and an exception is
 * logged and returned as a failed result with null data.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using NorveVio;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows;




namespace NorveVio
{
    partial class ViewModelMain
    {
        // -----------------------------------------------------------------------
        #region 통신현황 기간별분석 - 통신유형별

        public Task<DataQueryResult<AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel>> DataQueryAnalysisByCommunicationStatusPeriodByIspType(
            QueryFilterByCommunicationStatusPeriodDtoViewModel param,
            bool showMessagePopup = false)
        {
            // The task ends with a DataQueryResult after a success, a reported failure or an
            // exception caught inside the lambda, so callers inspect the result instead of
            // catching.
            return Task.Run<DataQueryResult<AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel>>(async () =>
            {
                try
                {
                    // Logs the query name with the managed thread id and IsBackground flag of the
                    // thread running this lambda.
                    LogUtil.AddLog($" 통신현황 기간별분석 - 통신타입별 / (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", logSrcType: LogSrcType.PC);
                    // Stays null on success; only the failure branch sets it, and it goes out as
                    // the third argument of the DataQueryResult.
                    string? errorLog = null;
                    // Call DtoService for :: ExtractResult (SUCC/FAIL)
                    var param2 = new CommunicationStatusAnalysisTrendByIspCommTypeRequestDTO
                    {
                        TrendType = param.FilterTrendType,

                        IsUseFilterRcvRate = param.IsUseReceiveRateFilter,
                        FilterRcvRate = param.ReceiveRateFilterValue,
                        FilterRcvOverUnderType = param.SelectedReceiveRateCompareMode,
                        IsUseFilterGumchimRate = param.IsUseGumchimRateFilter,
                        FilterGumchimRate = param.GumchimRateFilterValue,
                        FilterGumchimOverUnderType = param.SelectedGumchimRateCompareMode,
                        IsUseFilterCommRate = param.IsUseCommRateFilter,
                        FilterCommRate = param.CommRateFilterValue,
                        FilterCommOverUnderType = param.SelectedCommRateCompareMode,
                    };
                    // The date range depends on TrendType: 일별 copies StartDate and EndDate as
                    // given, while 월별 and 연별 build the range from year and month fields. A
                    // TrendType that matches none of the three leaves FromDateTime and ToDateTime
                    // at the values the DTO initializer gives them.
                    if (param2.TrendType == TrendType.일별)
                    {
                        param2.FromDateTime = param.StartDate;
                        param2.ToDateTime = param.EndDate;
                    }
                    else if (param2.TrendType == TrendType.월별)
                    {
                        // Start is the first day of the start month; end is the last day of the
                        // end month, found by going to the first of the next month and stepping
                        // back one day. EndMonth 4 gives the 1st of month 5, minus one day is the
                        // 30th of month 4; EndMonth 2 in a leap year gives the 29th; EndMonth 12
                        // rolls into January of the next year and back to the 31st. Both bounds
                        // have a midnight time part. A month outside 1 to 12 makes the DateTime
                        // constructor throw, and the catch turns that into a failed result.
                        param2.FromDateTime = new DateTime(param.StartYear, param.StartMonth, 1);
                        param2.ToDateTime = new DateTime(param.EndYear, param.EndMonth, 1)
                            .AddMonths(1)
                            .AddDays(-1);
                    }
                    else if (param2.TrendType == TrendType.연별)
                    {
                        // Start is the 1st of January of StartYear; end is the 1st of January of
                        // EndYear plus one year minus one day, which is the 31st of December of
                        // EndYear at midnight. StartMonth and EndMonth are not used here.
                        param2.FromDateTime = new DateTime(param.StartYear, 1, 1);
                        param2.ToDateTime = new DateTime(param.EndYear, 1, 1)
                           .AddYears(1)
                           .AddDays(-1);
                    }

                    // The action type picks the server-side query. This one uses the per-carrier
                    // action, as the other period queries in this file use their own actions.
                    var ret = await App.Current.CommunicationService
                        .SendMessage<CommunicationStatusAnalysisTrendByIspCommTypeRequestDTO>(
                            DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_ISP_COMM_TYPE,
                            DtoDataType.JSON,
                            param2);
                    // QueryResult carries the success flag and Reason. DtoDataObject is cast with
                    // as, so a reply of any other type becomes null here instead of throwing.
                    var queryResult = ret.QueryResult;
                    var resultData = ret.DtoDataObject as AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel;

                    // Success needs a non-null QueryResult with IsSuccess set; otherwise the
                    // failure branch runs.
                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        // A successful status without data of the expected type counts as an
                        // error. The exception is caught below, and the method returns a failed
                        // result with null data instead of a success with nothing to show.
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");

                        // NOP
                    }
                    else
                    {
                        // Failed...!
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        // The message joins localized text from Res with the server's Reason. It
                        // goes to the error log whether or not a popup is requested.
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        // The popup is queued through base.BeginInvoke instead of being shown from
                        // the pool thread. The lambda captures errorLog, which does not change
                        // after this point.
                        if (showMessagePopup)
                            base.BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            }));
                    }

                    // Used for both success and reported failure. On success errorLog is null and
                    // resultData is set; on failure the caller gets the server's QueryResult, the
                    // error text and whatever the cast produced.
                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (System.Exception ex)
                {
                    // Any exception from the date construction, the send, the data check or the
                    // failure branch ends here. The log gets type, message and stack trace, while
                    // the returned RunResult holds only type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // The failed result has null data and the bare exception message as its error
                    // text, so callers see it in the same shape as a server-side failure.
                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion

        // -----------------------------------------------------------------------
        #region 통신현황 기간별분석 - 단말기업체별

        public Task<DataQueryResult<AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel>> DataQueryAnalysisByCommunicationStatusPeriodByCompany(
            QueryFilterByCommunicationStatusPeriodDtoViewModel param,
            bool showMessagePopup = false)
        {

            // Same flow as the per-type query above, with identical filter and date handling. Only
            // the request DTO type, the DtoActionType and the result view model type differ.
            return Task.Run<DataQueryResult<AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($" 통신현황 기간별분석 - 단말기업체별 / (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", logSrcType: LogSrcType.PC);
                    string? errorLog = null;
                    // Call DtoService for :: ExtractResult (SUCC/FAIL)
                    var param2 = new CommunicationStatusAnalysisTrendByCompanyRequestDTO
                    {
                        TrendType = param.FilterTrendType,

                        IsUseFilterRcvRate = param.IsUseReceiveRateFilter,
                        FilterRcvRate = param.ReceiveRateFilterValue,
                        FilterRcvOverUnderType = param.SelectedReceiveRateCompareMode,
                        IsUseFilterGumchimRate = param.IsUseGumchimRateFilter,
                        FilterGumchimRate = param.GumchimRateFilterValue,
                        FilterGumchimOverUnderType = param.SelectedGumchimRateCompareMode,
                        IsUseFilterCommRate = param.IsUseCommRateFilter,
                        FilterCommRate = param.CommRateFilterValue,
                        FilterCommOverUnderType = param.SelectedCommRateCompareMode,
                    };
                    // Same TrendType branches as above: 일별 passes the dates through, 월별 spans
                    // whole months, and 연별 spans whole years.
                    if (param2.TrendType == TrendType.일별)
                    {
                        param2.FromDateTime = param.StartDate;
                        param2.ToDateTime = param.EndDate;
                    }
                    else if (param2.TrendType == TrendType.월별)
                    {
                        // For example, EndMonth 11 gives the 1st of month 12 minus one day, the
                        // 30th of month 11.
                        param2.FromDateTime = new DateTime(param.StartYear, param.StartMonth, 1);
                        param2.ToDateTime = new DateTime(param.EndYear, param.EndMonth, 1)
                            .AddMonths(1)
                            .AddDays(-1);
                    }
                    else if (param2.TrendType == TrendType.연별)
                    {
                        param2.FromDateTime = new DateTime(param.StartYear, 1, 1);
                        param2.ToDateTime = new DateTime(param.EndYear, 1, 1)
                           .AddYears(1)
                           .AddDays(-1);
                    }

                    // The per-company action picks the server query; the reply must be the
                    // per-company view model or the data check below fails.
                    var ret = await App.Current.CommunicationService
                        .SendMessage<CommunicationStatusAnalysisTrendByCompanyRequestDTO>(
                            DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_COMPANY,
                            DtoDataType.JSON,
                            param2);
                    var queryResult = ret.QueryResult;
                    var resultData = ret.DtoDataObject as AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel;

                    // As above, a null QueryResult or a false IsSuccess sends control to the
                    // failure branch.
                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");

                        // NOP
                    }
                    else
                    {
                        // Failed...!
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                            base.BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            }));
                    }

                    // On failure the returned errorLog is the same text that was logged and
                    // possibly shown.
                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (System.Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion

        // -----------------------------------------------------------------------
        #region 통신현황 기간별분석 - 사업별 -> 단말기업체별

        public Task<DataQueryResult<AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel>> DataQueryAnalysisByCommunicationStatusPeriodByProjectCompany(
            QueryFilterByCommunicationStatusPeriodAnalyzeByProjectCompanyDtoViewModel param,
            bool showMessagePopup = false)
        {

            // Unlike the two period queries above, this request carries only a project id. The
            // trend type, dates and rate filters in param are not sent.
            return Task.Run<DataQueryResult<AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($" 통신현황 기간별분석 - 단말기업체별 / (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", logSrcType: LogSrcType.PC);
                    string? errorLog = null;
                    // Call DtoService for :: ExtractResult (SUCC/FAIL)
                    var param2 = new CommunicationStatusAnalysisTrendByProjectCompanyRequestDTO
                    {
                        ProjectId = (param.SelectedTargetProject.Payload == null) ? 0 : param.SelectedTargetProject.Payload.ProjectId,
                    };

                    // The request sends ProjectId 0 when the selected project's Payload is null,
                    // so an empty selection still produces a request instead of throwing.
                    var ret = await App.Current.CommunicationService
                        .SendMessage<CommunicationStatusAnalysisTrendByProjectCompanyRequestDTO>(
                            DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_PROJECT_COMPANY,
                            DtoDataType.JSON,
                            param2);
                    var queryResult = ret.QueryResult;
                    // The reply must be
                    // AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel; any
                    // other type becomes null and fails the data check below.
                    var resultData = ret.DtoDataObject as AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");

                        // NOP
                    }
                    else
                    {
                        // Failed...!
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        // Logged with the same localized prefix as the other period queries.
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                            base.BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            }));
                    }

                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (System.Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion

        // -----------------------------------------------------------------------
        #region 통신현황 기간별분석 - 표보기

        public Task<DataQueryResult<AnalysisByCommunicationStatusPeriodGridDtoViewModel>> DataQueryAnalysisByCommunicationStatusPeriodGrid(
            QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel param,
            bool showMessagePopup = false)
        {

            // Sends project id, company id and the three rate filters, with no trend type or date
            // range.
            return Task.Run<DataQueryResult<AnalysisByCommunicationStatusPeriodGridDtoViewModel>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($" 통신현황 기간별분석 - 표보기 / (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", logSrcType: LogSrcType.PC);
                    string? errorLog = null;

                    // Call DtoService for :: ExtractResult (SUCC/FAIL)
                    var param2 = new CommunicationStatusAnalysisTrendByProjectCompanyGraphRequestDTO
                    {
                        ProjectId = param.SelectedTargetProject.Payload.ProjectId,
                        CompanyId = param.SelectedCompany.Payload.CompanyId,

                        IsUseFilterRcvRate = param.IsUseReceiveRateFilter,
                        FilterRcvRate = param.ReceiveRateFilterValue,
                        FilterRcvOverUnderType = param.SelectedReceiveRateCompareMode,
                        IsUseFilterGumchimRate = param.IsUseGumchimRateFilter,
                        FilterGumchimRate = param.GumchimRateFilterValue,
                        FilterGumchimOverUnderType = param.SelectedGumchimRateCompareMode,
                        IsUseFilterCommRate = param.IsUseCommRateFilter,
                        FilterCommRate = param.CommRateFilterValue,
                        FilterCommOverUnderType = param.SelectedCommRateCompareMode,
                    };

                    // ProjectId and CompanyId are read directly from the selected items' Payloads.
                    // A null selection or Payload throws inside the try, and the method returns a
                    // failed result.
                    var ret = await App.Current.CommunicationService
                        .SendMessage<CommunicationStatusAnalysisTrendByProjectCompanyGraphRequestDTO>(
                            DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_PROJECT_COMPANY_GRAPH,
                            DtoDataType.JSON,
                            param2);
                    var queryResult = ret.QueryResult;
                    // The reply must be AnalysisByCommunicationStatusPeriodGridDtoViewModel; any
                    // other type becomes null and fails the data check below.
                    var resultData = ret.DtoDataObject as AnalysisByCommunicationStatusPeriodGridDtoViewModel;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");

                        // NOP
                    }
                    else
                    {
                        // Failed...!
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        // As in the other queries, the popup appears only when the caller asks for
                        // it; the log entry is written either way.
                        if (showMessagePopup)
                            base.BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            }));
                    }

                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodGridDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (System.Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    return new DataQueryResult<AnalysisByCommunicationStatusPeriodGridDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion

        // -----------------------------------------------------------------------
        #region 통신관리/수용가별현황분석, 통신현황 수용가별분석

        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryAnalysisByCommunicationStatusSuyongga(
            PaginationQueryItemViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel> pageQueryParam,
            bool showMessagePopup = false)
        {
            // Paged query: paging values from the wrapper are copied onto the request, and the
            // reply is a page of SuyonggaTotalInfoDtoViewModel items.
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    // pageQueryParam is interpolated before the null check below; a null renders
                    // as an empty string in the log, so this line does not throw on it.
                    LogUtil.AddLog($"DataQueryAnalysisByCommunicationStatusSuyongga: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", logSrcType: LogSrcType.PC);
                    string? errorLog = null;

                    // Thrown inside the try, so a null argument comes back as a failed result
                    // instead of a faulted task.
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));

                    // ToCancelDtoType turns the payload into the request DTO. The page size and
                    // page index are then written from the wrapper, not from the payload, so they
                    // override any values the conversion set.
                    var requestParams = pageQueryParam.Payload.ToCancelDtoType();
                    requestParams.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestParams.PageIndex = pageQueryParam.TargetPageIndex;
                    var ret = await App.Current.CommunicationService
                        .SendMessage<CommunicationStatusAnalysisSuyonggaRequestDTO>(
                            DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_SUYONGGA,
                            DtoDataType.JSON,
                            requestParams);

                    // The reply is cast to the paged result type; any other type becomes null and
                    // fails the data check below.
                    var queryResult = ret.QueryResult;
                    var resultData = ret.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        // Check Valid
                        if (resultData is null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Failed...!
                        errorLog = $"통신관리/수용가별현황분석 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        // This failure text starts with a fixed label instead of
                        // Res.common_ProjectInfoContents, but it is logged and optionally shown in
                        // the same way.
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                            base.BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            }));
                    }

                    // On success the paged result goes back unchanged, with a null error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (System.Exception ex)
                {
                    // Exceptions end as in the other queries: full details are logged, and a
                    // failed RunResult with null data is returned.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion

    }
}
