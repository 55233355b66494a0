/*
 * Defines one view model per query-filter screen, each deriving from QueryFilterBaseDtoViewModel
 * and passing it the same constructor arguments (2020, 2035, 1, 12, true) plus an optional parent.
 * Each constructor sets a WhoAmI label and a QueryFilterGroup value. For date filters it then
 * computes range limits, a maximum day span and initial start and end values from DateTime.Now at
 * the moment of construction. The year and month filters seed StartYear and StartMonth (and
 * EndYear and EndMonth) from today's date instead. Every InitiaizeVM and LoadAsync override only
 * hands its arguments to the base, so all behaviour after construction lives in the base class.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 시작/종료일(DateTime)  + 최근 N주 + 이상징후 목록 및 내용  조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Builds a filter whose pickable window runs from DayRangeMax days before today up to the
        /// end of yesterday, presets a short recent span, and fills AbnormalSignList in a fixed
        /// order: NONE, the first display group, the second display group, then WRITE. All dates
        /// are computed from DateTime.Now here, so an instance that outlives the day keeps the
        /// window of the day it was built.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료일(DateTime)  + 최근 N주 + 이상징후 목록 및 내용 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_RECENT_WEEKS_AND_ABNORMAL_SIGN;


            //이상징후+최근 7일 이내 이상사용량 조회 
            var end = DateTime.Now.StartOfDay();
            // DayRangeMax is assigned before the range lines because both read it. With today at
            // midnight called D, DateTimeRangeStart becomes D minus 93 days.
            DayRangeMax = 93;
            DateTimeRangeStart = end - TimeSpan.FromDays(DayRangeMax);
            // AddDays(-1) runs before EndOfDay, so the range ends at the close of D−1 rather than
            // the close of D, which keeps today itself outside the pickable range.
            DateTimeRangeEnd = end.AddDays(-1).EndOfDay();

            // The initial start is D−6 at midnight and the initial end is the close of D−1, so the
            // preset covers six full days, D−6 through D−1.
            InitDateTimeStart = end - TimeSpan.FromDays(6);
            InitDateTimeEnd = DateTimeRangeEnd;

            // StartDate and EndDate copy the Init pair so the visible selection begins equal to
            // the stored initial values. InitDateTimeEnd already holds DateTimeRangeEnd at this
            // point, which is why the range lines must come first.
            StartDate = InitDateTimeStart;
            EndDate = InitDateTimeEnd;




            //이상징후 유형
            var types = Enum.GetValues<AbnormalUsedType>();
            // NONE is added before any grouped value, so it precedes both groups in the list.
            AbnormalSignList.Add(AbnormalUsedType.NONE);
            // Keeps the enum values whose GROUPNAME display attribute equals the first group
            // string and orders them by their default display text with the default string
            // comparer. Items within a group therefore follow their labels, not their numeric enum
            // order. The LINQ query is deferred, so the filtering and sorting run when the list is
            // enumerated.
            var types1 = types.Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "누수추정 이상").OrderBy(i => i.GetDisplayAttributeInfo());    //누수추정 그룹
            // The guard skips AddRange when no enum value carries this group name, leaving the
            // list with NONE alone so far.
            if (!types1.IsNullOrEmpty())
                AbnormalSignList.AddRange(types1);

            // Same selection for the second group string, appended after the first group so the
            // two groups stay contiguous and in this order.
            var types2 = types.Where(i => i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "사용량/지침 이상").OrderBy(i => i.GetDisplayAttributeInfo());    //사용량/지침 이상 그룹
            if (!types2.IsNullOrEmpty())
                AbnormalSignList.AddRange(types2);

            // WRITE is appended after both groups whatever its group attribute is, so it always
            // sits at the end of the list.
            AbnormalSignList.Add(AbnormalUsedType.WRITE);   //기타 ******마지막으로


            // FirstOrDefault takes the first entry now in the list. If the list was empty before
            // this constructor, that entry is NONE.
            SelectedAbnormalSign = AbnormalSignList.FirstOrDefault();
            
            // Set after StartDate and EndDate, so any effect this flag's setter has on the dates
            // happens after the preset values are in place.
            IsRecentWeek1 = true;
        }


        /// <summary>
        /// Passes caller on explicitly. Letting the parameter default here would give the base this
        /// override's own member name instead of the original caller's.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Returns the base task as it is rather than awaiting it, so completion and exceptions
        /// come straight from the base LoadAsync.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 시작/종료일(DateTime)  + 최근 N주  조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithRecentWeeksDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Sets only the label, the group and the one-week flag. Range limits and dates stay as the
        /// base constructor left them.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithRecentWeeksDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료일(DateTime)  + 최근 N주 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_RECENT_WEEKS;

            IsRecentWeek1 = true;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Like the other overrides, this keeps the caller name received from outside instead of
        /// its own.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }





    /// <summary>
    /// 시작/종료일(DateTime) + 등록자 + 메모내용 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithRegisterUserAndMemoDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Locks the date control through UseDateFixed, allows DayRangeMax days back from D up to
        /// the end of today, and presets D−7 at midnight through the end of D.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithRegisterUserAndMemoDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료일(DateTime) + 등록자 + 메모내용 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REGISTER_MEMO;

            UseDateFixed = true;

            var end = DateTime.Now.StartOfDay();
            DayRangeMax = 93;
            // A chained assignment gives SelectableDayRangeMaxOrg and SelectableDayRangeMax the
            // same 93, so the current limit starts equal to the stored original.
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // The start is computed from SelectableDayRangeMaxOrg, which equals DayRangeMax at
            // this point: D−93 at midnight.
            DateTimeRangeStart = end.AddDays(-SelectableDayRangeMaxOrg);
            DateTimeRangeEnd = end.EndOfDay();

            // D−7 at midnight to the close of D spans eight calendar days, D−7 through D
            // inclusive.
            StartDate = end - TimeSpan.FromDays(7);
            EndDate = end.EndOfDay();

            // The title comes from the Res resource class rather than a literal, so its text
            // follows the resource lookup.
            DateTitle = Res.common_QueryPeriod; //"조회기간";
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// AS요청관리 조회필터(시간기준구분 + 시작/종료일(DateTime) + 등록항목구분 + 등록자 + 내용/사유 + 처리결과) DTO VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithRequestManagementASDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Uses a 186-day window counted back from D, presets one calendar month back to the close
        /// of today, and sets its own titles for the author and memo inputs.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithRequestManagementASDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "AS요청관리 조회필터(시간기준구분 + 시작/종료일(DateTime) + 등록항목구분 + 등록자 + 내용/사유 + 처리결과) DTO VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_AS;

            var end = DateTime.Now.StartOfDay();
            DayRangeMax = 186;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = end.AddDays(-SelectableDayRangeMaxOrg);
            DateTimeRangeEnd = end;

            // AddMonths counts calendar months, so the preset length varies with month length.
            // When D falls on a day the previous month lacks, such as the 31st after a 30-day
            // month, AddMonths clamps to that month's last day.
            StartDate = end.AddMonths(-1);
            EndDate = end.EndOfDay();

            UseDateFixed = true;

            // These literals replace the author and memo input titles for this filter only.
            AuthorTitle = "등록자";
            MemoTitle = "내용/사유";
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 업무요청관리 조회필터(시간기준구분 + 시작/종료일(DateTime) + 등록항목구분 + 등록자 + 내용/사유 + 처리결과) DTO VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithRequestManagementWorkDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Same 186-day window and one-month preset as the AS request filter, but the range ends at
        /// the close of D and the author and memo titles keep their base values.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithRequestManagementWorkDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "업무요청관리 조회필터(시간기준구분 + 시작/종료일(DateTime) + 등록항목구분 + 등록자 + 내용/사유 + 처리결과) DTO VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_WORK;

            var end = DateTime.Now.StartOfDay();
            DayRangeMax = 186;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = end.AddDays(-SelectableDayRangeMaxOrg);
            DateTimeRangeEnd = end.EndOfDay();

            StartDate = end.AddMonths(-1);
            EndDate = end.EndOfDay();

            UseDateFixed = true;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 시작/종료일(DateTime) + 기기상태 경보 + 이상 사용량 + 통신현황  조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Anchors on yesterday: end is D−1 at midnight, so StartDate is D−8 at midnight and
        /// EndDate the close of D−1, eight calendar days. DateTimeRangeStart and DateTimeRangeEnd
        /// are not assigned here.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료일(DateTime) + 기기상태 경보 + 이상 사용량 + 통신현황 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GUMCHIM;

            var end = DateTime.Now.AddDays(-1).StartOfDay();    //과거
            DayRangeMax = 93;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;

            StartDate = end - TimeSpan.FromDays(7);
            EndDate = end.EndOfDay();

            UseDateFixed = true;

            DateTitle = Res.common_QueryPeriod; //"조회기간";
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 공지사항 조회 파라미터 필터 DTO VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Notice filter with a 31-day window anchored on the close of today, a six-days-back
        /// initial start, and a ProductCode value set alongside the dates.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "공지사항 조회 파라미터 필터 DTO VM";

            QueryFilterGroup = QueryFilterGroupType.공지사항;

            //공지사항 최근 한달 이내
            var end = DateTime.Now.EndOfDay();      //최종 날짜는 당일 이므로 당일 종료 순간까지 포함시킨다!
            DayRangeMax = 31;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            // Because end is already the close of D, subtracting 31 days gives the close of D−31
            // rather than midnight, so the window start sits at the last moment of that day.
            DateTimeRangeStart = end - TimeSpan.FromDays(DayRangeMax);
            DateTimeRangeEnd = end.EndOfDay();
            // The close of D minus six days is the close of D−6, so the preset runs from the end
            // of D−6 to the end of D.
            InitDateTimeStart = end - TimeSpan.FromDays(6); //초기 세팅
            InitDateTimeEnd = DateTimeRangeEnd;             //초기 세팅
            StartDate = InitDateTimeStart;                  //초기 세팅
            EndDate = InitDateTimeEnd;                      //초기 세팅


            // ProductCode is the only non-date value this constructor assigns, and it is set after
            // all the dates.
            ProductCode = ProductCode.스마트_미터링_시스템;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 시작/종료일(DateTime)  +   월과금사용량 연계이력  조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithTaxMonthUsageLinkHistoryDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Window of 93 days back from D at midnight to the close of D. StartDate is D−7 at
        /// midnight, and EndDate reuses DateTimeRangeEnd, so the preset ends exactly at the range
        /// limit.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithTaxMonthUsageLinkHistoryDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료일(DateTime)  +   월과금사용량 연계이력 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_TAX_MONTH_USAGE_LINK_HISTORY;

            var end = DateTime.Now.StartOfDay();
            DayRangeMax = 93;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
            DateTimeRangeStart = end - TimeSpan.FromDays(DayRangeMax);
            DateTimeRangeEnd = end.EndOfDay();

            StartDate = end.AddDays(-7);
            EndDate = DateTimeRangeEnd;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 시작/종료일(DateTime) + 요청자(소속) + 업로드 파일명 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Uses 365 as the day limit, presets one calendar month back to the close of D, and sets
        /// custom titles for the date and file-name inputs. DateTimeRangeStart and DateTimeRangeEnd
        /// are not assigned here.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel(ViewModelBase? parentViewModel = null)
                       : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "시작/종료일(DateTime) + 요청자(소속) + 업로드 파일명 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_USER_FILENAME;

            UseDateFixed = true;

            var end = DateTime.Now.StartOfDay();
            DayRangeMax = 365;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;

            StartDate = end.AddMonths(-1);
            EndDate = end.EndOfDay();

            DateTitle = "등록 시작/종료일";

            UseDateFixed = true;

            FileNameTitle = "업로드 파일명"; 
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 조회일자(DateTime) 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByDateTimeDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Single-day filter: only StartDate is set, to D at midnight. No end date or range limits
        /// are assigned here.
        /// </summary>
        public QueryFilterByDateTimeDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "조회일(DateTime) 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.DATETIME;

            var end = DateTime.Now.StartOfDay();        //데이터 없을 수 있으니..
            StartDate = end;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 시작/종료 년도(Int) 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByYearBeginEndDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Locks both date controls through UseDateFixed and UseDate2Fixed and assigns no year
        /// values, so StartYear and EndYear keep whatever the base set.
        /// </summary>
        public QueryFilterByYearBeginEndDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료 년도(Int) 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.YEAR_BEGIN_END;

            base.UseDateFixed = true;
            base.UseDate2Fixed = true;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 단일 년도(Int) 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByYearDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Seeds a single year from today. StartOfDay never changes the year, so StartYear equals
        /// DateTime.Now.Year.
        /// </summary>
        public QueryFilterByYearDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "단일 년도(Int) 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.YEAR;

            base.UseDateFixed = true;

            var end = DateTime.Now.StartOfDay();        //데이터 없을 수 있으니..
            StartYear = end.Year;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Delegates to the base like every other LoadAsync override here, returning its task
            // as it is.
            return base.LoadAsync(loadParam, caller);

        }    
    }

    /// <summary>
    /// 시작/종료 년도/월(Int) 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByYearMonthBeginEndDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Seeds a one-year span ending at the current year and month. For month 5 of year Y, the
        /// start is Y−1/5 and the end Y/5, which is thirteen month values counted inclusively.
        /// </summary>
        public QueryFilterByYearMonthBeginEndDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "시작/종료 년도/월(Int) 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.YEAR_MONTH_BEGIN_END;

            base.UseDateFixed = true;
            base.UseDate2Fixed = true;

            var end = DateTime.Now.StartOfDay();        //데이터 없을 수 있으니..
            // EndYear and EndMonth are assigned first because StartYear and StartMonth are derived
            // from them. Subtracting only from the year never crosses a month boundary, so no
            // month wrap is needed.
            this.EndYear = end.Year;
            this.EndMonth = end.Month;

            StartYear = this.EndYear - 1;
            StartMonth = this.EndMonth;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 단일 년도/월(Int) 조회필터 DTO   VM
    /// </summary>
    public class QueryFilterByYearMonthDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Backing field for IgnoreFilter, false by default. Nothing in this class assigns it
        /// beyond that default.
        /// </summary>
        private bool _ignoreFilter;     //필터링 무효화(US 64)
        public bool IgnoreFilter
        {
            get { return _ignoreFilter; }
            // Writes through SetProperty rather than the field directly, so the base helper
            // handles the assignment.
            set { SetProperty(ref _ignoreFilter, value); }
        }

        /// <summary>
        /// Single year and month filter seeded with today's year and month, with the date control
        /// locked.
        /// </summary>
        public QueryFilterByYearMonthDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "단일 년도/월(Int) 조회필터 DTO  VM";


            this.QueryFilterGroup = QueryFilterGroupType.YEAR_MONTH;

            base.UseDateFixed = true;

            var end = DateTime.Now.StartOfDay();        //데이터 없을 수 있으니..
            this.StartYear = end.Year;
            this.StartMonth = end.Month;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 납기년월 콤보 + 계량기+수용가+과금 조회필터 DTO  VM
    /// </summary>
    public class QueryFilterByYearMonthWithMonthlyCostDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Same year and month seeding and date lock as the single year and month filter, but it
        /// carries its own group value.
        /// </summary>
        public QueryFilterByYearMonthWithMonthlyCostDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "납기년월 콤보 + 계량기+수용가+과금 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.YEAR_MONTH_WITH_MONTHLY_COST;

            base.UseDateFixed = true;


            var end = DateTime.Now.StartOfDay();        //데이터 없을 수 있으니..
            this.StartYear = end.Year;
            this.StartMonth = end.Month;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }


    /// <summary>
    /// 이상사용량 정보   VM
    /// </summary>
    public class QueryFilterByAbnormalUsageDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Carries only a label and a group value. No dates are computed, so all date state comes
        /// from the base constructor.
        /// </summary>
        public QueryFilterByAbnormalUsageDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "이상사용량 정보 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.이상사용량;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }


    /// <summary>
    /// 과금 정보   VM
    /// </summary>
    public class QueryFilterByChargeInfoDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Label and group only, with no date defaults of its own.
        /// </summary>
        public QueryFilterByChargeInfoDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "과금 정보 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.과금정보;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 행정구역 정보(법정동/행정동)   VM
    /// </summary>
    public class QueryFilterByDistrictDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Label and group only. Any district-specific behaviour depends on the group value handled
        /// in the base.
        /// </summary>
        public QueryFilterByDistrictDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "행정구역 정보(법정동/행정동) 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.행정구역;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 설치상태 정보   VM
    /// </summary>
    public class QueryFilterByInstallStatusInfoDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Label and group only, with no date defaults of its own.
        /// </summary>
        public QueryFilterByInstallStatusInfoDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "설치상태 정보 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.설치상태;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

    /// <summary>
    /// 요청상태 정보   VM
    /// </summary>
    public class QueryFilterByRequestStatusDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Label and group only, with no date defaults of its own.
        /// </summary>
        public QueryFilterByRequestStatusDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "요청상태 정보 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.요청상태;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }


    /// <summary>
    /// 설치변경요청관리 정보  VM
    /// </summary>
    public class QueryFilterByRequestManagementDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Label and group only, with no date defaults of its own.
        /// </summary>
        public QueryFilterByRequestManagementDtoViewModel(ViewModelBase? parentViewModel = null)
               : base(2020, 2035, 1, 12, true, parentViewModel)    //가까운  이전  2020/1/1 ~ 2035/12 까지 
        {
            this.WhoAmI = "설치변경요청관리 정보 조회필터 DTO  VM";

            this.QueryFilterGroup = QueryFilterGroupType.요청관리;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Returns the base task with the caller's name kept, so load behaviour for this group
            // is wholly the base class's.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
