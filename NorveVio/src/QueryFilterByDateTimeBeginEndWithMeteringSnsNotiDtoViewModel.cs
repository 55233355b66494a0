/*
 * Configures the query filter for a date range on metering SMS notifications with a send-result
 * choice. The constructor allows 365 days ending today and starts with the last seven days. It
 * stores those dates as the UseDateDefualt values and fills the send-result list. Both overrides
 * only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithMeteringSnsNotiDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithMeteringSnsNotiDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime) + 고객번호/수용가관리번호 + 수용가명 + 알람수신번호 + 전송결과 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_METERING_SNS_NOTI;


            var currEnd = DateTime.Now.EndOfDay();

            // A full year is allowed: the range runs from the end of day D-365 to the end of
            // today.
            DayRangeMax = 365;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = currEnd - TimeSpan.FromDays(DayRangeMax);
            DateTimeRangeEnd = currEnd.EndOfDay();
            // The initial start is the end of day D-7, and the initial end is the range end.
            InitDateTimeStart = currEnd - TimeSpan.FromDays(7);
            InitDateTimeEnd = DateTimeRangeEnd;
            this.StartDate = InitDateTimeStart;
            this.EndDate = InitDateTimeEnd;
            // Copies the initial span into the UseDateDefualt properties after StartDate and
            // EndDate are set, so both hold the same values.
            this.UseDateDefualtStartDate1 = this.StartDate;
            this.UseDateDefualtEndDate1 = this.EndDate;
            this.UseDateFixed = true;



            SnsNotiSendResultList = [
                SnsSendResult.ALL,
                SnsSendResult.SendSuccess,
                SnsSendResult.SendFail,
                SnsSendResult.NONE,
                ];
            // ALL is first in the list, so it is the initial send result.
            SnsNotiSendResult = SnsNotiSendResultList.FirstOrDefault();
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
