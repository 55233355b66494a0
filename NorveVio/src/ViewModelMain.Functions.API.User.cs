/*
 * Project management and profile server calls, each sending one JSON request through
 * App.Current.CommunicationService and returning RunResult, cast reply data and an error log in a
 * DataQueryResult. Project content is read for the ProjectStatus group and can be narrowed in
 * place to a single project-company mapping. Profile center info is read by sequence id and saved
 * back from a request the caller builds. Server failures are logged and may raise a dialog through
 * BeginInvoke, while exceptions, including replies that report success without data, are logged
 * and returned as failed results.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using System.Linq;
using LogType = LanvoRix.LogType;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        #region 프로젝트관리

        /// <summary>
        /// 프로젝트별 컨텐츠 값을 모두 가져옵니다.
        /// </summary>
        public async Task<DataQueryResult<ProjectContentDtoViewModel>> DataQueryProjectContent(
            int projectId, int projectCompanyMapId, bool isFilterByCompanyId, bool showMessagePopup)
        {
            LogUtil.AddLog($"DataQueryProjectContent: (projectId = {projectId}) (projectCompanyMapId = {projectCompanyMapId}) (isFilterByCompanyId = {isFilterByCompanyId})");

            ProjectContentDtoViewModel? resultData = null;
            string? errorLog = null;
            try
            {
                // Only the project id comes from the arguments; the content group is fixed to
                // ProjectStatus and the status type is left null.
                var request = new MelvaNex.ProjectContentGetRequestDTO()
                {
                    ProjectId = projectId,
                    ProjectContentGroupType = ProjectContentGroupType.ProjectStatus,
                    ProjectContentStatusType = null
                };

                var dataQueryDtoResult = await App.Current.CommunicationService.SendMessage<ProjectContentGetRequestDTO>(
                    DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_CONTENT,
                    DtoDataType.JSON,
                    request);

                RunResult? runResult = dataQueryDtoResult.QueryResult;

                // The as cast leaves resultData null when the reply data has another type.
                resultData = dataQueryDtoResult.DtoDataObject as ProjectContentDtoViewModel;

                if (runResult?.IsSuccess is true)
                {
                    // A success without data throws and is caught below, so the filter step never
                    // sees a null result.
                    if (resultData is null)
                        throw new ArgumentNullException($"{nameof(resultData)} is " + Res.common_null);
                    LogUtil.AddLog("DataQueryProjectContent 성공");

                    // When filtering is on, the returned object's company list is replaced by the
                    // entries whose ProjectCompanyMapId equals projectCompanyMapId; a null list
                    // stays null, and with filtering off projectCompanyMapId is only logged.
                    if (isFilterByCompanyId == true)
                    {
                        resultData.ProjectCompanyInfos = resultData.ProjectCompanyInfos?.Where(i => i.ProjectCompanyMapId == projectCompanyMapId).ToList();
                    }
                }
                else
                {
                    // On failure resultData may still hold whatever the reply carried, and it is
                    // returned with the failed RunResult.
                    errorLog = $"{nameof(DataQueryProjectContent)} {Res.common_Fail}" + "\r\n" + runResult.Reason;
                    LogUtil.AddLog(errorLog, Core.LogType.ERROR);

                    if (showMessagePopup)
                        BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                }

                return new DataQueryResult<ProjectContentDtoViewModel>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", Core.LogType.ERROR);

                return new DataQueryResult<ProjectContentDtoViewModel>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        }
        #endregion

        #region 프로필
        /// <summary>
        /// Reads the profile center info for one user sequence id and returns it wrapped with the
        /// server's RunResult and any error log.
        /// </summary>
        public async Task<DataQueryResult<MyProfileCenterInfoDtoViewModel>> DataQueryMyProfileCenterInfo(int sequenceId, bool showMessagePopup)
        {
            LogUtil.AddLog($"DataQueryMyProfileCenterInfo: (sequenceId = {sequenceId})");

            string? errorLog = null;
            try
            {
                var request = new MelvaNex.MyProfileCenterInfoGetRequestDTO
                {
                    SequenceId = sequenceId
                };

                var dataQueryDtoResult = await App.Current.CommunicationService.SendMessage<MyProfileCenterInfoGetRequestDTO>(
                    DtoActionType.SMARTMETERING_CONFIG_GET_USER_DETAIL,
                    DtoDataType.JSON,
                    request);

                RunResult? runResult = dataQueryDtoResult.QueryResult;
                MyProfileCenterInfoDtoViewModel? resultData = dataQueryDtoResult.DtoDataObject as MyProfileCenterInfoDtoViewModel;

                if (runResult?.IsSuccess is true)
                {
                    // Here a missing Payload counts as missing data too, so a success reply with
                    // an empty view model becomes a failed result.
                    if (resultData is null || resultData.Payload is null)
                        throw new ArgumentNullException($"{nameof(resultData)} is " + Res.common_null);
                }
                else
                {
                    errorLog = $"{nameof(DataQueryMyProfileCenterInfo)} {Res.common_Fail}" + "\r\n" + runResult.Reason;
                    LogUtil.AddLog(errorLog, Core.LogType.ERROR);
                    if (showMessagePopup)
                        BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                }

                return new DataQueryResult<MyProfileCenterInfoDtoViewModel>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", Core.LogType.ERROR);

                return new DataQueryResult<MyProfileCenterInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        }

        /// <summary>
        /// [프로필] 화면에서 수정된 변경 사항을 서버로 저장합니다.
        /// </summary>
        /// <param name="currentHasPoweroutageAgencyInfoInfo"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<SetResponseBaseDTO<int>>> DataSetMyProfileCenterInfo(MyProfileCenterInfoSetRequestDTO currentHasPoweroutageAgencyInfoInfo)
        {
            LogUtil.AddLog($"DataSetMyProfileCenterInfo");

            // The dialog flag is fixed to true, so every server-side failure of a save requests a
            // message dialog.
            var showMessagePopup = true;
            string? errorLog = null;
            try
            {
                // The caller's set request is sent unchanged; nothing in it is checked on the
                // client before the call.
                var dataQueryDtoResult = await App.Current.CommunicationService.SendMessage<MyProfileCenterInfoSetRequestDTO>(
                    DtoActionType.SMARTMETERING_CONFIG_SET_USER_LIST,
                    DtoDataType.JSON,
                    currentHasPoweroutageAgencyInfoInfo);

                RunResult? runResult = dataQueryDtoResult.QueryResult as RunResult;

                SetResponseBaseDTO<int>? resultData = dataQueryDtoResult.DtoDataObject as SetResponseBaseDTO<int>;

                if (runResult?.IsSuccess is true)
                {
                    // A successful save must still return a SetResponseBaseDTO<int>; otherwise the
                    // catch reports it as a failure.
                    if (resultData is null)
                        throw new ArgumentNullException($"{nameof(resultData)} is " + Res.common_null);

                    LogUtil.AddLog("DataSetMyProfileCenterInfo 성공");
                }
                else
                {
                    errorLog = $"{nameof(DataSetMyProfileCenterInfo)} {Res.common_Fail}" + "\r\n" + runResult.Reason;
                    LogUtil.AddLog(errorLog, Core.LogType.ERROR);
                    if (showMessagePopup)
                        BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                }
                return new DataQueryResult<SetResponseBaseDTO<int>>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", Core.LogType.ERROR);

                // Exceptions are logged with their stack trace and come back as a failed result
                // with null data, without a dialog.
                return new DataQueryResult<SetResponseBaseDTO<int>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        }
        #endregion
    }
}
