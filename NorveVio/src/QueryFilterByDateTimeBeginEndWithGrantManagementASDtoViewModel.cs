/*
 * Configures the query filter for AS approval management. The constructor sets a 93-day window and
 * a seven-day initial span, fixes the dates, and labels the author and memo inputs. It limits the
 * process-result list to two statuses. Both overrides only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithGrantManagementASDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithGrantManagementASDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "AS승인관리 조회필터(시간기준구분 + 시작/종료일(DateTime)  + 처리결과 + 기준항목구분 + 등록자 + 내용/사유) DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GRANT_MANAGEMENT_AS;

            var currDayStart = DateTime.Now.StartOfDay();
            DayRangeMax = 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = currDayStart.AddDays(-(SelectableDayRangeMaxOrg));
            // DateTimeRangeEnd is left at the start of today, while EndDate below reaches the end
            // of today.
            DateTimeRangeEnd = currDayStart;
            // The initial span runs from the start of day D-7 to the end of today, which covers
            // eight calendar days.
            this.StartDate = currDayStart.AddDays(-7);
            this.EndDate = currDayStart.EndOfDay();

            this.UseDateFixed = true;
            this.AuthorTitle = "등록자";
            this.MemoTitle = "내용/사유";

            // Only these two AsStatus values are offered as process results, in this order.
            ASProcessResultList = new List<AsStatus> { AsStatus.대기, AsStatus.승인거절 };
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
