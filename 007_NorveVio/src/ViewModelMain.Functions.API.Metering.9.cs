using System.Threading;
using System.Windows;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using SciChart.Charting.Model.DataSeries;

namespace NorveVio;

/// <summary>
/// 메인윈도우 내 각종 처리 함수모음
/// </summary>
public sealed partial class ViewModelMain : WindowViewModel
{
	#region 검침관리/월별 원가 사용 분석

	/// <summary>
	/// 월별 원가 사용 분석
	/// </summary>
	/// <param name="pageQueryParam"></param>
	/// <param name="showMessagePopup"></param>
	/// <returns></returns>
	public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByMonthlyCostUsageAanlysis(
		PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel>? pageQueryParam,
		bool showMessagePopup)
	{
		try
		{
			// The thread id and background flag are logged so the calling thread shows in the log,
			// since the popup below has to be marshalled to the UI thread.
			LogUtil.AddLog($"DataQueryMeterHistoryByMonthlyCostUsageAanlysis: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

			string? errorLog = null;

			//===
			if (pageQueryParam == null)
			{
				throw new NullReferenceException("pageQueryParam");
			}

			var pageParam = pageQueryParam.Payload;
			//검색필터들
			var queryFilterByYearMonth = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.YEAR_MONTH);
			var queryFilterBySuyonggaInfo = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
			var queryFilterByMeterUnitInfo = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
			var queryFilterBychargingInfo = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

			// The IgnoreFilter flag is read from the first due-month filter only. When it is set,
			// the customer, meter and charging filters may be absent and are sent as null, so only
			// the due-month filter is required.
			var ignoreFilter = (queryFilterByYearMonth.First() as QueryFilterByYearMonthDtoViewModel)!.IgnoreFilter;

			if (ignoreFilter)
			{
				// With the other filters ignored, only the due-month group has to be present.
				if (queryFilterByYearMonth.IsNullOrEmpty())
				{
					throw new ArgumentNullException("납기년월 NULL");
				}
			}
			else
			{
				// Without ignore, all four groups must be present, because each one's first item
				// is converted into a request filter.
				if (queryFilterByYearMonth.IsNullOrEmpty() ||
					queryFilterBySuyonggaInfo.IsNullOrEmpty() ||
					queryFilterByMeterUnitInfo.IsNullOrEmpty() ||
					queryFilterBychargingInfo.IsNullOrEmpty())
				{
					throw new ArgumentNullException("납기년월,수용가,계량기, 과금정보 필터  NULL");
				}
			}

			//priod          :납기년월 필터
			var searchDate = queryFilterByYearMonth!.First().StartDate.ToFirstDayOfMonth();//순서가 첫 번째인 List

			//taxSendStatusList      : 전자세금계산서발행 ON 상태 *ALL*
			var taxSendStatusList = pageParam.ToggleFilterVM.TaxSendStatusList.Select(i => i.Payload);
			//unableTaxSendStatusList: 전자세금계산서발행 OFF 상태 선택항목
			var unableTaxSendStatusList = pageParam.ToggleFilterVM.UnableTaxSendStatusList.Select(i => i.Payload);

			//suyonggaStatusByGumchimIl=수용가상태 ON 상태  *ALL*
			var suyonggaStatusByGumchimIl = pageParam.ToggleFilterVM.SuyonggaStatusByRegularDayList.Select(i => i.Payload);




			//전송객체
			var requestParam = new MonthChargeGumchimUsageRequestDTO()
			{
				TargetFilterType = pageParam.TargetFilter,
				TargetIdList = pageParam.TargetIdList,

				FilterSuyonggaInfo = ignoreFilter ? null! : queryFilterBySuyonggaInfo.First().ToFilterSuyonggaDtoType(),
				FilterMeterUnitInfo = ignoreFilter ? null! : queryFilterByMeterUnitInfo.First().ToFilterMeterUnitDtoType(),
				FilterChargingInfo = ignoreFilter ? null! : queryFilterBychargingInfo.First().ToFilterChargingInfoDtoType(),
				DueDateTime = searchDate, //원가 사용분석(원가청구기준) 납기년월 필터
				TaxSendStatusList = taxSendStatusList,
				UnableTaxSendStatusList = unableTaxSendStatusList,
				SuyonggaStatusByGumchimIl = suyonggaStatusByGumchimIl,

				PageRowCount = pageQueryParam.ItemsPerPageCount,
				PageIndex = pageQueryParam.TargetPageIndex,
			};

			DataQueryDtoResult requestResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM, DtoDataType.JSON, requestParam);

			// The server's own result and the payload are checked separately. A reply can carry a
			// payload that cannot be used even when it arrives.
			var queryResult = requestResult.QueryResult;
			var resultData = requestResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

			if (queryResult != null && queryResult.IsSuccess)
			{
				// A success reply counts only if the payload casts to the expected paged type. If
				// the "as" cast yields null, that is turned into a failure through the catch
				// block.
				if (resultData == null)
				{
					throw new ArgumentNullException($"resultData is NULL");
				}
			}
			else
			{
				errorLog = $"{Res.common_UsageComparisonByPeriod} {Res.common_Fail}\r\n- {queryResult.Reason}";
				LogUtil.AddLog(errorLog, LogType.ERROR);

				//=== ②UI(main-thread)에서 팝업 표시
				if (showMessagePopup)
				{
					// BeginInvoke queues the popup on the UI thread without waiting for it. This
					// keeps the query path from blocking when it runs on a background thread.
					BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}
			}

			// On a server failure, errorLog is set and resultData may be null. On success,
			// errorLog stays null.
			var output = new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
				queryResult!, resultData!, errorLog);

