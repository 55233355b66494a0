using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 메인뷰모델 - 데이터요청 수행함수(설치관리/원격단말기 작업자별 작업: 업체용 RM_JOB 요청 0x1722-0x1726)
    /// </summary>
    public sealed partial class ViewModelMain
    {
        /// <summary>[설치관리/원격단말기 작업자간 대상관리] 업체의 작업자 등록현황 (0x1722)</summary>
        public Task<DataQueryResult<MeterUnitWorkerManRegistStatusDtoViewModel>> DataQueryRemoteUnitWorkersRegistStatus(int projectCompanyMapId)
            => RmJobQueryAsync<MeterUnitWorkerManRegistStatusDtoViewModel>(DtoActionType.SMARTMETERING_FOR_COMPANY_GET_RM_JOB_WORKERS_REGIST_STATUSo,
                new RmJobWorkersRegistStatusRequestDTO { ProjectCompanyMapId = projectCompanyMapId, WorkerOrderByType = WorkerOrderByType.작업자명 }, "원격단말기 작업자 등록현황");

        /// <summary>[설치관리/원격단말기 작업자별 등록관리] 작업자 등록 저장 (0x1723)</summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitWorkRegister(RmJobRegistWorkersSetRequestDTO req)
            => RmJobQueryAsync<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(DtoActionType.SMARTMETERING_FOR_COMPANY_SET_RM_JOB_REGIST_WORKERS, req, "원격단말기 작업자별 등록관리 등록 저장");

        /// <summary>[설치관리/원격단말기 작업자간 대상관리] 작업자간 대상관리 복사/초기화 (0x1725)</summary>
        public Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryRemoteUnitWorkerCopyAndRefreshSet(RmJobWorkerCopySetRequestDTO req)
            => RmJobQueryAsync<SetResponseBaseDTO<int>>(DtoActionType.SMARTMETERING_FOR_COMPANY_SET_RM_JOB_TARGET_MANAGEMENT_BETWEEN_WORKERS, req, "원격단말기 작업자간 대상관리 복사/초기화");

        /// <summary>[설치관리/원격단말기 작업자별 작업현황 조회] 조회 (0x1726), the filter's project, company, worker and dates</summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitWorkersStatus(PaginationQueryItemViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            var filter = pageQueryParam?.Payload?.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByRemoteUnitWorkersStatusDtoViewModel;
            int workerId = filter?.SelectedRemoteUnitWorker?.Payload?.UserSeqId ?? 0;
            return RmJobQueryAsync<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(DtoActionType.SMARTMETERING_FOR_COMPANY_GET_RM_JOB_STATUS_PER_WORKERS,
                new RmJobStatusPerWorkersListRequestDTO
                {
                    ProjectId = filter?.SelectedTargetProject?.Payload?.ProjectId ?? 0,
                    ProjectCompanyMapId = filter?.SelectedCompany?.Payload?.ProjectCompanyMapId ?? 0,
                    WorkerId = workerId,
                    RmWorkerType = workerId == 0 ? RmWorkerType.공동작업자 : RmWorkerType.현장작업자,
                    ReqDateType = filter?.SelectedReqDateType ?? default,
                    FromDateTime = filter?.StartDate ?? default,
                    ToDateTime = filter?.EndDate.EndOfDay() ?? default,
                    PageRowCount = pageQueryParam?.ItemsPerPageCount ?? 0,
                    PageIndex = pageQueryParam?.TargetPageIndex ?? 0,
                }, "원격단말기 작업자별 작업현황 조회", showMessagePopup);
        }

        /// <summary>
        /// Sends one remote-unit job request and hands back its converted reply: a success without the
        /// expected reply type counts as a failure, and every failure comes back as a failed result.
        /// </summary>
        private Task<DataQueryResult<TResult>> RmJobQueryAsync<TResult>(DtoActionType action, object req, string title, bool showMessagePopup = false) where TResult : class
            => Task.Run(async () =>
            {
                try
                {
                    var response = await App.Current.CommunicationService.SendMessage(action, DtoDataType.JSON, req);
                    var result = response.QueryResult;
                    var resultData = response.DtoDataObject as TResult;
                    string errorLog = null;
                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                    }
                    else
                    {
                        errorLog = $"{title} {Res.common_Fail}\r\n- {result?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup) BeginInvoke(() => DorleZo.DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                    return new DataQueryResult<TResult>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<TResult>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
    }
}
