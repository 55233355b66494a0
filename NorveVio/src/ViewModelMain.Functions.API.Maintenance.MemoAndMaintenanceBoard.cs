/*
 * Two view-model methods that each fetch one page of a maintenance board from the server. Each
 * runs on a thread-pool task, picks the period item and four filter items from the page's filter
 * list, and maps them into a request DTO. It sends the DTO through the application's communication
 * service and wraps the reply in a DataQueryResult. Exceptions raised inside, including missing
 * filters or a successful reply without usable data, are logged and returned as a failed RunResult
 * with null data rather than thrown. A failed reply is logged and, if showMessagePopup is set,
 * shown in a dialog.
 */
using System.Data;
using System.Linq.Expressions;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;

namespace NorveVio;

public sealed partial class ViewModelMain : WindowViewModel
{
	#region API 요청 및 실행 함수

	#region 유지관리/수용가메모관리 게시판

	/// <summary>
	/// 현재 정보로 '유지관리/수용가메모관리 게시판' 데이터 조회 요청
	/// </summary>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardBySuyonggaMemo(PaginationQueryItemViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
	{
		// Task.Run moves the filter mapping and the awaited server call off the calling thread,
		// which is why the log below records the thread id and background flag.
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"DataQueryMaintenanceManagementNoticeBoardBySuyonggaMemo: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				string? errorLog = null;

				// This throw happens inside the try, so a null argument reaches the caller as a
				// failed result, not as an exception.
				if (pageQueryParam == null)
					throw new NullReferenceException(nameof(pageQueryParam));

				var queryParams = pageQueryParam.Payload;

				// The period item is matched by its exact group, while the customer and meter
				// groups are matched by display attribute info, so any group with the same display
				// info counts. These Where queries are deferred and run again at every First()
				// call below.
				var queryPeriod = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REGISTER_MEMO);
				var queryFilterSuyongga = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo() == QueryFilterGroupType.수용가.GetDisplayAttributeInfo());
				var queryFilterMeterUnit = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo() == QueryFilterGroupType.계량기.GetDisplayAttributeInfo());
				var queryFilterRemoteUnit = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
				var queryFilterCharging = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

				// All five groups are required. If any is absent, the ArgumentNullException is
				// caught below and turned into a failed result.
				if(queryPeriod.IsNullOrEmpty()
					|| queryFilterSuyongga.IsNullOrEmpty()
					|| queryFilterMeterUnit.IsNullOrEmpty()
					|| queryFilterRemoteUnit.IsNullOrEmpty()
					|| queryFilterCharging.IsNullOrEmpty())
				{
					throw new ArgumentNullException("기간, 수용가,계량기,원격단말기,과금 필터  NULL");
				}

				// Only the first item of each group is used and any extra items are ignored. The
				// period item supplies the date range, author and memo text, and the page size and
				// index come from the pagination wrapper.
				var requestParams = new SuyonggaNoteListRequestDTO()
				{
					TargetFilterType = queryParams.TargetFilter,
					TargetIdList = queryParams.TargetIdList,
					FilterSuyonggaInfo = queryFilterSuyongga.First().ToFilterSuyonggaDtoType(),
                    FilterMeterUnitInfo = queryFilterMeterUnit.First().ToFilterMeterUnitDtoType(),
                    FilterRmUnitInfo = queryFilterRemoteUnit.First().ToFilterRemoteUnitDtoType(),
					FilterChargingInfo = queryFilterCharging.First().ToFilterChargingInfoDtoType(),
					FromDateTime = queryPeriod.First().StartDate,
					ToDateTime = queryPeriod.First().EndDate,
					RegistUser = queryPeriod.First().Author,
					Note = queryPeriod.First().Memo,					
					PageRowCount = pageQueryParam.ItemsPerPageCount,
					PageIndex = pageQueryParam.TargetPageIndex
				};

               

                // The reply carries a RunResult in QueryResult and the deserialized payload in
                // DtoDataObject.
                var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_LIST, DtoDataType.JSON, requestParams);
				var queryRunResult = result.QueryResult;
				// The as cast gives null when the payload is missing or of another type.
				var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
				// A success flag with no usable data is treated as an error through the throw,
				// which the catch turns into a failed result.
				if (queryRunResult != null && queryRunResult.IsSuccess)
				{
					if (resultData == null)
						throw new ArgumentNullException("resultData is NULL");
				} 
				else
				{
					// The message joins the localized failure word with the server's reason on a
					// new line.
					errorLog = "유지관리/수용가메모관리게시판 조회 " + Res.common_Fail + "\r\n- " + queryRunResult.Reason;
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						// BeginInvoke queues the dialog on the UI thread without waiting, so the
						// result returns at once.
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}

				// On success errorLog stays null. On failure the result carries the server's
				// RunResult together with the built message.
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryRunResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				// The log keeps the stack trace, but the returned RunResult below holds only the
				// exception type and message.
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
			}
		});

	}
	#endregion

	#region 유지관리/유지관리게시판
	/// <summary>
	/// 현재 정보로 '유지관리/유지관리게시판' 데이터 조회 요청
	/// </summary>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardByMaintenanceManagement(PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
	{
		// Same flow as the memo board query, with a different period group, extra management
		// fields and a different server action.
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"DataQueryMaintenanceManagementNoticeBoardByMaintenanceManagement: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				string? errorLog = null;

				if (pageQueryParam == null)
					throw new NullReferenceException(nameof(pageQueryParam));


				var queryParams = pageQueryParam.Payload;

				// The period item here comes from the maintenance date-range group, which also
				// holds the management type selection and the process result.
				var queryPeriod = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);
				var queryFilterSuyongga = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo() == QueryFilterGroupType.수용가.GetDisplayAttributeInfo());
				var queryFilterMeterUnit = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo() == QueryFilterGroupType.계량기.GetDisplayAttributeInfo());
				var queryFilterRemoteUnit = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
				var queryFilterCharging = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

				if(queryPeriod.IsNullOrEmpty() 
					|| queryFilterSuyongga.IsNullOrEmpty() 
					|| queryFilterMeterUnit.IsNullOrEmpty()
					|| queryFilterRemoteUnit.IsNullOrEmpty() 
					|| queryFilterCharging.IsNullOrEmpty() )
				{
					throw new ArgumentNullException("기간, 수용가,계량기,원격단말기,과금 필터  NULL");
				}

                // Unlike the memo request, this one also sends the selected management types and
                // the process result, and it sends the memo text as MngNote.
                var requestParams = new SuyonggaMaintenanceBoardListRequestDTO()
				{
					TargetFilterType = queryParams.TargetFilter,
					TargetIdList = queryParams.TargetIdList,
					FilterSuyonggaInfo = queryFilterSuyongga.First().ToFilterSuyonggaDtoType(),
                    FilterMeterUnitInfo = queryFilterMeterUnit.First().ToFilterMeterUnitDtoType(),
                    FilterRmUnitInfo = queryFilterRemoteUnit.First().ToFilterRemoteUnitDtoType(),
					FilterChargingInfo = queryFilterCharging.First().ToFilterChargingInfoDtoType(),					
					FromDateTime = queryPeriod.First().StartDate,
					ToDateTime = queryPeriod.First().EndDate,		
					MngTypeList = queryPeriod.First().SelectedManagementTypeList,
					MngRst = queryPeriod.First().ProcessResult,
					RegistUser = queryPeriod.First().Author,
					MngNote = queryPeriod.First().Memo,
					PageRowCount = pageQueryParam.ItemsPerPageCount,
					PageIndex = pageQueryParam.TargetPageIndex,
				};

                // The reply is read the same way as in the memo query and is expected to hold the
                // same paginated customer view-model type.
                var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_MAINTENANCE_BOARD_LIST, DtoDataType.JSON, requestParams);
				
				var queryRunResult = result.QueryResult;
				var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
				if (queryRunResult != null && queryRunResult.IsSuccess)
				{
					if (resultData == null)
						throw new ArgumentNullException("resultData is NULL");
				}
				else
				{
					// The message names the maintenance board so that log entries from the two
					// queries can be told apart.
					errorLog = "유지관리/유지관리게시판 조회 " + Res.common_Fail + "\r\n- " + queryRunResult.Reason;
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}
				// The caller checks the RunResult inside the returned object to tell success from
				// failure.
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryRunResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				// Any exception in this method, including the missing-filter check, ends here with
				// null data.
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
			}
		});

	}
	#endregion

	#endregion

}
