/*
 * Queries remote-unit data from the server. One call fetches overall information for targets
 * chosen by a filter type and an id list, and the other fetches one page of a remote-unit list
 * built from pagination parameters. Both follow the pattern of the other ViewModelMain API calls:
 * work runs on the thread pool, and the reply's DtoDataObject is cast to the expected type. A
 * successful reply with no data becomes an error, and every exception is returned as a failed
 * DataQueryResult.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
	partial class ViewModelMain
	{
		/// <summary>
		/// 원격단말기종합정보 - 원격단말기 종합 정보
		/// </summary>
		/// <param name="typs"></param>
		/// <param name="ids"></param>
		/// <returns></returns>
		public Task<DataQueryResult<RemoteUnitOverallDtoViewModel>>
			DataQueryRemoteUnitAllInfomation(TargetFilterType typs, IEnumerable<int> ids, bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($" 단말기자산관리/원격단말기종합정보: CompanyIspCommTypeCount ={0} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string errorLog = null;
					// typs and ids are copied into the request with no null or empty check.
					var queryData = new RmUnitTotalInformationRequestDTO()
					{
						TargetFilterType = typs,
						TargetIdList = ids,
					};
					var apiResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_TOTAL_INFOMATION, DtoDataType.JSON, queryData);
					var queryResult = apiResult.QueryResult;
					var resultData = apiResult.DtoDataObject as RemoteUnitOverallDtoViewModel;

					// A null queryResult fails this pattern, so the else branch then throws on
					// Reason, and the catch turns that into a failed result.
					if (queryResult is { IsSuccess: true })
					{
						if (resultData == null)
						{
							throw new ArgumentNullException("resultData is NULL");
						}
					}
					else
					{
						errorLog = $"단말기자산관리 / 원격단말기종합정보 {Res.common_Fail}\r\n- {queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.WARN);

						if (showMessagePopup) {
							base.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
						}
					}

					return new DataQueryResult<RemoteUnitOverallDtoViewModel>(
						queryResult,
						resultData,
						errorLog);
				}
				catch (Exception e)
				{
					LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.WARN);
					return new DataQueryResult<RemoteUnitOverallDtoViewModel>(
						new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
						null,
						e.Message);
				}
			});
		}



		/// <summary>
		/// 원격단말기자산관리 - 원격단말기 정보
		/// </summary>
		/// <param name="pageQueryParam"></param>
		/// <returns></returns>
		public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
			DataQueryRemoteUnitAssetManagement(
				PaginationQueryItemViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel> pageQueryParam,
				bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string errorLog = null;

					// A null parameter is rejected here; the exception is caught below and
					// returned as a failed result instead of propagating.
					if (pageQueryParam == null)
					{
						throw new NullReferenceException(nameof(pageQueryParam));
					}

					// Payload is turned into the request DTO, and then the page size and target
					// page index are copied onto it from the pagination wrapper. For example,
					// ItemsPerPageCount 50 and TargetPageIndex 2 give a request with PageRowCount
					// 50 and PageIndex 2.
					var queryData = pageQueryParam.Payload.ToCancelDtoType();
					queryData.PageRowCount = pageQueryParam.ItemsPerPageCount;
					queryData.PageIndex = pageQueryParam.TargetPageIndex;

					var apiResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_LIST, DtoDataType.JSON, queryData);
					var queryResult = apiResult.QueryResult;
					// The reply is expected as a page of SuyonggaTotalInfoDtoViewModel items; any
					// other object type leaves resultData null.
					var resultData = apiResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

					if (queryResult is { IsSuccess: true })
					{
						if (resultData == null)
						{
							throw new ArgumentNullException("resultData is NULL");
						}
					}
					else
					{
						errorLog = $"단말기자산관리/원격단말기자산관리 {Res.common_Fail}\r\n- {queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.WARN);

						// The failure is shown as a dialog only when the caller asks for it, but
						// the warning log is written either way.
						if (showMessagePopup) {
							base.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
						}
					}

					return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
						queryResult,
						resultData,
						errorLog);
				}
				catch (Exception e)
				{
					// Returns no data and the exception message as error text, and the RunResult
					// also names the exception type.
					LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.WARN);
					return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
						new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
						null,
						e.Message);
				}
			});
		}

	}
}
