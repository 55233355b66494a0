/*
 * Configures the query filter for a send period plus an SMS notification send result. The
 * constructor allows a 30-day window ending today and starts with the last seven days. It stores
 * those initial dates as the UseDateDefualt values and fills the send-result list. Both overrides
 * only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithAsRequestStatusSnsNotiDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithAsRequestStatusSnsNotiDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "전송기간(DateTime) + AS업체 + 알람수신번호 + 전송결과 조회필터 DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_AS_REQUEST_SNS_NOTI;


            // The window is anchored at the end of today, so both range ends carry an end-of-day
            // time.
            var currEnd = DateTime.Now.EndOfDay();
            this.DayRangeMax = 30;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // TimeSpan subtraction keeps the time of day: with today as day D, the range starts at
            // the end of day D-30.
            this.DateTimeRangeStart = currEnd - TimeSpan.FromDays(DayRangeMax);
            this.DateTimeRangeEnd = LanvoRix.UtilExtensions.EndOfDay(currEnd);
            // The initial start is the end of day D-7, so the first query covers seven days up to
            // the end of today.
            this.InitDateTimeStart = currEnd - TimeSpan.FromDays(7);
            this.InitDateTimeEnd = DateTimeRangeEnd;
            this.StartDate = this.InitDateTimeStart;
            this.EndDate = this.InitDateTimeEnd;
            // Keeps a copy of the initial start and end in the UseDateDefualt properties.
            this.UseDateDefualtStartDate1 = StartDate;
            this.UseDateDefualtEndDate1 = EndDate;
            this.UseDateFixed = true;
            this.DateTitle = "전송기간";


            SnsNotiSendResultList = [
                SnsSendResult.ALL,
                SnsSendResult.SendSuccess,
                SnsSendResult.SendFail,
                SnsSendResult.NONE,
                ];
            // ALL is listed first, so it becomes the initial send result.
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
