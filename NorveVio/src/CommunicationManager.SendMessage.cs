using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public partial class CommunicationManager : ICommonDtoCommunicationService, ICommunicationService
    {
        /// <summary>
        /// Sends one request and returns the server's answer. The message is built by MakeMessage
        /// and goes, as a protobuf DataMessage, to the portal (isPortalAction) or the main server
        /// through the client set up by CommunicationServiceSetup. QueryResult carries the result
        /// code and message of the reply; DtoDataObject the reply's content as the callers read it
        /// (see ToResponseDataObject), or the response DTO itself with useServerDTO. No failure is
        /// thrown: it comes back as a failed QueryResult with no data.
        /// </summary>
        public async Task<DataQueryDtoResult> SendMessage<T>(DtoActionType apiType, DtoDataType dataType, T dataContentObject, CancellationToken cancelToken = default, bool isPortalAction = false, bool useServerDTO = false)
        {
            try
            {
                LogUtil.AddLog($"SendMessage: {apiType} ({dataType}) to the {(isPortalAction ? "portal" : "main server")}");

                var requestMessage = MakeMessage(apiType, dataType, dataContentObject);
                if (requestMessage == null)
                {
                    return new DataQueryDtoResult(new RunResult(false, $"{apiType}: the request message could not be made"), null, null);
                }

                // The client manager of each server holds the product tag set at setup as its
                // SendCommKey; MakeMessage leaves that key empty.
                requestMessage.Header.SendCommKey = isPortalAction ? PortalServiceManager.HeaderDto.SendCommKey : MainServiceManager.HeaderDto.SendCommKey;

                var serviceClient = isPortalAction ? PortalServiceDelegate : MainServiceDelegate;
                var responseDataMessage = await serviceClient.CallDataAsync(requestMessage.ToProtoBufType(), cancellationToken: cancelToken);

                var responseMessage = responseDataMessage.ToQuarelixBasicType();
                var header = responseMessage.Header;
                var queryResult = new RunResult(header.ResultCode, header.ResultErrorCode, header.ResultErrorMessage);

                var dtoDataObject = queryResult.IsSuccess ? ToResponseDataObject(apiType, responseMessage.Data.DataContent, useServerDTO) : null;

                return new DataQueryDtoResult(queryResult, responseMessage, dtoDataObject);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new DataQueryDtoResult(new RunResult(false, $"{e.GetType()}\r\n{e.Message}", e), null, null);
            }
        }

        /// <summary>
        /// The state of the connection to the main server (channel 0) or the portal (any other
        /// channel): GOOD when its address answers within checkPeriodInMs, else OFF.
        /// </summary>
        public Task<StateLevel> CommunicationStatusCheck(int checkPeriodInMs = 1000, int channel = 0)
        {
            var url = channel == 0 ? MainServiceManager?.MainServerUrl : PortalServiceManager?.MainServerUrl;

            return Task.Run(() => !string.IsNullOrWhiteSpace(url) && NetUtil.CheckNetAvailable(url, checkPeriodInMs) ? StateLevel.GOOD : StateLevel.OFF);
        }

        /// <summary>
        /// The reply's content read as the response DTO of the action sent (JSON, as MakeMessage
        /// writes the request), then made into what the callers of that action read. Null for an
        /// empty reply or an action whose response type is not known here.
        /// </summary>
        private static object ToResponseDataObject(DtoActionType apiType, byte[] dataContent, bool useServerDTO)
        {
            if (dataContent.IsNullOrEmpty())
            {
                return null;
            }

            switch (apiType)
            {
                // The view model the callers read is made by the response DTO's own converter.
                case DtoActionType.COMMON_SERVER_LOGIN: return Read<GetTokenResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.PORTAL_SERVICE_COMMON_GET_SYSTEM_ALARM_LIST: return Read<GetSystemAlarmResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.COMMON_USER_LOGIN: return Read<LoginResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_COMMON_CODE_LIST: return Read<CommonCodeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_MODEL_LIST: return Read<ModelResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_METER_GU_DEFINE_LIST: return Read<MeterGuDefineResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_DIVISION_LIST: return Read<DivisionResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_METER_MAN_LIST: return Read<MeterManResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_BLOCK_LIST: return Read<BlockResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_SI_GUN_GU_CODE_LIST: return Read<SiGunGuCodeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_LOG_GOV_CODE_LIST: return Read<LogGovCodeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_COMPANY_LIST: return Read<CompanyResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_SUB_SUYONGGA_MAINTENANCE_IMG: return Read<SuyonggaSubSuyonggaMaintenanceImgResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_GET_SUYONGGA_USER_FAVORITES_MAP_LIST: return Read<SuyonggaUserFavoritesMapListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_GET_SUYONGGA_USER_FAVORITES_GROUP_LIST: return Read<SuyonggaUserFavoritesGroupListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_COMM_CHARGE_LIST: return Read<CommChargeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_ALARM_MINI_VIEW: return Read<AlarmMiniViewResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_PROGRESS_STATUS_OVERVIEW: return Read<ProjectProgressStatusOverviewResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_PROGRESS_STATUS_DETAIL: return Read<ProjectProgressStatusDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_LIST: return Read<ProjectWorkBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_DETAIL: return Read<ProjectWorkBoardDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_FILE_LIST: return Read<ProjectWorkBoardFileListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPANY_INSTALL_STATUS: return Read<CompanyInstallStatusResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALLED_INFO_MANAGEMENT: return Read<InstalledInfoMngResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_TOTAL_INFORMATION: return Read<TotalGumchimResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_BY_SUYONGGALIST: return Read<HourlyGumchimPerSuyonggaListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA: return Read<DailyGumchimResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_DATA: return Read<HourlyGumchimResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_REAL_TIME_GUMCHIM_DATA: return Read<RealTimeGumchimResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_PER_CYCLE_DATA: return Read<GumchimPerCycleResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM: return Read<MonthChargeGumchimUsageResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_ALARM_DATA: return Read<AbnormalGumchimResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_LIST: return Read<DirectMeterGumchimUploadListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_FILE: return Read<DirectMeterGumchimUploadFileResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_UPLOAD_VALID: return Read<DirectMeterGumchimUploadSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_UPLOAD: return Read<DirectMeterGumchimUploadRegistResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_ROW_LIST: return Read<DirectMeterGumchimUploadRowListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_DATA: return Read<DirectMeterGumchimDataResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM: return Read<GumchimSnsAlarmResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_HISTORY: return Read<GumchimSnsAlarmHistoryResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_REGISTRATION_TARGET: return Read<GumchimSnsAlarmRegistrationTargetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_TARGET: return Read<GumchimSnsAlarmTargetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_DATA: return Read<MonthChargeGumchimSendResponse>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM_DETAIL: return Read<MonthChargeGumchimSendDetailResponse>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_TAX_REF_DATA_FOR_OUT: return Read<RefTaxDataForOutResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_BLOCK_USAGE: return Read<BlockUsageResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_BLOCK_USAGE_DETAIL: return Read<BlockUsageDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_ISP_COMM_TYPE: return Read<CommunicationStatusAnalysisTrendByIspCommTypeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_COMPANY: return Read<CommunicationStatusAnalysisTrendByCompanyResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_SUYONGGA_DETAIL: return Read<CommunicationStatusAnalysisBySuyonggaDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_LIST: return Read<SuyonggaNoteListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_MAINTENANCE_BOARD_LIST: return Read<SuyonggaMaintenanceBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_LIST: return Read<AsBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_APPROVAL_MNG_BOARD_LIST: return Read<AsApprovalMngBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_COMPANY_MNG_LIST: return Read<AsCompanyMngDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_METER_AS_COMPANY_MNG_LIST: return Read<MeterAsCompanyMngDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_WORK_BOARD_LIST: return Read<WorkBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_COMPLAINT_BOARD_LIST: return Read<ComplaintBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_PER_SUYONGGA: return Read<DailyGumchimPerSuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_PER_SUYONGGA: return Read<HourlyGumchimPerSuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_PER_SUYONGGA: return Read<MonthChargeGumchimSendPerSuyonggaResponse>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_ALARM_DATA_PER_SUYONGGA: return Read<GumchimAlarmDataPerSuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ASBOARD_PER_SUYONGGA: return Read<AsBoardPerSuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ALARM_EXCEPTION_TARGET_LIST: return Read<DeviceAlarmExceptSettingListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_MAINTENANCE_BOARD_DETAIL: return Read<SuyonggaMaintenanceBoardDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING: return Read<AbnormalThresSettingResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_RECORD_ABNORMAL_THRES_SETTING_LIST: return Read<RecordAbnormalThresSettingListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_RECORD_ABNORMAL_THRES_SETTING_DETAIL: return Read<RecordAbnormalThresSettingDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING_EXCEPT_LIST: return Read<AbnormalThresSettingExceptListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING_EXCEPT_DETAIL: return Read<AbnormalThresSettingExceptDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_SUYONGGA_CHANGE_LIST: return Read<HisSuyonggaChangeListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_RM_UNIT_CHANGE_LIST: return Read<HisRmUnitChangeListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_COMPANY_LIST: return Read<ProjectCompanyListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_MAINTENANCE_COMPANY_AS_HISTORY: return Read<MaintenanceCompanyAsHistoryResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_MAINTENANCE_FILE_LIST: return Read<ProjectMaintenanceFileListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM: return Read<AsStatusSnsAlarmResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_HISTORY: return Read<AsStatusSnsAlarmHistoryResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_TARGET: return Read<AsStatusSnsAlarmTargetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_AUTO_APPROVAL_SETTING: return Read<AsBoardAutoApprovalSettingResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_TOTAL_INFOMATION: return Read<RmUnitTotalInformationResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_LIST: return Read<RmAssetManagementResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_CANCELED_RM_UNIT_LIST: return Read<CanceledRmAssetManagementResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_TERMINATED_RM_UNIT_LIST: return Read<TerminatedRmUnitAssetManagementResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_CONTRACT_REQUIRED_RM_UNIT_LIST: return Read<ContractRequiredRmUnitAssetManagementResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_UNIDENTIFIED_RM_UNIT_LIST: return Read<UnidentifiedRmUnitAssetDataResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_Overload_RM_UNIT_DETAIL_LIST: return Read<UnidentifiedRmUnitDetailListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_UNIDENTIFIED_RM_UNITRcvTOTAL_DATA: return Read<UnidentifiedRmUnitRcvTotalDataResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_OVERLOAD_RM_UNITLIST: return Read<OverCommRateRmUnitManagementResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_TREND: return Read<CommChargeTrendResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_CHANGES: return Read<CommChargeChangesResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_INFO_LIST: return Read<RmUnitUploadInfoListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_UPLOAD_INFO: return Read<RmUnitUploadInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_INFO: return Read<RmUnitInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_SUYONGGA: return Read<MeterJobListBySuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_EXCEL_UPLOAD: return Read<MeterJobListExcelUploadSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_REGIST_MNG_STATUS: return Read<MeterJobRegistMngStatusResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_WORKERS_GEGIST_STATUS: return Read<MeterJobWorkersRegistStatusResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_FOR_DE_REGIST: return Read<MeterJobListForDeRegistResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_RESULT_HIS_LIST: return Read<MeterJobResultHisListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_RESULT_HIS_LIST_NEW: return Read<MeterJobResultHisListNewResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_INFO: return Read<MeterJobInfoDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_FREEZING_HIS_LIST: return Read<MeterJobFreezingHisListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_STATUS_PER_WORKERS: return Read<MeterJobStatusPerWorkersListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_INSTALL_PROGRESS_TREND: return Read<MeterJobCompanyInstallProgressTrendResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_PREEZING_HIS_REPORT: return Read<MeterJobFreezingHisReportResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_HIS_COMPLETION_IMAGE_LIST: return Read<MeterJobGetHisCompletionImgListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_CHANGE_JOB_REQUEST_MANAGEMENT: return Read<ChangeJobReqListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_REPLACE_LIST_UPLOAD: return Read<MeterRepaceListUploadListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_REPLACE_LIST_UPLOAD_HISTORY: return Read<MeterRepaceListUploadHisListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_LINK_LIST: return Read<SuyonggaLinkListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_HIS_SUYONGGA_LINK_LIST: return Read<HisSuyonggaLinkListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_RE_REGIST_HIS_LIST: return Read<SuyonggaReRegistHisListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_RE_REGIST: return Read<SuyonggaReRegistResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_EQUIP_JOB_HIS_LIST: return Read<MeterEquipJobResultHisListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_GET_USER_LIST: return Read<UserListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_LIST: return Read<AuthorityListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_INFO: return Read<AuthorityInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_USER_LIST: return Read<UserInfoListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_USER_INFO: return Read<UserInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_LIST: return Read<DivisionInfoListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_INFO: return Read<DivisionInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_INFO_STATUS: return Read<DivisionInfoStatusResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_LIST: return Read<CompanyInfoListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_TYPE_LIST: return Read<CompanyTypeListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_COMMON_CODE_INFO_LIST: return Read<CommonCodeInfoListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_LICENSE_STATUS: return Read<LicenseStatusResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MOBILE_COMMON_GET_IS_ADMINISTRATIVE_DISTRICT: return Read<AdministrativeDistrictCheckResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_DEVICE_LIST: return Read<RefDeviceListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_LAYER_LIST: return Read<GisLayerListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_LAYER_ATTITUDE_LIST: return Read<GisLayerAttitudeListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_LIST: return Read<CommChargeListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_TECH_SUPPORT_QUERY: return Read<TechSupportQueryResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_TECH_SUPPORT_LOG_LIST: return Read<TechSupportLogListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());

                // The callers read the response DTO itself.
                case DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_DUP_CHECK: return Read<SuyonggaDupCheckResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_INSTALLED_INFO_MANAGEMENT: return Read<InstalledInfoMngSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_SEND_GUMCHIM_SNS_ALARM: return Read<SendGumchimSnsAlarmSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_COMPANY_MNG_LIST: return Read<AsCompanyMngListSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_METER_AS_COMPANY_MNG_LIST: return Read<MeterAsCompanyMngListSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_INSTALLED_INFO_IMG: return Read<InstalledInfoImgSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SEND_AS_STATUS_SNS_ALARM: return Read<SendAsStatusSnsAlarmSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_APPROVAL: return Read<MeterJobApprovalSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST_APPROVAL: return Read<SuyonggaReRegistApprovalSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_EQUIP_JOB: return Read<MeterEquipJobSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_AUTHORITY_ACTIVATION: return Read<AuthorityActivationSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_ACTIVATION: return Read<UserActivationSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_CHANGE_EFFECTIVE_LIFE: return Read<UserChangeEffectiveLifeSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_CHANGE_PASSWORD: return Read<UserChangePasswordSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_DIVISION_ACTIVATION: return Read<DivisionActivationSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_ACTIVATION: return Read<CompanyActivationSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_TYPE_DELETE: return Read<CompanyTypeDeleteSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_SETTINGS_SET_LICENSE_UPLOAD: return Read<LicenseUploadSetResponseDTO>(dataContent, useServerDTO);

                // The view model the callers read is made by the response DTO's own converter.
                case DtoActionType.PORTAL_SERVICE_HEALTH_SET_HEALTH_ALARM_NOTICE: return Read<SetHealthNoticeAlarmResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_HIS_PROJECT_LIST: return Read<HisProjectResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_HIS_PROJECT_COMPANY_MAP_LIST: return Read<HisProjectCompanyMapResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_COMPANY_TYPE_LIST: return Read<CompanyTypeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_MENU_GROUP_TYPE_LIST: return Read<MenuGroupResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_TARGET_LIST: return Read<TargetListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_RM_UNIT_SEARCH_LIST: return Read<RmUnitSearchListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_MAINTENANCE_IMG: return Read<SuyonggaMaintenanceImgResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_USER_FAVORITES_MAP_LIST: return Read<SuyonggaUserFavoritesMapSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_USER_FAVORITES_GROUP_LIST: return Read<SuyonggaUserFavoritesGroupSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_STATUS_OVERVIEW_LIST: return Read<ProjectStatusOverviewListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_STATUS_DETAIL_PER_COMPANY: return Read<ProjectStatusDetailPerCompanyResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_GET_HIS_PROJECT_DETAIL: return Read<HisProjectResponseDetailDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_GET_HIS_PROJECT_COMPANY_MAP_LIST: return Read<HisProjectCompanyMapListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_CONFIG_GET_COMPANY_LIST: return Read<CompanyResponseListDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_COMPANY_LIST: return Read<ProjectCompanySetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_CONTENT: return Read<ProjectContentResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_WORKBOARD_LIST: return Read<ProjectWorkBoardSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_WORKBOARD_FILE_LIST: return Read<ProjectWorkBoardFileSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPANY_INSTALL_STATUS_DETAIL: return Read<CompanyInstallStatusDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPANY_INSTALL_STATUS_PRIORITY_WORK: return Read<CompanyInstallStatusPriorityWorkSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PROJECT_INSTALL_SUMMARY: return Read<ProjectInstallSummaryResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PROJECT_COMPANY_INSTALL_SUMMARY: return Read<ProjectCompanyInstallSummaryResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PER_PROJECT_SUYONGGA_MANAGEMENT: return Read<ProjectSuyonggaMngPerSuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PER_PROJECT_MANAGEMENT: return Read<ProjectSuyonggaMngPerProjectResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REGISTER_TARGET: return Read<ProjectSuyonggaMngRegiestTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REGIST_TARGET_RESERV: return Read<ProjectSuyonggaMngRegiestTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_PROJECT_SUYONGGA_EXCEL_UPLOAD: return Read<ProjectSuyonggaMngExcelUploadSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_CANCEL_MANAGEMENT: return Read<ProjectSuyonggaMngCancelMngResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DE_REGIST_TARGET_RESERV: return Read<ProjectSuyonggaMngDeRegiestTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DEREGISTER_TARGET: return Read<ProjectSuyonggaMngDeRegiestTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPLETION_MANAGEMENT_PER_PROJECT: return Read<CompletionMngPerProjectResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPLETION_MANAGEMENT_PER_PROJECT: return Read<CompletionMngPerProjectSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPLETION_MANAGEMENT_PER_PROJECT_RESERV: return Read<CompletionMngPerProjectSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DECOMPLETION_MANAGEMENT_PER_PROJECT: return Read<DeCompletionMngPerProjectSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DECOMPLETION_MANAGEMENT_PER_PROJECT_RESERV: return Read<DeCompletionMngPerProjectSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALL_PROGRESS_GIS_DASHBOARD: return Read<CompanyInstallProgressGisDashboardResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALL_PROGRESS_TREND: return Read<CompanyInstallProgressTrendResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_REMOTE_UNIT_COMM_TEST_RESULT: return Read<RmUnitCommTestResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_HIS_COMPLETION_IMAGE_LIST: return Read<CompletionMngGetHisCompletionImgListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPLETION_IMAGE: return Read<CompletionMngGetCompletionImgResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_CHANGE_INSTALL_REQUEST_MANAGEMENT: return Read<ChangeInstallReqListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_CHANGE_INSTALL: return Read<ChangeInstallReqListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_CHANGE_INSTALL_APPROVAL_REJECT: return Read<ChangeInstallApprovalRejectListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REPLACE_LIST_UPLOAD: return Read<RepaceListUploadListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_REPLACE_LIST_UPLOAD_HISTORY: return Read<RepaceListUploadHisListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_RM_PROHIBIT_LIST: return Read<SuyonggaRmProhibitListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_DATA: return Read<DirectMeterGumchimDataSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_REGIST_INFO: return Read<DirectMeterGumchimRegistInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_FROM_TO_DATE_INFO: return Read<DirectMeterGumchimFromToDateResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_GUMCHIM_SNS_ALARM_TARGET: return Read<GumchimSnsAlarmTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_GUMCHIM_SNS_ALARM: return Read<GumchimSnsAlarmSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_CONNECTION_TEST_RECEIVE_LOG: return Read<CommunicationConnectionTestReceiveLogResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_DATA_ANALYSIS: return Read<CommunicationDataAnalysisResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_DATA_VERIFICATION_UTILITY: return Read<CommunicationDataVerificationUtilityResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_PROJECT_COMPANY: return Read<CommunicationStatusAnalysisTrendByProjectCompanyResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_PROJECT_COMPANY_GRAPH: return Read<CommunicationStatusAnalysisTrendByProjectCompanyGraphResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_SUYONGGA: return Read<CommunicationStatusAnalysisSuyonggaResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_SUDDEN_DROP_THRESHOLD: return Read<CommunicationSuddenDropThresholdResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_SET_COMMUNICATION_SUDDEN_DROP_THRESHOLD: return Read<CommunicationSuddenDropThresholdSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_ALARM_EXCEPTION_TARGET_INFO: return Read<DeviceAlarmExceptSettingSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_NOTE_LIST: return Read<SuyonggaNoteSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_DETAIL: return Read<SuyonggaNoteDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_FILE_LIST: return Read<SuyonggaNoteFileListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_LIST: return Read<AsBoardSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_WORK_BOARD_LIST: return Read<WorkBoardSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_COMPLAINT_BOARD_LIST: return Read<SetResponseBaseDTO<ComplaintBoard>>(dataContent, useServerDTO, r => r.ToQuarelixSetResponse(i => i.ToQuarelixBasicType()));
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_DETAIL: return Read<AsBoardDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_FILE_LIST: return Read<AsBoardFileListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_ABNORMAL_THRES_SETTING: return Read<AbnormalThresSettingSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_ABNORMAL_THRES_SETTING_EXCEPT: return Read<AbnormalThresSettingExceptSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_PROJECT_MAINTENANCE_FILE: return Read<ProjectMaintenanceFileSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_STATUS_SNS_ALARM_TARGET: return Read<AsStatusSnsAlarmTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_STATUS_SNS_ALARM: return Read<AsStatusSnsAlarmSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_AUTO_RECEPT_SETTING: return Read<AsBoardAutoReceptSettingResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_AUTO_RECEPT_SETTING: return Read<AsBoardAutoReceptSettingSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_AUTO_APPROVAL_SETTING: return Read<AsBoardAutoApprovalSettingSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_CANCEL_RM_UNITINFO_INSTALL: return Read<CancelRmUnitInfoInstallResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_CANCEL_RM_UNITINFO_REGISTRATION: return Read<CancelRmUnitInfoRegistrationResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_DISPOSE_RM_UNITINFO_USELESS: return Read<DisposeRmUnitInfoUselessResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_DISPOSE_RM_UNITINFO_LOST: return Read<DisposeRmUnitInfoLostResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_RECALL: return Read<RmUnitRecallSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_ROLLBACK_INSTALL_CANCEL_RM_UNITINFO: return Read<RollbackInstallCancelRmUnitInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_ROLLBACK_DISPOSE_CANCEL_RM_UNITINFO: return Read<RollbackDisposeCancelRmUnitInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_COMM_CHARGE_LIST: return Read<CommChargeSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_ASSET_STATUS: return Read<MeterUnitAssetStatusListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METERUNIT_REGIST_AND_EXPORT_MANAGEMENT: return Read<MeterUnitRegistAndExportManagementSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_EXPORT_HALFYEAR_TYPE: return Read<MeterUnitExportHalfYearTypeResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType1());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_EXPORT_POSSIBLE: return Read<MeterUnitExportPossibleResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType2());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_PROJECT: return Read<ProjectSuyonggaMngPerProjectResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_REGIST_WORKERS: return Read<MeterJobRegistWorkersSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_DE_REGIST_WORKERS: return Read<MeterJobDeRegistWorkersSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_INFO: return Read<MeterJobInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_ASSET_MANAGEMENT_GET_INSTALL_PROGRESS_GIS_DASHBOARD: return Read<MeterJobCompanyInstallProgressGisDashboardResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_TARGET_MANAGEMENT_BETWEEN_WORKERS: return Read<MeterJobWorkerCopySetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_OVERVIEW: return Read<MeterJobOverviewResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_REMAINING_DURABILITY: return Read<MeterRemainingDurabilityResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_COMPLETION_IMAGE: return Read<MeterJobGetCompletionImgResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_JOB: return Read<ChangeJobReqListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_JOB_APPROVAL_REJECT: return Read<ChangeJobApprovalRejectListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_LINK: return Read<SuyonggaLinkSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_DE_LINK: return Read<SuyonggaDeLinkSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST: return Read<SuyonggaReRegistSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST_MOD_NOTIDATE: return Read<SuyonggaReRegistModNotiDateSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_METER_JOB: return Read<ChangeMeterJobSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_MENU_USER_FAVORITES: return Read<MenuUserFavoritesSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_DUPLICATE: return Read<AuthorityDuplicateResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_AUTHORITY_INFO: return Read<AuthorityInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_USER_DUPLICATE: return Read<UserDuplicateResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_INFO: return Read<UserInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_DIVISION_INFO: return Read<DivisionInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_INFO: return Read<CompanyInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_INFO: return Read<CompanyInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_TYPE: return Read<CompanyTypeDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_TYPE: return Read<CompanyTypeSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_COMMON_CODE_INFO_DELETE: return Read<CommonCodeInfoDeleteSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_COMMON_CODE_INFO: return Read<CommonCodeInfoDetailResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_COMMON_CODE_INFO: return Read<CommonCodeInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_TECH_SUPPORT_QUERY: return Read<TechSupportQuerySetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_TECH_SUPPORT_LOG_DATA: return Read<TechSupportLogDataResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_SET_CACHING_RERLOAD: return Read<TechSupportCachingReloadSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_FOR_COMPANY_GET_RM_JOB_REGIST_MNG_LIST: return Read<RmJobRegistMngListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_FOR_COMPANY_GET_RM_JOB_WORKERS_REGIST_STATUSo: return Read<RmJobWorkersRegistStatusResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_FOR_COMPANY_SET_RM_JOB_REGIST_WORKERS: return Read<RmJobRegistWorkersSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixSetResponseCounts<string, SuyonggaTotalInfoDtoViewModel>());
                case DtoActionType.SMARTMETERING_FOR_COMPANY_SET_RM_JOB_TARGET_MANAGEMENT_BETWEEN_WORKERS: return Read<RmJobWorkerCopySetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixSetResponseCounts<int, int>());
                case DtoActionType.SMARTMETERING_FOR_COMPANY_GET_RM_JOB_STATUS_PER_WORKERS: return Read<RmJobStatusPerWorkersListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixPaginationResult(i => i.ToQuarelixBasicSuyonggaTotalInfoType()));
                case DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_METER_MOD_NOTIDATE: return Read<SuyonggaMeterModNotiDateSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_REGIST_WORKERS_RESERV: return Read<MeterJobRegistWorkersSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_DE_REGIST_WORKERS_RESERV: return Read<MeterJobDeRegistWorkersSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());

                // Actions whose callers had no reply case: the response DTO named for the action,
                // or, where none is declared, the one of the sibling action with the same result.
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_RM_PROHIBIT_LIST: return Read<SuyonggaRmProhibitSetResponseDTO>(dataContent, useServerDTO);
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPANY_INSTALL_STATUS_DEFECT_EXPIRATION: return Read<CompanyInstallStatusDefectExpirationSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DEREGISTER_PROJECT_COMPANY: return Read<ProjectSuyonggaMngDeRegiestTargetSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_SETTINGS_GET_PROJECT_MAINTENANCE_MAP_LIST: return Read<HisProjectCompanyMapListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_MAINTENANCE_LIST: return Read<ProjectCompanyListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_PROJECT_MAINTENANCE_LIST: return Read<SetResponseBaseDTO<HisProjectCompanyMap>>(dataContent, useServerDTO, r => r.ToQuarelixASCompanyProjectCompanyType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_MAINTENANCE_BOARD_FILE_LIST: return Read<SuyonggaMaintenanceBoardFileListSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_SUYONGGA_MAINTENANCE_LIST: return Read<HisSuyonggaMaintenanceListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_RM_UNIT_MAINTENANCE_LIST: return Read<HisRmUnitMaintenanceListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_REMOTE_TARGET_CHANGE_STATUS_OVERVIEW: return Read<RmTargetChangeStatusOverviewResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_MAINTENANCE_GET_REMOTE_TARGET_CHANGE_STATUS_BOARD_LIST: return Read<RmTargetChangeStatusBoardListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GETRM_UNIT_CANCEL_EXPORT_INFO_LIST: return Read<RmUnitCancelExportInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GETRM_UNIT_CANCEL_EXPORT_ROW_INFO_LIST: return Read<RmUnitCancelExportRowInfoResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_UPLOAD_FILE_RM_UNIT_CANCEL: return Read<RmUnitCancelUploadInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_CANCEL: return Read<RmUnitCancelExportSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_CONTRACT_INFO: return Read<RmUnitContractInfoSetResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_ROW_INFO: return Read<RmUnitUploadRowInfoListResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_FILE: return Read<RmUnitUploadFileResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_TOTAL_INFORMATION: return Read<CommunicationStatusTotalInformationResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_DAILY: return Read<CommunicationStatusAnalysisDailyResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_HOURLY: return Read<CommunicationStatusAnalysisHourlyResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_DAILY_GRAPH: return Read<CommunicationStatusAnalysisDailyGraphResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());
                case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_HOURLY_GRAPH: return Read<CommunicationStatusAnalysisHourlyGraphResponseDTO>(dataContent, useServerDTO, r => r.ToQuarelixBasicType());

                default:
                    return null;
            }
        }

        private static object Read<TResponse>(byte[] dataContent, bool useServerDTO, Func<TResponse, object> toViewModel = null)
        {
            var responseDto = LanvoRix.Util.JsonDeSerialize<TResponse>(Encoding.UTF8.GetString(dataContent));

            return responseDto == null || useServerDTO || toViewModel == null ? responseDto : toViewModel(responseDto);
        }
    }
}
