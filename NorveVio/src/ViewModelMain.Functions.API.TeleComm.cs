using LanvoRix;
using FensaTia.Localization;
using JalbeNex;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Spreadsheet;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Windows;

namespace NorveVio;


public sealed partial class ViewModelMain : WindowViewModel
{
 
    public Task<DataQueryResult<CommunicationManagementOverallDtoViewModel>> DataQueryCommunicationManagementOverall(IEnumerable<int> ids, TargetFilterType type, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($" 통신관리/통신관리 종합정보 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            string? errorLog = null;
            try
            {
                var request = new PellaRen.CommunicationStatusTotalInformationRequestDTO()
                {
                    TargetFilterType = type,
                    TargetIdList = ids
                };
                var resultRaw = await App.Current.CommunicationService.SendMessage<PellaRen.CommunicationStatusTotalInformationRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_COMMUNICATION_GET_TOTAL_INFORMATION,
                    LanvoRix.DtoDataType.JSON,
                    request);
                
                RunResult? result = resultRaw.QueryResult;
                var resultData = resultRaw.DtoDataObject as CommunicationManagementOverallDtoViewModel;
                if (result != null && result.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                    
                }
                else
                {
                    errorLog = $"통신관리 종합정보 {Res.common_Fail}\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog!);
                            }
                        );
                    }
                }
                return new DataQueryResult<CommunicationManagementOverallDtoViewModel>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;

#if DEBUG
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
#else
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
#endif
                return new DataQueryResult<CommunicationManagementOverallDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });
    }

    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
       DataQueryCommunicationStatusAnalysisOverallByDay(
       PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false
       )
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQueryCommunicationStatusAnalysisOverallByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            string? errorLog = null;
            try
            {
                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }
                var queryParam = pageQueryParam.Payload;

                var request = queryParam.ToCancelDtoType();
                request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                request.PageIndex = pageQueryParam.TargetPageIndex;


                var resultRaw = await App.Current.CommunicationService.SendMessage<PellaRen.CommunicationStatusAnalysisDailyRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_DAILY,
                    LanvoRix.DtoDataType.JSON, request);

                RunResult? result = resultRaw.QueryResult;
                var resultData = resultRaw.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                if (result != null && result.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"통신관리/통신현황분석(일) {Res.common_Fail}\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);


                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog!);
                        });
                    }
                }
                
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;

#if DEBUG
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
#else
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
#endif
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });
    }

    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
       DataQueryCommunicationStatusAnalysisOverallByHour(
       PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false
       )
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQueryCommunicationStatusAnalysisOverallByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            string? errorLog = null;
            try
            {
                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }
                var queryParam = pageQueryParam.Payload;

                var request = queryParam.ToCancelDtoType();
                request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                request.PageIndex = pageQueryParam.TargetPageIndex;


                var resultRaw = await App.Current.CommunicationService.SendMessage<PellaRen.CommunicationStatusAnalysisHourlyRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_HOURLY,
                    LanvoRix.DtoDataType.JSON, request);

                RunResult? result = resultRaw.QueryResult;
                var resultData = resultRaw.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                if (result != null && result.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"통신관리/통신현황분석(시) {Res.common_Fail}\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);


                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog!);
                        });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;

#if DEBUG
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
#else
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
#endif
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });
    }

    public Task<DataQueryResult<CommunicationStatusAnalysisGridViewByDayDtoViewModel>>
        DataQueryCommunicationStatusAnalysisGridViewByDay(IEnumerable<int> ids, TargetFilterType type,
        DateTime startdt, DateTime enddt,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($" 통신현황분석 표보기(일) / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            string? errorLog = null;
            try
            {
                var request = new PellaRen.CommunicationStatusAnalysisDailyGraphRequestDTO()
                {
                    TargetFilterType = type,
                    TargetIdList = ids,
                    FromDateTime = startdt,
                    ToDateTime = enddt
                };
                var resultRaw = await App.Current.CommunicationService.SendMessage<PellaRen.CommunicationStatusAnalysisDailyGraphRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_DAILY_GRAPH,
                    LanvoRix.DtoDataType.JSON, 
                    request);
                
                RunResult? result = resultRaw.QueryResult;
                var resultData = resultRaw.DtoDataObject as CommunicationStatusAnalysisGridViewByDayDtoViewModel;
                if (result != null && result.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog!);
                            }
                        );
                    }
                }
                return new DataQueryResult<CommunicationStatusAnalysisGridViewByDayDtoViewModel>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;

#if DEBUG
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
#else
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
#endif
                return new DataQueryResult<CommunicationStatusAnalysisGridViewByDayDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });
    }

    public Task<DataQueryResult<CommunicationStatusAnalysisGridViewByHourDtoViewModel>>
        DataQueryCommunicationStatusAnalysisGridViewByHour(IEnumerable<int> ids, TargetFilterType type,
        DateTime startdt, DateTime enddt,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($" 통신현황분석 표보기(시) / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            string? errorLog = null;
            try
            {
                var request = new PellaRen.CommunicationStatusAnalysisDailyGraphRequestDTO()
                {
                    TargetFilterType = type,
                    TargetIdList = ids,
                    FromDateTime = startdt,
                    ToDateTime = enddt
                };
                var resultRaw = await App.Current.CommunicationService.SendMessage<PellaRen.CommunicationStatusAnalysisDailyGraphRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_HOURLY_GRAPH,
                    LanvoRix.DtoDataType.JSON,
                    request);
               
                RunResult? result = resultRaw.QueryResult;
                var resultData = resultRaw.DtoDataObject as CommunicationStatusAnalysisGridViewByHourDtoViewModel;
                if (result != null && result.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog!);
                        }
                        );
                    }
                }
                return new DataQueryResult<CommunicationStatusAnalysisGridViewByHourDtoViewModel>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;

#if DEBUG
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
#else
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
#endif
                return new DataQueryResult<CommunicationStatusAnalysisGridViewByHourDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });
    }

  

    


}
