/*
 * Configures the meter-unit variant of the photo-output date filter. Like the period version, it
 * uses a 7-day limit (777 days in debug mode), starts one week back and labels the date input. It
 * also fills two status lists, for photo save type and photo list export type, with ALL
 * preselected in each. Both overrides only forward to the base.
 */
using FensaTia;
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime)  +  저장여부 목록  + (사업, 단말기업체 정보) 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD_ON_METER_UNIT;


            var currDayStart = DateTime.Now.StartOfDay();
            var currDayEnd = DateTime.Now.EndOfDay();


            // IsDebugMode decides the limit when the constructor runs: 777 days in debug mode, 7
            // otherwise.
            this.DayRangeMax = IsDebugMode ? 777 : 7;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            this.DateTimeRangeEnd = currDayEnd;


            this.UseDateFixed = true;
            // The start is the start of day D-7 and the end is the end of today.
            // DateTimeRangeStart is left unassigned here.
            this.StartDate = currDayStart.AddDays(-7);
            this.EndDate = DateTimeRangeEnd;

            this.DateTitle = "최종변경일";


            // The save-type list holds ALL, 완료 and 미완료, and ALL is preselected.
            SuyonggaPhotoSaveTypeList = [
                ImgOutStatus.ALL,
                ImgOutStatus.완료,
                ImgOutStatus.미완료
                ];

            SuyonggaPhotoSaveTypeSelected = ImgOutStatus.ALL;




            // The export-type list uses the same three ImgOutStatus values and keeps its own
            // selection, separate from the save type.
            PhotoListExportTypeList = [
                ImgOutStatus.ALL,
                ImgOutStatus.완료,
                ImgOutStatus.미완료
                ];

            PhotoListExportTypeSelected = ImgOutStatus.ALL;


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