			return output;
		}
		catch (Exception ex)
		{
			// Every exception ends up here, including the validation throws above and the
			// missing-payload throw. Callers therefore always get a failed RunResult with null
			// data and never see the exception itself.
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

			return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
				new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
		}
	}
	#endregion

	#region 검침관리/월간 과소량 사용 분석

	/// <summary>
	/// 월간 과소량 사용 분석
	/// </summary>
	/// <param name="pageQueryParam"></param>
	/// <param name="showMessagePopup"></param>
	/// <returns></returns>
	public async Task<DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>>> DataQueryMeterHistoryByTaxMonthUsageLinkHistory(
		PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel>? pageQueryParam,
		bool showMessagePopup)
	{
		try
		{
			LogUtil.AddLog($"DataQueryMeterHistoryByTaxMonthUsageLinkHistory: queryParams={pageQueryParam}");

			string? errorLog = null;

			//===
			if (pageQueryParam == null)
			{
				throw new NullReferenceException("pageQueryParam");
			}

			// Payload holds the filter and toggle view models, while the outer item holds the
			// paging values used below.
			var pageParam = pageQueryParam.Payload;

			//메인공통필터의 납기년월을 선택함
			var selectQueryFilterByYearMonth = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.YEAR_MONTH);
			// Unlike the cost analysis query, StartDate is sent as is, without being moved to the
			// first day of the month.
			var resultSearchDate = selectQueryFilterByYearMonth!.First().StartDate; //순서가 첫 번째인 List


			//과금정보
			var searchCycleDate = TaxMonthUsageLinkHistoryQueryParameterDtoViewModel.GetSearchCycleType(pageParam);
			var taxSendStatusFilter = TaxMonthUsageLinkHistoryQueryParameterDtoViewModel.GetTaxSendStatusFilter(pageParam);
			var unableTaxSendStatusFilter = TaxMonthUsageLinkHistoryQueryParameterDtoViewModel.GetUnableTaxSendStatusFilter(pageParam);
			var examMonthFilter = TaxMonthUsageLinkHistoryQueryParameterDtoViewModel.GetExamMonthFilter(pageParam);
			var chargingResult = TaxMonthUsageLinkHistoryQueryParameterDtoViewModel.GetChargingResult(pageParam);


			//전송객체
			var requestParam = new TaxMonthUsageLinkHistoryRequestDTO()
			{
				TargetFilterType = pageParam.TargetFilter,
				TargetIdList = pageParam.TargetIdList.ToList(),

				Filter = new TaxMonthUsageLinkHistoryFilterVO
				{
					//납기일
					GumchimIl = resultSearchDate,

					ChargingResult = chargingResult,
					SearchCycleType = searchCycleDate,
					TaxSendStatusList = taxSendStatusFilter,
					UnableTaxSendStatusList = unableTaxSendStatusFilter,
					ExamMonthFilter = examMonthFilter,
				},
				PageRowCount = pageQueryParam.ItemsPerPageCount,
				PageIndex = pageQueryParam.TargetPageIndex,
			};

			// This request uses the SendMessage overload without an explicit DtoDataType.
			DataQueryDtoResult requestResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_DATA, requestParam);

			var queryResult = requestResult.QueryResult;
			var resultData = requestResult.DtoDataObject as PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>;

			if (queryResult != null && queryResult.IsSuccess)
			{
				if (resultData == null)
				{
					throw new ArgumentNullException($"resultData is NULL");
				}
			}
			else
			{
				errorLog = $"{Res.common_MonthlyOverUnderUsageAnalysis} {Res.common_Fail}\r\n- {queryResult.Reason}";
				// Logged with the default log type, whereas the cost analysis query logs its
				// failure as Error.
				LogUtil.AddLog(errorLog);

				//=== ②UI(main-thread)에서 팝업 표시
				if (showMessagePopup)
				{
					BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}
			}

			var output = new DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>>(
				queryResult!, resultData!, errorLog);

			return output;
		}
		catch (Exception ex)
		{
			// The full exception, with its stack trace, goes to the log. The returned message
			// holds only the type and message.
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

			return new DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>>(
				new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
		}
	}
	#endregion
}
