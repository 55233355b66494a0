/*
 * Configures a date-range query filter with an on-going checkbox. The constructor sets a 31-day
 * limit, a six-day initial start and the checkbox label, and leaves the box unchecked. It adds no
 * overrides.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithOnGoingSymptomsDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithOnGoingSymptomsDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  + 현재 발생중 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ON_GOING_SYMPTOMS;


            var currEnd = DateTime.Now.EndOfDay();
            DayRangeMax = 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // The initial start is the end of day D-6, since currEnd holds the end of today.
            InitDateTimeStart = currEnd - TimeSpan.FromDays(6);
            // DateTimeRangeEnd is not assigned in this constructor, so the initial end takes
            // whatever value the base left there.
            InitDateTimeEnd = DateTimeRangeEnd;
            this.StartDate = InitDateTimeStart;
            // EndOfDay pushes the end date to the last moment of whatever day InitDateTimeEnd
            // holds.
            this.EndDate = InitDateTimeEnd.EndOfDay();
            this.CheckBoxTitle = Res.common_OnGoing;
            this.IsCheckBoxSelected = false;
        }
    }
}
