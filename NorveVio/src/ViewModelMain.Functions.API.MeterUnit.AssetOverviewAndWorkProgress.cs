using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// 계량기 반출수량 검색
        /// </summary>
        public Task<DataQueryResult<MeterUnitResistAndExportViewModel>> DataQueryMeterUnitOutCountGet(MeterUnitResistAndExportViewModel param, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
#if DEBUG
                    LogUtil.AddLog($"계량기자산관리/계량기 {param.MeterUnitAssetType} /  " +
                            $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
#endif
                    string errorLog = null;

                    //Param To DTO
                    var dto = param.ToDtoType2();

                    //통신
                    var res = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_EXPORT_POSSIBLE, DtoDataType.JSON, dto);

                    //결과 검증
                    var result = res.QueryResult;
                    var resultData = res.DtoDataObject as MeterUnitResistAndExportViewModel;

                    if (result == null
                        || result.IsSuccess == false)
                    {
                        errorLog = $"계량기자산관리/계량기 반출가능 수량확인" +
                            $" {Res.common_Fail}" + System.Environment.NewLine +
                            $"- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, logSrcType: LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }
                    else
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    return new DataQueryResult<MeterUnitResistAndExportViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog(
                            $"{ex.GetType()}{System.Environment.NewLine}" +
                            $"{ex.Message}{System.Environment.NewLine}" +
                            $"{ex.StackTrace}",
                            LogType.ERROR,
                            logSrcType: LogSrcType.PC);

                    return new DataQueryResult<MeterUnitResistAndExportViewModel>(
                        queryResult: new RunResult(false,
                                    reason: $"{ex.GetType()}{System.Environment.NewLine}{ex.Message}", null),
                        resultData: null,
                        errorLog: ex.Message);
                }
            });
        }

        /// <summary>
        /// 계량기 반입시기예정 수량조회
        /// </summary>
        public Task<DataQueryResult<MeterUnitResistAndExportViewModel>> DataQueryMeterUnitRegistTimingGet(MeterUnitResistAndExportViewModel param, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
#if DEBUG
                    LogUtil.AddLog($"계량기자산관리/계량기 반입시기 조회 /  " +
                            $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
#endif
                    string errorLog = null;

                    //Param To DTO
                    var dto = param.ToDtoType1();

                    //통신
                    var res = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_EXPORT_HALFYEAR_TYPE, DtoDataType.JSON, dto);

                    //결과 검증
                    var result = res.QueryResult;
                    var resultData = res.DtoDataObject as MeterUnitResistAndExportViewModel;

                    if (result == null
                        || result.IsSuccess == false)
                    {
                        errorLog = $"계량기자산관리/계량기 반입시기 조회" +
                            $" {Res.common_Fail}" + System.Environment.NewLine +
                            $"- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, logSrcType: LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }

                    }
                    else
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    return new DataQueryResult<MeterUnitResistAndExportViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog(
                            $"{ex.GetType()}{System.Environment.NewLine}" +
                            $"{ex.Message}{System.Environment.NewLine}" +
                            $"{ex.StackTrace}",
                            LogType.ERROR,
                            logSrcType: LogSrcType.PC);

                    return new DataQueryResult<MeterUnitResistAndExportViewModel>(
                        queryResult: new RunResult(false,
                                    reason: $"{ex.GetType()}{System.Environment.NewLine}{ex.Message}", null),
                        resultData: null,
                        errorLog: ex.Message);
                }
            });
        }
        /// <summary>
        /// 계량기 자산관리/개요 리스트를 쿼리 
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel>>>
            DataQueryMeterUnitAssetManagementOverview(
                                                    PaginationQueryItemViewModel<MeterUnitOverviewQueryParameterDtoViewModel> pageQueryParam,
                                                    bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
#if DEBUG
                    LogUtil.AddLog($"DataQueryMeterUnitAssetManagementOverview: queryParams={pageQueryParam} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
#endif
                    string errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException("pageQueryParam");
                    }

                    var param = pageQueryParam.Payload;

                    //Param To DTO
                    var dto = new MeterJobOverviewRequestDTO();

                    //통신
                    var res = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_OVERVIEW, DtoDataType.JSON, dto);

                    //결과 검증
                    var result = res.QueryResult;
                    var resultData = res.DtoDataObject as PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel>;

                    if (result == null
                        || result.IsSuccess == false)
                    {
                        errorLog = $"계량기 자산관리 - 계량기 관리 개요 조회" +
                            $" {Res.common_Fail}" + System.Environment.NewLine +
                            $"- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, logSrcType: LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }

                    }
                    else
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog(
                            $"{ex.GetType()}{System.Environment.NewLine}" +
                            $"{ex.Message}{System.Environment.NewLine}" +
                            $"{ex.StackTrace}",
                            LogType.ERROR,
                            logSrcType: LogSrcType.PC);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<ProjectInfoByMeterUnitDtoViewModel>>(
                        queryResult: new RunResult(false,
                                    reason: $"{ex.GetType()}{System.Environment.NewLine}{ex.Message}", null),
                        resultData: null,
                        errorLog: ex.Message);
                }
            });
        }

        /// <summary>
        /// 기준별 잔여 내구연한 현황 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel>>>
                DataQueryMeterUnitAssetManagementOverviewByRemainingDurability(
                                                    PaginationQueryItemViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel> pageQueryParam,
                                                    bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
#if DEBUG
                    LogUtil.AddLog($"DataQueryMeterUnitAssetManagementOverviewByRemainingDurability: queryParams={pageQueryParam} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
#endif
                    string errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException("pageQueryParam");
                    }

                    var param = pageQueryParam.Payload;

                    //Param To DTO
                    var dto = new MeterRemainingDurabilityRequestDTO()
                    {
                        ProjectIdList = param.ProjectIdList,
                        MeterRemainingDurabilityItem = param.MeterRemainingDurabilityItem,
                        MeterDurabilityList = param.MeterDurabilityList
                    };

                    //통신
                    var res = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_REMAINING_DURABILITY, DtoDataType.JSON, dto);

                    //결과 검증
                    var result = res.QueryResult;
                    var resultData = res.DtoDataObject as PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel>;

                    if (result == null
                        || result.IsSuccess == false)
                    {
                        errorLog = $"기준별 잔여 내구연한 현황 조회" +
                            $" {Res.common_Fail}" + System.Environment.NewLine +
                            $"- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, logSrcType: LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }

                    }
                    else
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog(
                            $"{ex.GetType()}{System.Environment.NewLine}" +
                            $"{ex.Message}{System.Environment.NewLine}" +
                            $"{ex.StackTrace}",
                            LogType.ERROR,
                            logSrcType: LogSrcType.PC);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel>>(
                        queryResult: new RunResult(false,
                                    reason: $"{ex.GetType()}{System.Environment.NewLine}{ex.Message}", null),
                        resultData: null,
                        errorLog: ex.Message);
                }
            });
        }

        /// <summary>
        /// 작업진행 GIS 상황판 쿼리
        /// </summary>
        public Task<DataQueryResult<MeterUnitWorkProgressGisBoardDtoViewModel>> 
                DataQueryMeterUnitWorkProgressGisBoard(QueryFilterByMeterUnitWorkProgressGisBoardViewModel param, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
#if DEBUG
                    LogUtil.AddLog(
                        $" 계량기자산관리/작업진행GIS상황판: " +
                        $"ProjectId ={param.SelectedTargetProject.Payload.ProjectId} " +
                        $"/ ProjectCompanyMapId = {param.SelectedCompany.Payload.ProjectCompanyMapId} " +
                        $"/ WorkerId = {param.SelectedMeterUnitWorker.Payload?.UserSeqId} " +
                        $"/ (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
#endif
                    string errorLog = null;

                    //Param To DTO
                    var dto = new MeterJobCompanyInstallProgressGisDashboardRequestDTO()
                    {
                        ProjectId = param.SelectedTargetProject.Payload.ProjectId,
                        ProjectCompanyMapId = param.SelectedCompany.Payload.ProjectCompanyMapId,
                        WorkerId = param.SelectedMeterUnitWorker.IsDummy == true ? 0 : param.SelectedMeterUnitWorker.Payload.UserSeqId,
                        FromDateTime = param.StartDate,
                        ToDateTime = param.EndDate.EndOfDay()
                    };

                    //통신
                    var res = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_ASSET_MANAGEMENT_GET_INSTALL_PROGRESS_GIS_DASHBOARD, DtoDataType.JSON, dto);

                    //결과 검증
                    var result = res.QueryResult;
                    var resultData = res.DtoDataObject as MeterUnitWorkProgressGisBoardDtoViewModel;

                    if (result == null
                        || result.IsSuccess == false)
                    {
                        errorLog = $"계량기자산관리/작업진행GIS상황판" +
                            $" {Res.common_Fail}" + System.Environment.NewLine +
                            $"- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, logSrcType: LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }

                    }
                    else
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    return new DataQueryResult<MeterUnitWorkProgressGisBoardDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog(
                            $"{ex.GetType()}{System.Environment.NewLine}" +
                            $"{ex.Message}{System.Environment.NewLine}" +
                            $"{ex.StackTrace}",
                            LogType.ERROR,
                            logSrcType: LogSrcType.PC);

                    return new DataQueryResult<MeterUnitWorkProgressGisBoardDtoViewModel>(
                        queryResult: new RunResult(false,
                                    reason: $"{ex.GetType()}{System.Environment.NewLine}{ex.Message}", null),
                        resultData: null,
                        errorLog: ex.Message);
                }
            });
        }
        
        /// <summary>
        /// 작업진행 트랜드 쿼리
        /// </summary>
        public Task<DataQueryResult<MeterUnitWorkProgressTrendDtoViewModel>> 
                DataQueryMeterUnitWorkProgressTrend(QueryFilterByMeterUnitProgressTrendDtoViewModel param, 
                                                bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
#if DEBUG
                    LogUtil.AddLog($" 설치관리/작업진행트랜드: " +
                        $"CompanyIspCommTypeCount ={0} " +
                        $"/ (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
#endif
                    string errorLog = null;

                    //Param To DTO
                    var dto = new MeterJobCompanyInstallProgressTrendRequestDTO()
                    {
                        ProjectId = param.SelectedTargetProject.Payload.ProjectId,
                        ProjectCompanyMapId = param.SelectedCompany.Payload.ProjectCompanyMapId,
                        FromDateTime = param.StartDate,
                        ToDateTime = param.EndDate.EndOfDay()
                    };

                    //통신
                    var res = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_INSTALL_PROGRESS_TREND, DtoDataType.JSON, dto);

                    //결과 검증
                    var result = res.QueryResult;
                    var resultData = res.DtoDataObject as MeterUnitWorkProgressTrendDtoViewModel;

                    if (result == null
                        || result.IsSuccess == false)
                    {
                        errorLog = $"계량기자산관리/작업진행트랜드" +
                            $" {Res.common_Fail}" + System.Environment.NewLine +
                            $"- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, logSrcType: LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }

                    }
                    else
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    return new DataQueryResult<MeterUnitWorkProgressTrendDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog(
                            $"{ex.GetType()}{System.Environment.NewLine}" +
                            $"{ex.Message}{System.Environment.NewLine}" +
                            $"{ex.StackTrace}",
                            LogType.ERROR,
                            logSrcType: LogSrcType.PC);

                    return new DataQueryResult<MeterUnitWorkProgressTrendDtoViewModel>(
                        queryResult: new RunResult(false,
                                    reason: $"{ex.GetType()}{System.Environment.NewLine}{ex.Message}", null),
                        resultData: null,
                        errorLog: ex.Message);
                }
            });
        }
    }
}
