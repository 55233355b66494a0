/*
 * Configures the query filter for a date range used with reception, reading and communication
 * rates. The constructor allows 93 days ending today and starts with a seven-day span. Both
 * overrides only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithCommRateDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithCommRateDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  +  수신율, 검침율, 통신율 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_COMM_RATE;

            var currDayStart = DateTime.Now.StartOfDay();
            this.DayRangeMax = 31 + 31 + 31;
            this.SelectableDayRangeMaxOrg = this.SelectableDayRangeMax = DayRangeMax;
            // With today as day D, subtracting 93 days from the start of today opens the range at
            // the start of day D-93.
            this.DateTimeRangeStart = currDayStart - TimeSpan.FromDays(DayRangeMax);
            this.DateTimeRangeEnd = LanvoRix.UtilExtensions.EndOfDay(currDayStart);

            // Six days back from the start of today, through the end of today, spans seven
            // calendar days including today.
            this.StartDate = currDayStart - TimeSpan.FromDays(6);
            this.EndDate = DateTimeRangeEnd;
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
