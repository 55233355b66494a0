/*
 * Configures the query filter for install-change request management. The constructor allows a
 * wider window of 186 days, starts one month back and fixes the dates. Both overrides only forward
 * to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "설치변경요청관리 조회필터(시간기준구분 + 시작/종료일(DateTime) + 등록항목구분 + 등록자 + 내용/사유 + 처리결과) DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_INSTALL_CHANGE_MANAGEMENT;

            var currDayStart = DateTime.Now.StartOfDay();
            // Six times 31 gives 186 days, so the range opens at the start of day D-186 and closes
            // at the end of today.
            DayRangeMax = 31 + 31 + 31 + 31 + 31 + 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = currDayStart.AddDays(-(SelectableDayRangeMaxOrg));
            DateTimeRangeEnd = currDayStart.EndOfDay();
            // The initial span is one month back from the start of today through the end of today,
            // well inside the 186-day limit.
            this.StartDate = currDayStart.AddMonths(-1);
            this.EndDate = currDayStart.EndOfDay();

            this.UseDateFixed = true;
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
