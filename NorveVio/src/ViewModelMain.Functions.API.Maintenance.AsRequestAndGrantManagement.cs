/*
 * Fetches one page of the maintenance AS request board or the AS grant board from the server. Each
 * method takes the period, customer (수용가), meter, remote-terminal and charging filters from the
 * page query's filter items and puts the first item of each into a request DTO, along with the
 * page size and page index. It then sends that DTO through the communication service. Both methods
 * run on the thread pool, and any exception inside them becomes a failed DataQueryResult, so
 * callers await a result rather than catch. Only the request-board query also adds the toggle
 * filters to its DTO.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using DorleZo;

namespace NorveVio
{
	#region class ViewModelMain ...

	/// <summary>
	/// 메인VM
	/// </summary>
	public sealed partial class ViewModelMain
	    : WindowViewModel
	{
		#region public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardByASRequestManagement(PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> pageQueryParam) ...

		/// <summary>
		/// [유지관리/AS요청관리게시판] 조회 
		/// </summary>
		/// <param name="pageQueryParam"></param>
		/// <param name="showMessagePopup"></param> <!-- 기본값이 false, 호출자(함수) 지정시만, true 설정하여 팝업메시지 표시해줌 -->
		/// <returns></returns>
		public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardByASRequestManagement(PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
		{
			// The whole query runs on a thread-pool thread, and the log line records which thread
			// that was. Because the body sits inside try/catch, the returned task completes with a
			// result even when validation or the server call fails.
			return Task.Run(async () =>
			{
				try
				{
					// 로그 처리중으로 보기 위해, 추가
					LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementNoticeBoardByASRequestManagement)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					// This stays null on success. It is set only when the server reports failure,
					// and it is returned as the error text so the caller can tell the two cases
					// apart.
					string errorLog = null;

					if (pageQueryParam == null)
					{
						// This throw is caught below, so the caller gets a failed result carrying
						// the exception type and message, not a thrown exception.
						throw new NullReferenceException(nameof(pageQueryParam));
					}

					// The five filter lookups below are deferred LINQ queries, run again by each
					// First call. Customer and meter items are matched by the display NAME of
					// their group rather than by enum value, so any group with the same display
					// name also matches.
					var targetQueryFilter = pageQueryParam.Payload;

					// 기간 필터 
					var dateTimeFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_AS);

					// 수용가 필터
					var suyonggaFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

					// 계량기 필터
					var mdUnitFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));

					// 원격단말기 필터
					var rmUnitFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);

					//과금 필터
					var chargingFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);


					// NULL 체크 (기존 로직 유지)
					if (dateTimeFilter.IsNullOrEmpty()
					 || suyonggaFilter.IsNullOrEmpty()
					 || mdUnitFilter.IsNullOrEmpty()
					 || rmUnitFilter.IsNullOrEmpty()
					 || chargingFilter.IsNullOrEmpty())
					{
						// All five groups must be present even though only the first item of each
						// is used. A missing group ends here and, through the catch, produces a
						// failed result.
						throw new ArgumentNullException("기간, 수용가,계량기,원격단말기,과금 필터  NULL");
					}


					// These are the defaults when there is no toggle view model; the DTO then
					// carries empty sequences for the four toggle filters rather than null.
					var processingResultByRequestTargetFilter = Enumerable.Empty<CompanyFilterStatusInfo>();
					var replyReasonFilter = Enumerable.Empty<FilterStatusInfo>();
					var replyProcessFilter = Enumerable.Empty<FilterStatusInfo>();
					var completePeriodFilter = Enumerable.Empty<FilterStatusInfo>();



					var toggleVM = targetQueryFilter.ToggleFilterVM;

					if (toggleVM != null)
					{
						if (!toggleVM.ProcessingResultByRequestTargetStatusRawList.IsNullOrEmpty())
						{
							// Only companies with CompanyInfo take part. For each one, the
							// matching selection row is the one whose ItemKey equals the
							// CompanyId. A company with no matching row keeps its current
							// IsChecked flags.
							var initedProcessingResultRaw = toggleVM.ProcessingResultByRequestTargetStatusRawList
																	.Where(i => i.CompanyInfo != null);
							foreach (var item in initedProcessingResultRaw)
							{
								var match = toggleVM.ProcessingResultByRequestTargetStatusList
														.Where(i => i.ItemKey == item.CompanyInfo.CompanyId)
														.FirstOrDefault();

								if (match != null)
								{
									// Selection is copied by position: status j of the raw item
									// takes IsSelected from element j of the match's Payload. Both
									// lists must therefore share one order, and Payload must be at
									// least as long. For example, an AsStatusList of 3 reads
									// Payload elements 0, 1 and 2. This changes the raw items held
									// by the toggle view model itself.
									for (int j = 0; j < item.AsStatusList.Count(); j++)
									{
										// => 항상 최신 선택 상태 반영
										item.AsStatusList.ElementAt(j).IsChecked = match.Payload.ElementAt(j).IsSelected;
									}
								}
							}

							// ToList fixes the filtered companies, with their updated IsChecked
							// values, into a list before they go into the DTO.
							processingResultByRequestTargetFilter = initedProcessingResultRaw.ToList();
						}

						// These remain deferred projections of each row's Payload. If a list is
						// null, the ?. operator makes the DTO field null instead of the empty
						// default set above.
						replyReasonFilter = toggleVM.ReplyReasonFilterList?.Select(i => i.Payload);
						replyProcessFilter = toggleVM.ReplyProcessFilterList?.Select(i => i.Payload);
						completePeriodFilter = toggleVM.CompletePeriodFilterList?.Select(i => i.Payload);
					}


					// Only the first item of each filter group is sent. The period item also
					// supplies the register type, request-date type, AS status, author and memo,
					// and AsTypeCode is always sent as null.
					var targetDto = new AsBoardListRequestDTO()
					{
						TargetFilterType = targetQueryFilter.TargetFilter,
						TargetIdList = targetQueryFilter.TargetIdList,
						FilterSuyonggaInfo = suyonggaFilter.First().ToFilterSuyonggaDtoType(),
						FilterMeterUnitInfo = mdUnitFilter.First().ToFilterMeterUnitDtoType(),
						FilterRmUnitInfo = rmUnitFilter.First().ToFilterRemoteUnitDtoType(),
						FilterChargingInfo = chargingFilter.First().ToFilterChargingInfoDtoType(),
						FromDateTime = dateTimeFilter.First().StartDate,
						ToDateTime = dateTimeFilter.First().EndDate,
						BoardDmlType = dateTimeFilter.First().SelectedRequestResponseRegisterType,
						AsReqDateType = dateTimeFilter.First().SelectedASRequestDateType.Payload,
						AsTypeCode = null,
						AsStatus = dateTimeFilter.First().ASProcessResult,
						ReqUser = dateTimeFilter.First().Author,
						ReqContent = dateTimeFilter.First().Memo,
						CompanyFilterStatusList = processingResultByRequestTargetFilter,//처리결과 필터
						ReplyReasonFilterList = replyReasonFilter,//답변사유 필터
						ReplyProcessFilterList = replyProcessFilter,//답변조치 필터
						CompletePeriodFilterList = completePeriodFilter//완료경과 필터
					};

					// Paging is copied from the outer page query, not from its Payload.
					targetDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
					targetDto.PageIndex = pageQueryParam.TargetPageIndex;


					// 조회 처리(DataQueryMaintenanceManagementNoticeBoardByASRequestManagement)
					var resultComplete = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_LIST
																						, DtoDataType.JSON
																						, targetDto
																						, CancellationToken.None, false);

					// The request was sent with CancellationToken.None, so it cannot be cancelled
					// from here. The as cast does not throw: resultData is null when the reply's
					// object is not a page of SuyonggaTotalInfoDtoViewModel.
					var queryResult = resultComplete.QueryResult;
					var resultData = resultComplete.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null)
						{
							// A success without page data is treated as an error. The throw lands
							// in the catch, and the caller gets a failed result with no data.
							throw new ArgumentNullException($"{nameof(resultData)} is NULL");
						}
					}
					else
					{
						// The failure text combines the board name, the localized failure word and
						// the server's reason. It is logged and also returned as the error text.
						errorLog = $"[유지관리/AS요청관리게시판 조회 {Res.common_Fail}]\r\n-{queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.ERROR);


						if (showMessagePopup == true)
						{
							// The popup appears only when the caller passed showMessagePopup as
							// true. It is shown through the base view model's BeginInvoke rather
							// than directly from this worker thread.
							base.BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog);
								return;
							});
						}
					}

					// On success errorLog is null and resultData holds the page; on a server
					// failure, errorLog holds the message.
					return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult
																												, resultData
																												, errorLog);
				}
				catch (Exception ex)
				{
					// The log gets the type, message and stack trace, but the returned RunResult
					// carries only the type and message, and the error text only the message. The
					// data here is always null.
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
					return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
				}
			});
		}

		#endregion


		#region public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardByASGrantManagement(PaginationQueryItemViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel> pageQueryParam) ...

		/// <summary>
		/// [유지관리/AS승인관리게시판] 조회 
		/// </summary>
		/// <param name="pageQueryParam"></param>
		/// <param name="showMessagePopup"></param> <!-- 기본값이 false, 호출자(함수) 지정시만, true 설정하여 팝업메시지 표시해줌 -->
		/// <returns></returns>
		public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardByASGrantManagement(PaginationQueryItemViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
		{
			// Same flow as the request-board query, except for the grant-management period group,
			// a different DTO and action type, and no toggle filters.
			return Task.Run(async () =>
			{
				try
				{
					// 로그 처리중으로 보기 위해, 추가
					LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementNoticeBoardByASGrantManagement)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string errorLog = null;

					if (pageQueryParam == null)
					{
						throw new NullReferenceException(nameof(pageQueryParam));
					}

					var targetQueryFilter = pageQueryParam.Payload;

					// 기간 필터 
					var dateTimeFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GRANT_MANAGEMENT_AS);

					// 수용가 필터
					var suyonggaFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

					// 계량기 필터
					var mdUnitFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));

					// 원격단말기 필터
					var rmUnitFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);

					//과금 필터
					var chargingFilter = targetQueryFilter.QueryFilterVM.QueryFilterItems
												.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);


					// NULL 체크 (기존 로직 유지)
					if (dateTimeFilter.IsNullOrEmpty()
					 || suyonggaFilter.IsNullOrEmpty()
					 || mdUnitFilter.IsNullOrEmpty()
					 || rmUnitFilter.IsNullOrEmpty()
					 || chargingFilter.IsNullOrEmpty())
					{
						// As in the request-board query, a missing filter group becomes a failed
						// result through the catch below.
						throw new ArgumentNullException("기간, 수용가,계량기,원격단말기,과금 필터  NULL");
					}

					// The same fields as the request-board DTO, minus the four toggle-filter
					// lists, which this query never fills.
					var targetDto = new AsApprovalMngBoardListRequestDTO()
					{
						TargetFilterType = targetQueryFilter.TargetFilter,
						TargetIdList = targetQueryFilter.TargetIdList,
						FilterSuyonggaInfo = suyonggaFilter.First().ToFilterSuyonggaDtoType(),
						FilterMeterUnitInfo = mdUnitFilter.First().ToFilterMeterUnitDtoType(),
						FilterRmUnitInfo = rmUnitFilter.First().ToFilterRemoteUnitDtoType(),
						FilterChargingInfo = chargingFilter.First().ToFilterChargingInfoDtoType(),
						FromDateTime = dateTimeFilter.First().StartDate,
						ToDateTime = dateTimeFilter.First().EndDate,
						BoardDmlType = dateTimeFilter.First().SelectedRequestResponseRegisterType,
						AsReqDateType = dateTimeFilter.First().SelectedASRequestDateType.Payload,
						AsTypeCode = null,
						AsStatus = dateTimeFilter.First().ASProcessResult,
						ReqUser = dateTimeFilter.First().Author,
						ReqContent = dateTimeFilter.First().Memo,
					};

					targetDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
					targetDto.PageIndex = pageQueryParam.TargetPageIndex;


					// 조회 처리(DataQueryMaintenanceManagementNoticeBoardByASGrantManagement)
					var resultComplete = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_APPROVAL_MNG_BOARD_LIST
																						, DtoDataType.JSON
																						, targetDto
																						, CancellationToken.None, false);

					// Reply handling matches the request-board method; only the action type that
					// was sent differs.
					var queryResult = resultComplete.QueryResult;
					var resultData = resultComplete.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null)
						{
							throw new ArgumentNullException($"{nameof(resultData)} is NULL");
						}
					}
					else
					{
						// The logged and returned text names the grant board, so failures of the
						// two queries can be told apart in the log.
						errorLog = $"[유지관리/AS승인관리게시판 조회 {Res.common_Fail}]\r\n-{queryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.ERROR);


						if (showMessagePopup == true)
						{
							base.BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog);
								return;
							});
						}
					}

					return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult
																												, resultData
																												, errorLog);
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
					// Same failure shape as the request-board query: no data, and the exception
					// type and message in the RunResult.
					return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
				}
			});
		}

		#endregion

	}

	#endregion
}
