/*
 * Configures the query filter for a date range combined with office and meter-reader lists. The
 * constructor allows 93 days ending today and starts one month back. Both overrides only forward
 * to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithDivisionAndMetermanDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithDivisionAndMetermanDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  +  사업소 목록, 검침원 목록 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_DIVISION_AND_METERMAN;


            var currDayStart = DateTime.Now.StartOfDay();
            DayRangeMax = 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // The range runs from the start of day D-93 to the end of today.
            DateTimeRangeStart = currDayStart - TimeSpan.FromDays(DayRangeMax);
            DateTimeRangeEnd = currDayStart.EndOfDay();
            // The initial start is the start of the same day last month, and the initial end
            // equals the range end.
            this.StartDate = currDayStart.AddMonths(-1);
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
