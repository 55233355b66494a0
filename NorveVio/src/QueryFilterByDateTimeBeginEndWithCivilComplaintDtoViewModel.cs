/*
 * Configures the query filter for a registration period on civil-complaint records. The
 * constructor allows a 93-day window ending today, starts with one month back, and sets the date
 * label. Both overrides only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithCivilComplaintDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithCivilComplaintDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "민원관리 조회필터(관리구분 + 시작/종료일(DateTime) + 등록자 + 민원내용 + 처리결과) DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_CIVIL_COMPLAINT;


            // now is truncated to the start of today, so the range start below is also at the
            // start of a day.
            var now = DateTime.Now.StartOfDay();
            DayRangeMax = 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // Uses SelectableDayRangeMaxOrg, just set to 93, so the window begins at the start of
            // day D-93.
            DateTimeRangeStart = now.AddDays(-SelectableDayRangeMaxOrg);
            DateTimeRangeEnd = now.EndOfDay();
            // AddMonths moves to the same day last month; when that day does not exist, it falls
            // on that month's last day.
            this.StartDate = now.AddMonths(-1);
            this.EndDate = now.EndOfDay();

            this.DateTitle = "등록기간";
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
