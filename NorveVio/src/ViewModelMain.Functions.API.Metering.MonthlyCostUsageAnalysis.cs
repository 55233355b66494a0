/*
 * Fetches one page of monthly cost usage analysis rows from the server. The method reads the
 * year-month, 수용가, 계량기 and 과금정보 filters and the toggle lists from the page parameter, builds a
 * MonthChargeGumchimUsageRequestDTO, sends it through the communication service and wraps the
 * returned status and page in a DataQueryResult. A failed status is logged and, if asked, shown as
 * a popup on the UI thread. Any exception is caught and returned as a failed result, so callers
 * never see a throw.
 */
using System.Threading;
using System.Windows;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using Res = FensaTia.Localization.Res;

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
			// Logs the thread id and background flag so the log shows which thread ran the query.
			LogUtil.AddLog($"DataQueryMeterHistoryByMonthlyCostUsageAanlysis: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

			string? errorLog = null;

			//===
			if (pageQueryParam == null)
			{
				// This throw is caught by the handler below, so a null parameter ends as a failed
				// result rather than an exception to the caller.
				throw new NullReferenceException("pageQueryParam");
			}

			var pageParam = pageQueryParam.Payload;
			//검색필터들
			var queryFilterByYearMonth = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.YEAR_MONTH);
			// The 수용가 and 계량기 groups are matched by their display name rather than the enum value,
			// so any group with the same display name is also taken.
			var queryFilterBySuyonggaInfo = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
			var queryFilterByMeterUnitInfo = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
			var queryFilterBychargingInfo = pageParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

			// IgnoreFilter comes from the first year-month filter; if there is none, First throws
			// and the catch returns a failed result.
			var ignoreFilter = (queryFilterByYearMonth.First() as QueryFilterByYearMonthDtoViewModel)!.IgnoreFilter;

			// With IgnoreFilter set, only the year-month filter is needed and the other three
			// filters are sent as null; otherwise all four groups must have at least one item.
			if (ignoreFilter)
			{
				if (queryFilterByYearMonth.IsNullOrEmpty())
				{
					throw new ArgumentNullException("납기년월 NULL");
				}
			}
			else
			{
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

			// The server returns both the run status and the data object, and the two are checked
			// separately below.
			DataQueryDtoResult requestResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM, DtoDataType.JSON, requestParam);

			var queryResult = requestResult.QueryResult;
			// The cast gives null if the data object is of any other type, which the success
			// branch treats as an error.
			var resultData = requestResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

			// On success a null payload is turned into an exception, so a successful result
			// returned here always carries data.
			if (queryResult != null && queryResult.IsSuccess)
			{
				if (resultData == null)
				{
					throw new ArgumentNullException($"resultData is NULL");
				}
			}
			else
			{
				// The message uses the period comparison label followed by the fail text and the
				// server's reason.
				errorLog = $"{Res.common_UsageComparisonByPeriod} {Res.common_Fail}\r\n- {queryResult.Reason}";
				LogUtil.AddLog(errorLog, LogType.ERROR);

				//=== ②UI(main-thread)에서 팝업 표시
				if (showMessagePopup)
				{
					// BeginInvoke only queues the popup on the UI thread, so the method returns
					// without waiting for the dialog.
					BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}
			}

			// On failure the result carries the server status, null data and the error text built
			// above.
			var output = new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
				queryResult!, resultData!, errorLog);

			return output;
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

			// The failed RunResult holds the exception type and message, the data is null, and the
			// message becomes the error text.
			return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
				new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
		}
	}
	#endregion

	#region 검침관리/월간 과소량 사용 분석

	// DataQueryMeterHistoryByTaxMonthUsageLinkHistory(): a repeat of the monthly-billing link history query (same action,
	// parameter and result); the copy built is DataQueryMeterHistoryByTaxMonthUsageLink in ViewModelMain.Functions.API.Metering.TaxMonthUsageLinkAndWorkResultExport.cs

	#endregion
}
