/*
 * Configures the query filter for maintenance records. The constructor sets a 93-day limit, starts
 * one month back and fixes the dates. It also labels the date, author and memo inputs. Both
 * overrides only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithMaintenanceDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithMaintenanceDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "유지관리 조회필터(관리구분 + 시작/종료일(DateTime) + 등록자 + 관리내용 + 처리결과) DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE;


            var now = DateTime.Now.StartOfDay();
            // Only the limits are set here; DateTimeRangeStart and DateTimeRangeEnd are not
            // assigned in this constructor.
            DayRangeMax = 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // With today as day D, the initial span runs from the start of the same day last month
            // to the end of day D.
            this.StartDate = now.AddMonths(-1);
            this.EndDate = now.EndOfDay();

            this.UseDateFixed = true;

            this.DateTitle = "등록기간";
            this.AuthorTitle = "등록자";
            this.MemoTitle = "관리내용";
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
