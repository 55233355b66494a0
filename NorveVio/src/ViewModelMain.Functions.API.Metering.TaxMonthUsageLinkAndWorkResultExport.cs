/*
 * Two server calls that share one pattern: build a JSON request from view-model input, send it
 * through App.Current.CommunicationService, cast the reply data, and wrap RunResult, data and
 * error log in a DataQueryResult. The first reads one page of 월과금사용량연계이력 history, taking division,
 * meter man, date range and a suyongga filter from the payload's filter items, and page size and
 * index from the page wrapper. The second sends suyongga rows with a notification type and user
 * sequence id and expects a SetResponseBaseDTO<int> back. In both, failed checks and exceptions
 * become failed results rather than propagating.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System.Linq;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// [월과금사용량연계이력]을 조회합니다.
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>>> DataQueryMeterHistoryByTaxMonthUsageLink(
            PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel>? pageQueryParam,
            bool showMessagePopup = false)
        {
            LogUtil.AddLog($"DataQueryMeterHistoryByTaxMonthUsageLink: queryParams={pageQueryParam} " +
                $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            string? errorLog = null;
            try
            {
                if (pageQueryParam == null)
                    throw new NullReferenceException(nameof(pageQueryParam));

                TaxMonthUsageLinkHistoryQueryParameterDtoViewModel queryParams = pageQueryParam.Payload;

                // Two filter sets come from the same filter list: items of the date range with
                // division and meter man group, and items whose group display name equals that of
                // the 수용가 group, so the second match is by display name rather than by enum value.
                IEnumerable<QueryFilterBaseDtoViewModel> 계량기 = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_DIVISION_AND_METERMAN);
                IEnumerable<QueryFilterBaseDtoViewModel> 이력 = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                // Both sets must be non-empty; otherwise the throw is caught below and a failed
                // result is returned without contacting the server.
                if (계량기.IsNullOrEmpty() || 이력.IsNullOrEmpty())
                    throw new ArgumentNullException("월과금사용량연계이력 필터  " + Res.common_null);

                // Only the first date-range item is read; any others are ignored.
                QueryFilterBaseDtoViewModel 필터계량기 = 계량기.First();

                // With no division or meter man selected, the id sent is 0.
                int divisionId = 필터계량기.SelectedDidivison?.Payload?.DivisionId ?? 0;
                int sendWorkerId = 필터계량기.SelectedMeterManByDivision?.Payload?.MeterManId ?? 0;

                // Only the first suyongga-group item becomes FilterSuyonggaInfo.
                QueryFilterBaseDtoViewModel? 필터이력 = 이력.FirstOrDefault();

                // Paging comes from the wrapper, not the payload: ItemsPerPageCount becomes
                // PageRowCount and TargetPageIndex becomes PageIndex, while the dates come from
                // the first date-range item.
                MonthChargeGumchimSendRequest request = new()
                {
                    DivisionId = divisionId,
                    SendWorkerId = sendWorkerId,
                    FilterSuyonggaInfo = 필터이력 is null ? null : 필터이력.ToFilterSuyonggaDtoType(),
                    FromDateTime = 필터계량기.StartDate,
                    ToDateTime = 필터계량기.EndDate,
                    PageRowCount = pageQueryParam.ItemsPerPageCount,
                    PageIndex = pageQueryParam.TargetPageIndex,
                };

                var dataQueryDtoResult = await App.Current.CommunicationService.SendMessage<MonthChargeGumchimSendRequest>(
                    DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_DATA,
                    DtoDataType.JSON,
                    request);

                RunResult? runResult = dataQueryDtoResult.QueryResult;

                PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>? resultData =
                    dataQueryDtoResult.DtoDataObject as PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>;

                // A null RunResult fails the is-true test, and a successful reply without a page
                // object is turned into a failed result by the catch.
                if (runResult?.IsSuccess is true)
                {
                    if (resultData is null)
                        throw new ArgumentNullException($"{nameof(resultData)} is " + Res.common_null);
                }
                else
                {
                    errorLog = $"월과금사용량연계이력 조회 {Res.common_Fail}" + "\r\n- " + runResult.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup)
                        BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>>(runResult, resultData, errorLog); ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        }

        /// <summary>
        /// 계량기자산관리/계량기 작업결과 이력출력
        /// </summary>
        /// <param name="userSequenceId"></param>
        /// <param name="suyonggalist"></param>
        /// <param name="notitype"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryMeterUnitWorkResultExportData(
            IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggalist,
            MeterModNotiType notitype,
            int userSequenceId,
            bool showMessagePopup = false)
        {
            LogUtil.AddLog($"DataQueryMeterUnitWorkResultExportData: userSequenceId={userSequenceId} " +
                $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            string? errorLog = null;
            try
            {
                // When the list is reported null or empty, the throw is caught below and a failed
                // result is returned, so no request is sent.
                if (suyonggalist.IsNullOrEmpty())
                    throw new NullReferenceException(nameof(suyonggalist));

                // DataList is a deferred Select: each row is converted by ToNotiCellType with the
                // same userSequenceId only when the sequence is enumerated, not while the request
                // object is built.
                var request = new SuyonggaMeterModNotiDateSetRequestDTO()
                {
                    MeterModNotiType = notitype,
                    DataList = suyonggalist.Select(i => i.ToNotiCellType(userSequenceId))
                };

                var dataQueryDtoResult = await App.Current.CommunicationService.SendMessage<SuyonggaMeterModNotiDateSetRequestDTO>(
                    DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_METER_MOD_NOTIDATE,
                    DtoDataType.JSON,
                    request);

                RunResult? runResult = dataQueryDtoResult.QueryResult;

                // The reply is expected as SetResponseBaseDTO<int>; another type, or no data on a
                // success, ends in a failed result.
                SetResponseBaseDTO<int>? resultData = dataQueryDtoResult.DtoDataObject as SetResponseBaseDTO<int>;

                if (runResult?.IsSuccess is true)
                {
                    if (resultData is null)
                        throw new ArgumentNullException($"{nameof(resultData)} is " + Res.common_null);
                }
                else
                {
                    errorLog = $"계량기자산관리/계량기 작업결과 이력출력 {Res.common_Fail}" + "\r\n- " + runResult.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup)
                        BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                }

                return new DataQueryResult<SetResponseBaseDTO<int>>(runResult, resultData, errorLog); ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // Exceptions, including the validation throw above, end here with null data and
                // the exception message as the error log.
                return new DataQueryResult<SetResponseBaseDTO<int>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        }
    }
}
