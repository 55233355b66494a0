/*
 * Configures a date-range query filter with a reason input. The constructor allows 372 days ending
 * today and starts the query at the full width of that range. Both overrides only forward to the
 * base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithReasonDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithReasonDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime) + 사유 조회필터 DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REASON;
            this.UseDateFixed = true;

            var currDayStart = DateTime.Now.StartOfDay();
            // Twelve times 31 gives 372 days, so the range runs from the start of day D-372 to the
            // end of today.
            DayRangeMax = 31 + 31 + 31 + 31 + 31 + 31 + 31 + 31 + 31 + 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = currDayStart.AddDays(-(SelectableDayRangeMaxOrg));
            DateTimeRangeEnd = currDayStart.EndOfDay();
            // The initial start equals DateTimeRangeStart, so the first query covers the whole
            // allowed range.
            this.StartDate = currDayStart - TimeSpan.FromDays(DayRangeMax);
            this.EndDate = currDayStart.EndOfDay();
            this.DateTitle = Res.common_QueryPeriod;

        }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
