/*
 * Keeps the summary filter's year, month and date bounds consistent under the mode chosen from
 * DayFilterTypes. Changing SelectedDayFileter resets SelectableDayRangeMax and reshapes the
 * current bounds. The StartDate and EndDate setters enforce that day limit, keep the end at or
 * after the start, refresh DateTimeRangeStart and set the dirty flags. Each of the six bound
 * setters then calls AdjustRange, which applies the span caps and rebuilds the dates from years
 * and months, or in 일별 mode copies the dates' year and month back. The _isAdjusting flag lets only
 * the outermost setter run that pass.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// Summary revenue-water filter. The year span is limited to YearRangeMax, the month span to
    /// MonthRangeMax, and, in Range mode only, the day span to SelectableDayRangeMax.
    /// </summary>
    public class QueryFilterByBlockUsagedStatusDtoViewModel : QueryFilterBaseDtoViewModel
    {
        private int _yearRangeMax;
        private int _monthRangeMax;
        /// <summary>
        /// Only 연별, 월별 and 일별 are offered out of all PeriodType values.
        /// </summary>
        private IEnumerable<PeriodType> _dayFilterTypes = Enum.GetValues<PeriodType>().Where(c => c == PeriodType.연별 || c == PeriodType.월별 || c == PeriodType.일별);
        private PeriodType _selectedDayFileter = PeriodType.일별;

        private int _startYear;
        /// <summary>
        /// These start at 1, a valid month, because SelectedDayFileter and AdjustRange build new
        /// DateTime values from them, and new DateTime with month 0 throws.
        /// </summary>
        private int _startMonth = 1;
        private int _endYear;
        private int _endMonth = 1;

        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Set while AdjustRange runs; the setters it calls return early instead of starting a
        /// nested pass.
        /// </summary>
        private bool _isAdjusting = false;

        public QueryFilterByBlockUsagedStatusDtoViewModel(ViewModelBase parentViewModel = null) : base(
            2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "유수율연계분석 조회필터 DTO  VM";
            QueryFilterGroup = QueryFilterGroupType.유수율연계분석;

            var now = DateTime.Now;

            DayRangeMax = 365;
            InitDateTimeStart = now - TimeSpan.FromDays(30);
            InitDateTimeEnd = now.EndOfDay();
            YearRangeMax = 5;
            MonthRangeMax = 6;

            // StartDate and EndDate are assigned before SelectableDayRangeMax becomes 90, so these
            // first values are checked against whatever limit the base class holds at that point.
            StartDate = InitDateTimeStart;
            EndDate = InitDateTimeEnd;
            StartYear = YearRange.Last() - 1;
            EndYear = YearRange.Last();

            SelectableDayRangeMaxOrg = SelectableDayRangeMax = 90;

            var pivot6 = now.AddMonths(-6);
            StartMonth = pivot6.Month;
            EndMonth = now.Month;
        }

        /// <summary>
        /// Counted inclusively: AdjustRange allows end year minus start year up to YearRangeMax -
        /// 1, so 5 lets a span cover five calendar years.
        /// </summary>
        public int YearRangeMax
        {
            get => _yearRangeMax;
            set => SetProperty(ref _yearRangeMax, value);
        }

        /// <summary>
        /// Counted inclusively like YearRangeMax: 6 allows start and end months at most five apart,
        /// six months in all.
        /// </summary>
        public int MonthRangeMax
        {
            get => _monthRangeMax;
            set => SetProperty(ref _monthRangeMax, value);
        }

        public IEnumerable<PeriodType> DayFilterTypes
        {
            get => _dayFilterTypes;
            set => SetProperty(ref _dayFilterTypes, value);
        }
        public PeriodType SelectedDayFileter
        {
            get => _selectedDayFileter;
            set
            {
                // The new mode is stored first, so every setter called below, and the AdjustRange
                // pass each one starts, already works under the new mode.
                SetProperty(ref _selectedDayFileter, value);
                // Month and Period lift the Range-mode day limit, so the dates follow the chosen
                // months or years. Switching to Month trims spans over 180 days back to six months
                // before the end month.
                if (SelectedDayFileter == PeriodType.월별)
                {
                    // int.MaxValue is the value the StartDate and EndDate setters test to take
                    // their unlimited branch, where they only keep the start at or before the end.
                    SelectableDayRangeMax = int.MaxValue;
                    var pivotStart = new DateTime(StartYear, StartMonth, 1);
                    var pivotEnd = new DateTime(EndYear, EndMonth, 1).EndOfDay();
                    // The distance runs from the first of the start month to the first of the end
                    // month. So months 1 to 7 of one year give 181 or 182 days and take this
                    // branch, while months 2 to 7 give at most 151.
                    var distance = pivotEnd - pivotStart;
                    if (distance.Days > 180)
                    {
                        var adj6Month = pivotEnd.AddMonths(-6);
                        StartYear = adj6Month.Year;
                        StartMonth = adj6Month.Month;
                        return;
                    }
                }
                else if (SelectedDayFileter == PeriodType.일별)
                {
                    // Returning to 일별 restores the 90-day limit in both the active value and its
                    // saved original.
                    SelectableDayRangeMaxOrg = SelectableDayRangeMax = 90;
                    var pivotStart = new DateTime(StartYear, StartMonth, 1);

                    var day = DateTime.DaysInMonth(EndYear, EndMonth);
                    // EndDate's day is clamped to the end month's length, so day 31 with an end
                    // month of April becomes the 30th.
                    var pivotEnd = new DateTime(EndYear, EndMonth, Math.Min(EndDate.Day, day)).EndOfDay();
                    var distance = pivotEnd - pivotStart;
                    // When the span exceeds 90 days, the window becomes the 90 days ending at
                    // pivotEnd, starting at midnight. Otherwise it runs from the first of the
                    // start month to pivotEnd. Either way, AdjustRange then copies years and
                    // months back from these dates.
                    if (distance.Days > 90)
                    {
                        StartDate = pivotEnd.AddDays(-90).Date;
                        EndDate = pivotEnd;
                        return;
                    }
                    StartDate = pivotStart;
                    EndDate = pivotEnd;
                }
                else if (SelectedDayFileter == PeriodType.연별)
                {
                    SelectableDayRangeMax = int.MaxValue;
                    var yearLength = EndYear - StartYear;
                    if (yearLength > 5)
                    {
                        StartYear = EndYear - 5;
                        return;
                    }
                }
            }
        }

        public int StartYear
        {
            get => _startYear;
            set
            {
                SetProperty(ref _startYear, value);
                AdjustRange(true);
            }
        }
        public int EndYear
        {
            get => _endYear;
            set
            {
                SetProperty(ref _endYear, value);
                AdjustRange(false);
            }
        }

        public int StartMonth
        {
            get => _startMonth;
            set
            {
                SetProperty(ref _startMonth, value);
                AdjustRange(true);
            }
        }
        public int EndMonth
        {
            get => _endMonth;
            set
            {
                SetProperty(ref _endMonth, value);
                AdjustRange(false);
            }
        }

        /// <summary>
        /// 시작 일시
        /// </summary>
        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                // With UseDate false the value is dropped and default(DateTime) is stored, which
                // also leaves IsDirtyByStartDate false below.
                if (!UseDate)
                {
                    SetProperty(ref _startDate, default);
                }
                else
                {
                    // Without a day limit, a start after the end pushes EndDate forward by the
                    // whole days between them. EndDate's own setter then raises the end to
                    // StartDate if it still falls short.
                    if (SelectableDayRangeMax == int.MaxValue)
                    {
                        if (value > EndDate)
                        {
                            var distanceRange = value - EndDate;
                            SetProperty(ref _startDate, value);
                            EndDate = EndDate.AddDays(distanceRange.Days).EndOfDay();
                        }
                        else
                        {
                            SetProperty(ref _startDate, value);
                        }
                    }
                    else
                    {
                        // The distance runs from the new start to the current end. When it exceeds
                        // the limit, EndDate is reassigned and its setter caps the end at
                        // StartDate plus SelectableDayRangeMax. So a March 1 start with a 90-day
                        // limit leaves the end on May 30, at the start's time of day.
                        var distance = EndDate - value;
                        if (SelectableDayRangeMax < distance.Days)
                        {
                            SetProperty(ref _startDate, value);
                            EndDate = EndDate.AddDays(SelectableDayRangeMax).EndOfDay();
                        }
                        else if (value > EndDate)
                        {
                            var distanceRange = value - EndDate;
                            SetProperty(ref _startDate, value);
                            EndDate = EndDate.AddDays(distanceRange.Days).EndOfDay();
                        }
                        else
                        {
                            SetProperty(ref _startDate, value);
                        }
                    }
                }
                // Only a start after DateTime.UnixEpoch counts as set; default(DateTime) and
                // anything at or before the epoch leave IsDirtyByStartDate false.
                if (_startDate > DateTime.UnixEpoch)
                    IsDirtyByStartDate = true;
                else
                    IsDirtyByStartDate = false;

                // AdjustRange runs after the day checks, so in 일별 mode the year and month follow
                // the start value that was finally stored.
                AdjustRange(true);
            }
        }
        /// <summary>
        /// 종료 일시
        /// </summary>
        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                if (!UseDate)
                {
                    SetProperty(ref _endDate, default);
                }
                else
                {
                    if (SelectableDayRangeMax == int.MaxValue)
                    {
                        // In unlimited mode the only rule is that the end may not precede the
                        // start; an earlier value is replaced by StartDate itself.
                        if (value < StartDate)
                        {
                            SetProperty(ref _endDate, StartDate);
                        }
                        else
                        {
                            SetProperty(ref _endDate, value);
                        }
                    }
                    else
                    {
                        // DateTimeRangeStart is first placed SelectableDayRangeMax days before the
                        // requested end. The two branches below that change the end then recompute
                        // it from the stored end.
                        if (SelectableDayRangeMax < int.MaxValue)
                            DateTimeRangeStart = value.AddDays(-SelectableDayRangeMax);
                        else
                        {
                            if (DayRangeMax < int.MaxValue)
                                DateTimeRangeStart = value.AddDays(-DayRangeMax);
                            else
                            {
                                DateTimeRangeStart = DateTime.UnixEpoch;
                            }
                        }

                        var distance = value - StartDate;
                        // Over the limit, the end is capped at StartDate plus the limit, keeping
                        // StartDate's time of day. With a March 1 start, a July 1 request and 90
                        // days, the end is stored as May 30 and DateTimeRangeStart returns to
                        // March 1. A start at or before DateTime.UnixEpoch counts as unset, so the
                        // requested end is kept.
                        if (SelectableDayRangeMax < distance.Days)
                        {
                            if (StartDate <= DateTime.UnixEpoch)
                            {
                                SetProperty(ref _endDate, value);
                            }
                            else
                            {
                                SetProperty(ref _endDate, StartDate.AddDays(SelectableDayRangeMax));
                            }
                            if (SelectableDayRangeMax < int.MaxValue)
                                DateTimeRangeStart = _endDate.AddDays(-SelectableDayRangeMax);
                            else
                            {
                                if (DayRangeMax < int.MaxValue)
                                    DateTimeRangeStart = _endDate.AddDays(-DayRangeMax);
                                else
                                {
                                    DateTimeRangeStart = DateTime.UnixEpoch;
                                }
                            }
                        }
                        else if (value < StartDate)
                        {
                            // An end before the start is moved onto the start, giving a
                            // zero-length span.
                            SetProperty(ref _endDate, StartDate);
                            if (SelectableDayRangeMax < int.MaxValue)
                                DateTimeRangeStart = _endDate.AddDays(-SelectableDayRangeMax);
                            else
                            {
                                if (DayRangeMax < int.MaxValue)
                                    DateTimeRangeStart = _endDate.AddDays(-DayRangeMax);
                                else
                                {
                                    DateTimeRangeStart = DateTime.UnixEpoch;
                                }
                            }
                        }
                        else
                        {
                            SetProperty(ref _endDate, value);
                        }
                    }
                }
                // The same rule applies as for IsDirtyByStartDate: only an end after
                // DateTime.UnixEpoch counts as set.
                if (_endDate > DateTime.UnixEpoch)
                    IsDirtyByEndDate = true;
                else
                    IsDirtyByEndDate = false;

                AdjustRange(false);
            }
        }

        #region 화면이벤트 모음

        /// <summary>
        /// anchorIsStart names the side just edited; it is kept and the other side yields. Unlike
        /// the date setters, this pass applies the YearRangeMax and MonthRangeMax caps. The finally
        /// block clears _isAdjusting even if a new DateTime call throws on an invalid year or
        /// month.
        /// </summary>
        private void AdjustRange(bool anchorIsStart)
        {
            if (_isAdjusting)
                return;
            _isAdjusting = true;

            try
            {
                switch (SelectedDayFileter)
                {
                    case PeriodType.연별:
                        {
                            // max is YearRangeMax - 1 because the span is inclusive. With 5, a
                            // start of 2020 and an end of 2027 with the start anchored give an end
                            // of 2024.
                            int s = _startYear, e = _endYear, max = YearRangeMax - 1;
                            if (anchorIsStart)
                            {
                                if (e < s) e = s;
                                else if (e - s > max) e = s + max;
                            }
                            else
                            {
                                if (s > e) s = e;
                                else if (e - s > max) s = e - max;
                            }
                            StartYear = s;
                            EndYear = e;
                            int restDayInMonth = DateTime.DaysInMonth(StartYear, StartMonth);
                            // StartDate keeps its day clamped to the new month's length, so day 31
                            // in a February becomes 28 or 29. The rebuilt dates fall at midnight
                            // and still pass through the date setters' own checks; only their
                            // AdjustRange call is skipped.
                            StartDate = new DateTime(StartYear, StartMonth, Math.Min(StartDate.Day, restDayInMonth));

                            int restDayInMonth2 = DateTime.DaysInMonth(EndYear, EndMonth);
                            if (restDayInMonth2 < EndDate.Day)
                            {
                                EndDate = new DateTime(EndYear, EndMonth, restDayInMonth2);
                            }
                            else
                            {
                                EndDate = new DateTime(e, EndMonth, EndDate.Day);
                            }
                        }
                        break;
                    case PeriodType.월별:
                        {
                            // Months are folded into one count, year * 12 + (month - 1), and max
                            // is MonthRangeMax - 1. With 6, a start in month 1 and an end in month
                            // 9 of one year, end anchored, move the start to month 4.
                            int sM = _startYear * 12 + (_startMonth - 1), eM = _endYear * 12 + (_endMonth - 1), max = MonthRangeMax - 1;
                            if (anchorIsStart)
                            {
                                if (eM < sM) eM = sM;
                                else if (eM - sM > max) eM = sM + max;
                            }
                            else
                            {
                                if (sM > eM) sM = eM;
                                else if (eM - sM > max) sM = eM - max;
                            }
                            StartYear = sM / 12;
                            StartMonth = sM % 12 + 1;
                            EndYear = eM / 12;
                            EndMonth = eM % 12 + 1;
                            int restDayInMonth = DateTime.DaysInMonth(StartYear, StartMonth);
                            StartDate = new DateTime(StartYear, StartMonth, Math.Min(StartDate.Day, restDayInMonth));

                            int restDayInMonth2 = DateTime.DaysInMonth(EndYear, EndMonth);
                            if (restDayInMonth2 < EndDate.Day)
                            {
                                EndDate = new DateTime(EndYear, EndMonth, restDayInMonth2);
                            }
                            else
                            {
                                EndDate = new DateTime(EndYear, EndMonth, EndDate.Day);
                            }
                        }
                        break;
                    case PeriodType.일별:
                        {
                            // In this mode the dates lead: year and month are copied from
                            // StartDate and EndDate, and no year or month cap is applied here.
                            StartYear = StartDate.Year;
                            StartMonth = StartDate.Month;
                            EndYear = EndDate.Year;
                            EndMonth = EndDate.Month;
                        }
                        break;
                    default: break;
                }
            }
            finally
            {
                _isAdjusting = false;
            }
        }
        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Passing caller on keeps the original calling member's name rather than this
            // override's name.
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards both arguments and returns the base task unchanged.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
