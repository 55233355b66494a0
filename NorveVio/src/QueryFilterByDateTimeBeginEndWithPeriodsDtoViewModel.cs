/*
 * Configures a date-range query filter with a comparison-period choice. The constructor allows 31
 * days ending yesterday, starts with the last week, and preselects a comparison period. Both
 * overrides only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithPeriodsDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithPeriodsDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  + 비교군주기 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PERIOD;

            var currDayStart = DateTime.Now.StartOfDay();
            this.DayRangeMax = 31;
            this.SelectableDayRangeMaxOrg = this.SelectableDayRangeMax = DayRangeMax;
            this.DateTimeRangeStart = currDayStart - TimeSpan.FromDays(DayRangeMax);
            // The range stops at the end of yesterday, so today is outside both the allowed range
            // and the initial span.
            this.DateTimeRangeEnd = currDayStart.AddDays(-1).EndOfDay();
            // With today as day D, the initial span runs from the start of day D-6 to the end of
            // day D-1, which is six days.
            this.InitDateTimeStart = currDayStart - TimeSpan.FromDays(6);
            this.InitDateTimeEnd = DateTimeRangeEnd;
            this.StartDate = InitDateTimeStart;
            this.EndDate = InitDateTimeEnd;

            // This comparison-period value is the preselected option.
            this.ComparePeriodType = QueryFilterDateTimeWithPeriod.비교군3주기;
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
