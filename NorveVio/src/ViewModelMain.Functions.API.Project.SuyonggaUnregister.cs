/*
 * Sends customer deregistration requests to the server and wraps each reply for the view model.
 * The first two methods send the SuyPkMain keys of the given items under one project-company map
 * id, and differ only in the action type they send (direct or reserve). The third sends a list of
 * project-company map ids for a batch deregistration. Each one does its work on the thread pool,
 * awaits CommunicationService.SendMessage, casts DtoDataObject to SetResponseBaseDTO and returns a
 * DataQueryResult, so callers check the result instead of catching exceptions.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
	partial class ViewModelMain
	{
		/// <summary>
		/// 수용가 등록취소 데이터 조회
		/// </summary>
		/// <param name="suyonggaList"></param>
		/// <returns></returns>
		public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>>
			DataQuerySuyonggaUnRegister(
				int projectCompanyMapId,
				IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList,
				bool showMessagePopup = false)
		{
			// Task.Run moves the request off the caller's thread, and the lambda lets no exception
			// escape, so the returned task completes with a DataQueryResult rather than faulting.
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQuerySuyonggaUnRegister: projectCompanyMapId={projectCompanyMapId} / suyonggaList={suyonggaList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string errorLog = null;
					// Select is deferred, so this projection runs only when DataList is
					// enumerated. An item with a null SuyonggaInfo gives a null key, while a null
					// OriginalTargetInfo throws at enumeration time.
					var suyList = suyonggaList.Select(i => i.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain);
					var queryData = new ProjectSuyonggaMngDeRegiestTargetSetRequestDTO()
					{
						ProjectCompanyMapId = projectCompanyMapId,
						DataList = suyList,
						AllSuccess = true,
						ContainsData = true,
					};

					var apiResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DEREGISTER_TARGET, DtoDataType.JSON, queryData);
					var queryResult = apiResult.QueryResult;
					var resultData = apiResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

					// A success reply without a matching SetResponseBaseDTO counts as an error:
					// the throw below sends control to the catch, which returns a failed result.
					// On a failed reply, resultData is passed through as it is.
					if (queryResult is { IsSuccess: true })
					{
						if (resultData == null)
						{
							throw new ArgumentNullException("resultData is NULL");
						}
					}
					else
					{
						// errorLog stays null on success, so only a failed reply puts error text
						// into the result, and that text carries the server's Reason.
						errorLog = $"[{Res.common_SuyonggaUnRegister} {Res.common_Fail}]\r\n-{queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.WARN);

						if (showMessagePopup) {
							// The dialog is queued through base.BeginInvoke rather than shown from
							// this pool thread, and the method does not wait for it.
							base.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
						}
					}

					return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
						queryResult,
						resultData,
						errorLog);
				}
				catch (Exception e)
				{
					// Any exception, including the null-data throw above, is logged with its stack
					// trace and turned into a RunResult(false) that holds the exception type and
					// message, with no data.
					LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.WARN);
					return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
						new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
						null,
						e.Message);
				}
			});
		}




		/// <summary>
		/// 수용가 등록취소예약 데이터 조회
		/// </summary>
		/// <param name="suyonggaList"></param>
		/// <returns></returns>
		public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>>
			DataQuerySuyonggaUnRegisterReserve(
				int projectCompanyMapId,
				IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList,
				bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQuerySuyonggaUnRegisterReserve: projectCompanyMapId={projectCompanyMapId} / suyonggaList={suyonggaList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string errorLog = null;

					// Uses the same key projection and request shape as
					// DataQuerySuyonggaUnRegister; only the action type sent below differs.
					var suyList = suyonggaList.Select(i => i.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain);
					var queryData = new ProjectSuyonggaMngDeRegiestTargetSetRequestDTO()
					{
						ProjectCompanyMapId = projectCompanyMapId,
						DataList = suyList,
						AllSuccess = true,
						ContainsData = true,
					};

					var apiResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DE_REGIST_TARGET_RESERV, DtoDataType.JSON, queryData);
					var queryResult = apiResult.QueryResult;
					var resultData = apiResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

					if (queryResult is { IsSuccess: true })
					{
						if (resultData == null)
						{
							throw new ArgumentNullException("resultData is NULL");
						}
					}
					else
					{
						errorLog = $"[{Res.common_SuyonggaUnRegister} {Res.common_Fail}]\r\n-{queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.WARN);

						if (showMessagePopup) {
							base.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
						}
					}

					return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
						queryResult,
						resultData,
						errorLog);
				}
				catch (Exception e)
				{
					LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.WARN);
					return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
						new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
						null,
						e.Message);
				}
			});
		}


		/// <summary>
		/// 사업/업체별 수용가 일괄 등록취소
		/// </summary>
		/// <param name="projectCompanyMapIdList"></param>
		/// <returns></returns>
		public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>>
			DataQuerySuyonggaDeregisterManagementDeregisterByBatch(
				IEnumerable<int> projectCompanyMapIdList,
				bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"사업별수용가 등록관리/등록취소관리/일괄등록취소(등록해지) - 사업/업체별 일괄: projectCompanyMapIdList={projectCompanyMapIdList}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string errorLog = null;

					// A null or empty id list is rejected before any request is sent, and the
					// thrown exception is caught below and returned as a failed result.
					if (projectCompanyMapIdList.IsNullOrEmpty())
					{
						throw new ArgumentNullException(nameof(projectCompanyMapIdList));
					}

					// Unlike the single-project calls, this request has no ProjectCompanyMapId or
					// ContainsData flag; the id list itself names the targets.
					var queryData = new ProjectSuyonggaMngDeRegiestProjectCompanySetRequestDTO()
					{
						DataList = projectCompanyMapIdList,
						AllSuccess = true,
					};

					var apiResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DEREGISTER_PROJECT_COMPANY, DtoDataType.JSON, queryData);
					var queryResult = apiResult.QueryResult;
					var resultData = apiResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

					if (queryResult is { IsSuccess: true })
					{
						if (resultData == null)
						{
							throw new ArgumentNullException("resultData is NULL");
						}
					}
					else
					{
						// The failure text here uses the common_CompletionManagement label, not
						// the unregister label that the other two methods use.
						errorLog = $"[{Res.common_CompletionManagement} {Res.common_Fail}]\r\n-{queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.WARN);

						if (showMessagePopup) {
							base.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
						}
					}

					return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
						queryResult,
						resultData,
						errorLog);
				}
				catch (Exception e)
				{
					LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.WARN);
					return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
						new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
						null,
						e.Message);
				}
			});
		}

	}
}
