/*
 * Configures a date-range query filter with a photo save-status choice. The constructor picks a
 * seven-day limit, or 777 days when IsDebugMode is set. It starts one week back, labels the date
 * input and fills the save-status list with ALL preselected. Both overrides only forward to the
 * base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  +  저장여부 목록  + (사업, 단말기업체 정보) 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD;

            var currDayStart = DateTime.Now.StartOfDay();
            // The start and end of today are read through two separate DateTime.Now calls.
            var currDayEnd = DateTime.Now.EndOfDay();

            // IsDebugMode is read while the constructor runs, so the limit is 777 days in debug
            // mode and 7 days otherwise.
            this.DayRangeMax = IsDebugMode ? 777 : 7;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            this.DateTimeRangeEnd = currDayEnd;


            this.UseDateFixed = true;
            // The initial span runs from the start of day D-7 to the end of today, which is eight
            // calendar days. DateTimeRangeStart is not assigned here.
            this.StartDate = currDayStart.AddDays(-7);
            this.EndDate = DateTimeRangeEnd;

            this.DateTitle = "최종변경일";


            SuyonggaPhotoSaveTypeList = [
                ImgOutStatus.ALL,
                ImgOutStatus.완료,
                ImgOutStatus.미완료
                ];

            // ALL is preselected, matching the first list entry.
            SuyonggaPhotoSaveTypeSelected = ImgOutStatus.ALL;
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
