/*
 * Sends two server requests from the main view model, one reading a project's content and one
 * setting or clearing the priority-work flag on a set of Suyongga entries. Each method logs the
 * call, builds a request DTO and awaits CommunicationService.SendMessage with a fixed action type
 * and JSON. It then casts the returned payload and wraps the query result, payload and error text
 * in a DataQueryResult. A failed query is logged and can open a message dialog. Thrown exceptions
 * become a failed RunResult instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;

using NorveVio.Views;


namespace NorveVio
{
	public partial class ViewModelMain : WindowViewModel
	{
        #region --- API - Project
        /// <summary>
        /// 프로젝트콘텐츠 조회 (수도사업장, 급수전)
        ///     ProjectCompanyInfoDto: 수도사업장 정보
        ///     ProjectInfoDto: 프로젝트 정보
        ///     ProjectStatus: 작업상태
        ///     HisProjectLotMapDto: 프로젝트-모뎀번호 할당이력
        ///     SuyonggaTotalInfoDto: 급수전
        ///         급수전 목록: ProjectSuyonggaInfoDto
        ///         급수전의 민원정보: ProjectSuyonggaUserComplaintMapDto, UserComplaintInfoDto
        ///             INFO_F_NT / INFO_C_NT / INFO_C_NR / INFO_C_BT / INFO_S_AD / INFO_S_IM / INFO_S_CC
        ///         급수전의 가입정보: ProjectSuyonggaSubscriptInfoDto
        ///     MeterBaseInfoDto: 중앙미터 정보
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="projectCompanyMapId"></param>
        /// <param name="isFilterByCompanyId">true: 해당 사업 담당 업체(projectCompanyMapId)의 항목만 / false: 전체</param>
        /// <param name="showMessagePopup">true: 에러 팝업 OPEN / false: 에러팝업 미노출</param>
        /// <returns></returns>
        public async Task<DataQueryResult<ProjectContentDtoViewModel>> FundamentalDataQueryProjectContent(
            int projectId, int projectCompanyMapId = 0,
            bool isFilterByCompanyId = false, bool showMessagePopup = false)
        {
            try
            {
				LogUtil.AddLog($"FundamentalDataQueryProjectContent: projectId={projectId}, projectCompanyMapId={projectCompanyMapId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                // Stays null on the success path, so a non-null ErrorLog in the returned result
                // marks a reported failure.
                string? errorLog = null;
                var requestDto = new ProjectContentRequestDTO
                {
                    ProjectId = projectId,
                    ProjectCompanyMapId = projectCompanyMapId,
                };
                var resultDto = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_CONTENT, DtoDataType.JSON, requestDto);
                var queryResult = resultDto.QueryResult;
                // The as-cast yields null when the payload is missing or of another type, which
                // the success branch turns into an exception.
                var resultData = resultDto.DtoDataObject as ProjectContentDtoViewModel;

                if (queryResult != null && queryResult.IsSuccess)
                {
                    // This throw is caught below, so a success reply without data comes back to
                    // the caller as a failed result with null data.
                    if (resultData == null)
                        throw new ArgumentNullException(nameof(resultData) + " is NULL");

                    if (isFilterByCompanyId)
                    {
                        // Entries are kept only when ProjectCompanyMapId equals the argument
                        // exactly, so an id with no match leaves an empty list rather than the
                        // unfiltered one.
                        var filteredProjectCompanyInfos = resultData.ProjectCompayInfoList
                            .Where(i => i.ProjectCompanyMapId == projectCompanyMapId)
                            .ToList();

                        resultData.ProjectCompayInfoList = filteredProjectCompanyInfos;
                    }
                }
                else
                {
                    // When queryResult itself is null, reading Reason throws and the catch block
                    // produces the returned failure instead.
                    errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    // The failure is always logged, but the dialog opens only when the caller asks
                    // for it; this parameter defaults to false in this method.
                    if (showMessagePopup)
                    {
                        this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }
                }

                // On failure resultData may still hold whatever payload came back, alongside the
                // error text.
                return new DataQueryResult<ProjectContentDtoViewModel>(queryResult, resultData, errorLog);
            }
            catch (System.Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The RunResult message joins the exception type and message, while the third
                // argument carries only the message.
                return new DataQueryResult<ProjectContentDtoViewModel>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        }

        /// <summary>
        /// 설치현황 상세내역 - 우선작업 지정/해제
        ///     suyonggaList: 급수전 목록
        ///     isImpose: true=지정 / false=해제
        ///     showMessagePopup: true: 에러 팝업 OPEN / false: 에러팝업 미노출
        /// </summary>
        /// <param name="suyonggaList">급수전 목록</param>
        /// <param name="isImpose">true=지정 / false=해제</param>
        /// <param name="showMessagePopup">true: 에러 팝업 OPEN / false: 에러팝업 미노출</param>
        /// <returns></returns>
        public async Task<DataQueryResult<SetResponseBaseDTO<ProjectSuyonggaInfoDtoViewModel>>> FundamentalDataQueryInstallStatusDetailByPriorityWork(
            IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, bool isImpose,
            bool showMessagePopup = true)
        {
            try
            {
				LogUtil.AddLog($"FundamentalDataQueryInstallStatusDetailByPriorityWork: suyonggaList={suyonggaList} / isImpose={isImpose} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                string? errorLog = null;
                // A null or empty list throws here and is returned as a failed result before any
                // request is sent.
                if (suyonggaList.IsNullOrEmpty())
                    throw new ArgumentNullException(nameof(suyonggaList));

                // Entries whose ProjectSuyonggaInfo is null are dropped without notice, so three
                // entries with one null send two DTOs, and an input of only such entries sends an
                // empty DataList.
                var hisProjectSuyonggaMapEnum = suyonggaList.Where(i => i.ProjectSuyonggaInfo != null).Select(i => i.ProjectSuyonggaInfo!.ToDtoType()).ToList();
                // Every converted DTO gets the same flag: true to set priority work, false to
                // clear it.
                hisProjectSuyonggaMapEnum.ForEach(i => i.IsPriorityWork = isImpose);

                var requestDto = new CompanyInstallStatusPriorityWorkSetRequestDTO
                {
                    DataList = hisProjectSuyonggaMapEnum,
                    AllSuccess = true,
                    ContainsData = true,
                };
                var resultDto = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPANY_INSTALL_STATUS_PRIORITY_WORK, DtoDataType.JSON, requestDto);
                var queryResult = resultDto.QueryResult;
                var resultData = resultDto.DtoDataObject as SetResponseBaseDTO<ProjectSuyonggaInfoDtoViewModel>;

                if (queryResult != null && queryResult.IsSuccess)
                {
                    if (resultData == null)
                        throw new ArgumentNullException(nameof(resultData) + " is NULL");
                }
                else
                {
                    // Unlike the project-content method, the dialog here is shown by default
                    // because showMessagePopup defaults to true.
                    errorLog = $"[설치현황 상세내역 - 우선작업 지정/해제 {Res.common_Fail}]\r\n-" + queryResult.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }
                }

                return new DataQueryResult<SetResponseBaseDTO<ProjectSuyonggaInfoDtoViewModel>>(queryResult, resultData, errorLog);
            }
            catch (System.Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The payload is always null on this path, so callers must check the run result
                // before using the data.
                return new DataQueryResult<SetResponseBaseDTO<ProjectSuyonggaInfoDtoViewModel>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        }
        #endregion - API - Project
    }
}
