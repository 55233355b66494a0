/*
 * Converts process-report responses into paged view models and turns the report screens' query
 * parameters into request DTOs. Each ToDtoType reads the first query filter item, cast to the
 * filter type its screen uses, and derives the request's date range from the selected period type.
 * Each ToQuarelixBasicType validates the response, converts every DataList item, and wraps the
 * list with the response's paging figures.
 */
using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        public static PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>
            ToQuarelixBasicType(this RefTaxDataForOutResponseDTO self)
        {
            PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel> backResult = null;
            if (!IsValidGetResponseBaseDTO<TaxRefDataForOut>(self))
                return backResult;

            var tempResult = new List<TaxMonthUsageHistoryByVelsanixDtoViewModel>();
            // AddRange enumerates the query at once, so all items are converted here rather than
            // when the page is read.
            tempResult.AddRange(from c in self?.DataList
                                select c.ToQuarelixBasicType());

            backResult = new PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);
            return backResult;
        }

        public static RefTaxDataForOutRequestDTO
            ToDtoType(this TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel self)
        {
            // The first filter item must be a
            // QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel. If the list is empty or
            // holds another type, the as cast gives null and the next line throws
            // NullReferenceException.
            var queryFilterParameterV1 = self.QueryFilterVM.QueryFilterItems.FirstOrDefault()
                as QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel;

            // Only the start year and month are used, giving day 1 of that month. A month outside
            // 1 to 12 makes the DateTime constructor throw ArgumentOutOfRangeException.
            var referenceDate = new DateTime(queryFilterParameterV1.StartYear, queryFilterParameterV1.StartMonth, 1);
            // The period condition and RegularDay are fixed values, not taken from the filter. The
            // filter's maximum error value feeds OverExponents and its minimum feeds
            // BelowExponents.
            var result = new RefTaxDataForOutRequestDTO()
            {
                BaseDt = referenceDate,
                TargetFilterType = self.TargetFilter,
                TargetIdList = self.TargetIdList,
                GumChimPeriodCondition = GumChimPeriodCondition.전체,
                RegularDay = "01",
                TaxStatusCondition = queryFilterParameterV1.SelectedTaxStatusCondition,
                OverExponents = queryFilterParameterV1.FilterErrorMaxValue,
                BelowExponents = queryFilterParameterV1.FilterErrorMinValue
            };

            return result;
        }

        public static PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>
            ToQuarelixBasicType(this BlockUsageResponseDTO self)
        {
            PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel> backResult = null;
            if (!IsValidGetResponseBaseDTO<RefBlockUsageResult>(self))
                return backResult;
            var tempResult = new List<LinkedAnalysisRevenueWaterRateDtoViewModel>();
            tempResult.AddRange(from c in self?.DataList
                                select c.ToQuarelixBasicType());

            // The response's single PeriodType is stamped onto every row. This holds only because
            // the rows already sit in a materialized list; on a lazy query the assignments would
            // be lost on the next enumeration.
            tempResult.ForEach(c =>
            {
                c.PeriodType = self.PeriodType;
            });

            backResult = new PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>(
                self.FilteredResultCount, self.TotalPageCount, self.PageIndex, tempResult);
            return backResult;
        }

        public static BlockUsageRequestDTO
            ToDtoType(this LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel self)
        {
            // As with the tax request, the first filter item must be a
            // QueryFilterByBlockUsagedStatusDtoViewModel, or the reads below throw.
            var queryFilterParameterV1 = self.QueryFilterVM.QueryFilterItems.FirstOrDefault()
                as QueryFilterByBlockUsagedStatusDtoViewModel;


            var periodType = queryFilterParameterV1.SelectedDayFileter;
            // Both bounds stay at DateTime.UnixEpoch when the period type matches none of the
            // three branches below.
            DateTime fromDt = DateTime.UnixEpoch;
            DateTime toDt = DateTime.UnixEpoch;

            if (periodType == PeriodType.일별)
            {
                fromDt = queryFilterParameterV1.StartDate;
                toDt = queryFilterParameterV1.EndDate;
            }
            else if (periodType == PeriodType.월별)
            {
                // Monthly covers day 1 of the start month through the last day of the end month.
                // For example, with EndMonth 2 in a leap year, DaysInMonth returns 29, so the
                // range ends on the 29th.
                fromDt = new DateTime(queryFilterParameterV1.StartYear, queryFilterParameterV1.StartMonth, 1);
                toDt = new DateTime(queryFilterParameterV1.EndYear, queryFilterParameterV1.EndMonth,
                    DateTime.DaysInMonth(queryFilterParameterV1.EndYear, queryFilterParameterV1.EndMonth));
            }
            else if (periodType == PeriodType.연별)
            {
                // Yearly ignores the months and spans 1 January of the start year to 31 December
                // of the end year.
                fromDt = new DateTime(queryFilterParameterV1.StartYear, 1, 1);
                toDt = new DateTime(queryFilterParameterV1.EndYear, 12, 31);
            }

            return new BlockUsageRequestDTO()
            {
                PeriodType = periodType,
                FromDt = fromDt,
                ToDt = toDt,
                DivisionId = queryFilterParameterV1.SelectedDidivison.Payload.DivisionId
            };
        }

        public static BlockUsageDetailRequestDTO
            ToDtoType(this LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel self)
        {
            var queryFilterParameterV1 = self.QueryFilterVM.QueryFilterItems.FirstOrDefault()
                as QueryFilterByBlockUsagedDetailStatusDtoViewModel;


            // The detail range defaults to epoch bounds and hours 0 to 23. Only the daily branch
            // overrides the hours, so monthly and yearly requests always send the full 0 to 23
            // span.
            DateTime detailFromDt = DateTime.UnixEpoch;
            DateTime detailToDt = DateTime.UnixEpoch;
            int detailFromHour = 0;
            int detailToHour = 23;

            if (queryFilterParameterV1.SelectedDayFileter == PeriodType.일별)
            {
                detailFromDt = queryFilterParameterV1.StartDate;
                detailToDt = queryFilterParameterV1.EndDate.EndOfDay();

                detailFromHour = queryFilterParameterV1.StartHour;
                detailToHour = queryFilterParameterV1.EndHour;
            }
            else if (queryFilterParameterV1.SelectedDayFileter == PeriodType.월별)
            {
                detailFromDt = queryFilterParameterV1.StartDate;
                detailToDt = queryFilterParameterV1.EndDate.EndOfDay();
            }
            else if (queryFilterParameterV1.SelectedDayFileter == PeriodType.연별)
            {
                // The yearly detail range is month-based: day 1 of the start month through the
                // last day of the end month, computed with DaysInMonth as in the monthly summary
                // request.
                detailFromDt = new DateTime(queryFilterParameterV1.StartYear, queryFilterParameterV1.StartMonth, 1);
                detailToDt = new DateTime(queryFilterParameterV1.EndYear, queryFilterParameterV1.EndMonth,
                        DateTime.DaysInMonth(queryFilterParameterV1.EndYear, queryFilterParameterV1.EndMonth));
            }

            // FromDt and ToDt come from ResultStartDate and ResultEndDate whatever the period
            // type. The range built above goes only into the Detail fields.
            return new BlockUsageDetailRequestDTO()
            {
                PeriodType = queryFilterParameterV1.SelectedDayFileter,
                DetailQueryType = queryFilterParameterV1.SelectedRangeType,
                FromDt = queryFilterParameterV1.ResultStartDate,
                ToDt = queryFilterParameterV1.ResultEndDate,
                BlockId = self.BlockInfoDtoVM.BlockId,
                DetailFromDt = detailFromDt,
                DetailToDt = detailToDt,
                DetailFromHour = detailFromHour,
                DetailToHour = detailToHour
            };
        }
    }
}
