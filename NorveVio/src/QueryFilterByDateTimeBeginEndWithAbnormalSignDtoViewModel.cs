/*
 * Configures a date-range query filter with an abnormal-sign choice, on top of
 * QueryFilterBaseDtoViewModel. The constructor derives the allowed range and the initial start and
 * end dates from the current time. It then fills AbnormalSignList from AbnormalUsedType values,
 * grouped by their display group name. Both overrides only forward to the base class.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithAbnormalSignDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithAbnormalSignDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  + 이상징후 목록 및 내용 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN;
            this.UseDateFixed = true;

            // Despite its name, currDayStart holds the end of today, so the dates derived from it
            // keep that end-of-day time.
            var currDayStart = DateTime.Now.EndOfDay();
            // 31 + 31 + 31 = 93 days, so DateTimeRangeStart falls 93 days before the end of today.
            this.DayRangeMax = 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // This overwrites the chained assignment above, so SelectableDayRangeMaxOrg ends at 0
            // while SelectableDayRangeMax keeps 93.
            SelectableDayRangeMaxOrg = 0;
            this.DateTimeRangeStart = currDayStart.AddDays(-DayRangeMax);
            this.DateTimeRangeEnd = LanvoRix.UtilExtensions.EndOfDay(currDayStart);
            var monthCount = 1;
            this.InitDateTimeStart = currDayStart.AddMonths(-monthCount);
            this.InitDateTimeEnd = DateTimeRangeEnd;
            // Both bounds move back one day. With today as day D, StartDate is the end of the day
            // before the same date last month, and EndDate is the end of day D-1.
            this.StartDate = this.InitDateTimeStart.AddDays(-1);
            this.EndDate = InitDateTimeEnd.AddDays(-1).EndOfDay();

            // The resulting order is NONE, then the first display group sorted by description,
            // then the second group sorted the same way, then WRITE.
            AbnormalSignList.Add(AbnormalUsedType.NONE);
            var abnormalSignPoints = Enum.GetValues<AbnormalUsedType>()
                .Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상")
                .OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
            if (!abnormalSignPoints.IsNullOrEmpty())
            {
                AbnormalSignList.AddRange(abnormalSignPoints);
            }
            var abnormalSignFlux = Enum.GetValues<AbnormalUsedType>()
                .Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상")
                .OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
            if (!abnormalSignFlux.IsNullOrEmpty())
            {
                AbnormalSignList.AddRange(abnormalSignFlux);
            }
            AbnormalSignList.Add(AbnormalUsedType.WRITE);
            // Because NONE was added first, the initial selection is NONE.
            SelectedAbnormalSign = AbnormalSignList.FirstOrDefault();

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
