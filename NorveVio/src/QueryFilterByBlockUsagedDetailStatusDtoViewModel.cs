/*
 * Holds the detail-view period filter: a PeriodType mode, year and month bounds, date bounds, hour
 * bounds and a separate Result span. SetTimeRange seeds it from a
 * QueryFilterByBlockUsagedStatusDtoViewModel, copying that filter's mode first and then its
 * bounds. Each start or end setter stores its value and then calls AdjustRange. Under the current
 * mode, AdjustRange moves the opposite bound to meet the edited one whenever they cross. The
 * shared _isAdjusting flag stops the setters that AdjustRange itself calls from starting a second
 * pass.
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
    public class QueryFilterByBlockUsagedDetailStatusDtoViewModel : QueryFilterBaseDtoViewModel
    {
        private IEnumerable<PeriodType> _dayFilterTypes;
        private PeriodType _selectedDayFileter;

        private IEnumerable<BlockUsageDetailQueryType> _rangeTypes;
        private BlockUsageDetailQueryType _selectedRangeType;

        /// <summary>
        /// _startYear and _endYear start at 0 and get real years only through their setters or
        /// SetTimeRange; in 연별 mode AdjustRange combines them with the months as year * 12 + (month
        /// - 1).
        /// </summary>
        private int _startYear;
        private int _endYear;

        private IEnumerable<int> _monthRange;
        private int _startMonth;
        private int _endMonth;

        private DateTime _dateTimeRangeStart;
        private DateTime _dateTimeRangeEnd;

        private DateTime _startDate;
        private DateTime _endDate;

        /// <summary>
        /// After construction both hold the hours 0 through 23; StartHour and EndHour are compared
        /// on their own, apart from the dates.
        /// </summary>
        private IEnumerable<int> _startHourRange;
        private IEnumerable<int> _endHourRange;
        private int _startHour;
        private int _endHour;

        /// <summary>
        /// Set only by SetTimeRange, to the whole span of the source filter; no setter here checks
        /// them against each other.
        /// </summary>
        private DateTime _resultStartDate;
        private DateTime _resultEndDate;

        /// <summary>
        /// True while AdjustRange runs; the setters it calls see it and return at once, so the
        /// start and end setters cannot keep calling each other.
        /// </summary>
        private bool _isAdjusting = false;

        /// <summary>
        /// In 일별 mode, assigning StartDate while EndDate is still default(DateTime) pulls EndDate
        /// up to the start; EndDate then receives its own value on the next assignment.
        /// </summary>
        public QueryFilterByBlockUsagedDetailStatusDtoViewModel(ViewModelBase parentViewModel = null) : base(
            2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "유수율연계분석 상세조회 필터 DTO  VM";
            QueryFilterGroup = QueryFilterGroupType.유수율연계분석;

            _dayFilterTypes = Enum.GetValues<PeriodType>();
            _selectedDayFileter = PeriodType.일별;

            _rangeTypes = Enum.GetValues<BlockUsageDetailQueryType>();
            // Written on the fields, not the properties, so no AdjustRange pass runs for them.
            _startMonth = 1;
            _endMonth = 1;

            var now = DateTime.Now;
            DayRangeMax = 365;
            InitDateTimeStart = now - TimeSpan.FromDays(30);
            InitDateTimeEnd = now.EndOfDay();

            StartDate = InitDateTimeStart;
            EndDate = InitDateTimeEnd;

            SelectableDayRangeMaxOrg = SelectableDayRangeMax = 180;

            // StartMonth goes through its setter, but in 일별 mode AdjustRange compares only dates
            // and hours, so no other bound moves.
            var pivot6 = now.AddMonths(-6);
            StartMonth = pivot6.Month;

            StartHourRange = EndHourRange = Enumerable.Range(0, 24);
            // Written on the field, so the construction hour becomes the end hour without an
            // AdjustRange pass; _startHour stays 0.
            _endHour = now.Hour;
        }

        public IEnumerable<PeriodType> DayFilterTypes
        {
            get => _dayFilterTypes;
            set => SetProperty(ref _dayFilterTypes, value);
        }
        public PeriodType SelectedDayFileter
        {
            get => _selectedDayFileter;
            set => SetProperty(ref _selectedDayFileter, value);
        }

        public IEnumerable<BlockUsageDetailQueryType> RangeTypes
        {
            get => _rangeTypes;
            set => SetProperty(ref _rangeTypes, value);
        }
        /// <summary>
        /// SetTimeRange sets this to 기간선택; nothing else in this class changes it.
        /// </summary>
        public BlockUsageDetailQueryType SelectedRangeType
        {
            get => _selectedRangeType;
            set => SetProperty(ref _selectedRangeType, value);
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

        public IEnumerable<int> MonthRange
        {
            get => _monthRange;
            set => SetProperty(ref _monthRange, value);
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

        public DateTime DateTimeRangeStart
        {
            get => _dateTimeRangeStart;
            set => SetProperty(ref _dateTimeRangeStart, value);
        }
        public DateTime DateTimeRangeEnd
        {
            get => _dateTimeRangeEnd;
            set => SetProperty(ref _dateTimeRangeEnd, value);
        }
        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                SetProperty(ref _startDate, value);
                AdjustRange(true);
            }
        }
        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                SetProperty(ref _endDate, value);
                AdjustRange(false);
            }
        }

        public IEnumerable<int> StartHourRange
        {
            get => _startHourRange;
            set => SetProperty(ref _startHourRange, value);
        }
        public IEnumerable<int> EndHourRange
        {
            get => _endHourRange;
            set => SetProperty(ref _endHourRange, value);
        }
        public int StartHour
        {
            get => _startHour;
            set
            {
                SetProperty(ref _startHour, value);
                AdjustRange(true);
            }
        }
        public int EndHour
        {
            get => _endHour;
            set
            {
                SetProperty(ref _endHour, value);
                AdjustRange(false);
            }
        }

        public DateTime ResultStartDate
        {
            get => _resultStartDate;
            set => SetProperty(ref _resultStartDate, value);
        }
        public DateTime ResultEndDate
        {
            get => _resultEndDate;
            set => SetProperty(ref _resultEndDate, value);
        }

        /// <summary>
        /// Does nothing unless the parent's current filter item is a
        /// QueryFilterByBlockUsagedStatusDtoViewModel. SelectedDayFileter is copied before any
        /// bound because each bound setter runs AdjustRange under whatever mode is selected at that
        /// moment.
        /// </summary>
        public void SetTimeRange(LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel param)
        {
            var dayOrigin = param.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByBlockUsagedStatusDtoViewModel;
            if (dayOrigin != null)
            {
                var now = DateTime.Now;
                SelectedDayFileter = dayOrigin.SelectedDayFileter;
                SelectedRangeType = BlockUsageDetailQueryType.기간선택;
                if (dayOrigin.SelectedDayFileter == PeriodType.연별)
                {
                    // The Result span runs from the first to the last calendar day of the year
                    // span, both at midnight.
                    ResultStartDate = new DateTime(dayOrigin.StartYear, 1, 1);
                    ResultEndDate = new DateTime(dayOrigin.EndYear, 12, 31);
                    // The count is EndYear - StartYear + 1, so a source spanning 2022 to 2024
                    // yields 2022, 2023 and 2024.
                    var years = Enumerable.Range(dayOrigin.StartYear, dayOrigin.EndYear - (dayOrigin.StartYear - 1));
                    YearRange = years;
                    // If _endYear still holds an older, smaller value, AdjustRange first pulls the
                    // end up to this start year and the start's month. The EndYear assignment next
                    // then moves the end to the source's end year.
                    StartYear = dayOrigin.StartYear;
                    EndYear = dayOrigin.EndYear;

                    var months = Enumerable.Range(1, 12);
                    MonthRange = months;
                    StartMonth = months.First();
                    // For the current year the end month is the current month; otherwise it is 12,
                    // from months.Last().
                    if (EndYear == DateTime.Now.Year)
                    {
                        EndMonth = DateTime.Now.Month;
                    }
                    else
                    {
                        EndMonth = months.Last();
                    }
                }
                else if (dayOrigin.SelectedDayFileter == PeriodType.월별)
                {
                    ResultStartDate = new DateTime(dayOrigin.StartYear, dayOrigin.StartMonth, 1);
                    // DaysInMonth puts the end on the month's last day, for example 29 for
                    // February of a leap year.
                    ResultEndDate = new DateTime(dayOrigin.EndYear, dayOrigin.EndMonth, DateTime.DaysInMonth(dayOrigin.EndYear, dayOrigin.EndMonth));

                    DateTimeRangeStart = new DateTime(dayOrigin.StartYear, dayOrigin.StartMonth, 1);
                    StartDate = DateTimeRangeStart;
                    // The end day is today's day when the end month is the current month, and
                    // otherwise the month's last day. For example, on the 17th of the end month
                    // the day is 17, and a past April gives 30.
                    var day = now.Year == dayOrigin.EndYear && now.Month == dayOrigin.EndMonth ? now.Day : DateTime.DaysInMonth(dayOrigin.EndYear, dayOrigin.EndMonth);
                    DateTimeRangeEnd = new DateTime(dayOrigin.EndYear, dayOrigin.EndMonth, day).EndOfDay();
                    EndDate = DateTimeRangeEnd;
                }
                else if (dayOrigin.SelectedDayFileter == PeriodType.일별)
                {
                    // Dates are copied as they are; StartHour and EndHour keep their current
                    // values.
                    ResultStartDate = dayOrigin.StartDate;
                    ResultEndDate = dayOrigin.EndDate;

                    DateTimeRangeStart = dayOrigin.StartDate;
                    StartDate = DateTimeRangeStart;
                    DateTimeRangeEnd = dayOrigin.EndDate;
                    EndDate = DateTimeRangeEnd;
                }
            }
        }

        #region 화면이벤트 모음

        /// <summary>
        /// anchorIsStart names the side that was just edited; that side is kept and the other side
        /// is moved to meet it when they cross. The finally block clears _isAdjusting even if a
        /// setter throws, so later edits are still adjusted.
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
                            // Year and month are folded into one month count so one comparison
                            // covers both. For example, year 2024 month 3 gives 24290, and 24290 /
                            // 12 = 2024 and 24290 % 12 + 1 = 3 unpack it.
                            int start = _startYear * 12 + (_startMonth - 1);
                            int end = _endYear * 12 + (_endMonth - 1);
                            if (anchorIsStart)
                            {
                                if (end < start)
                                    end = start;
                            }
                            else
                            {
                                if (start > end)
                                    start = end;
                            }
                            // All four values are written back even when nothing moved; their
                            // setters re-enter AdjustRange but stop at the _isAdjusting check.
                            StartYear = start / 12;
                            StartMonth = start % 12 + 1;
                            EndYear = end / 12;
                            EndMonth = end % 12 + 1;
                        }
                        break;
                    case PeriodType.월별:
                        {
                            // In this mode only StartDate and EndDate are compared; the year and
                            // month fields are not read.
                            if (anchorIsStart)
                            {
                                if (EndDate < StartDate)
                                {
                                    EndDate = StartDate;
                                }
                            }
                            else
                            {
                                if (StartDate > EndDate)
                                {
                                    StartDate = EndDate;
                                }
                            }
                        }
                        break;
                    case PeriodType.일별:
                        {
                            if (anchorIsStart)
                            {
                                if (EndDate < StartDate)
                                {
                                    EndDate = StartDate;
                                }
                                // The hour check runs apart from the date check, so it applies
                                // even when the dates fall on different days.
                                if (EndHour < StartHour)
                                    EndHour = StartHour;
                            }
                            else
                            {
                                if (StartDate > EndDate)
                                {
                                    StartDate = EndDate;
                                }
                                if (StartHour > EndHour)
                                    StartHour = EndHour;
                            }
                        }
                        break;
                    // Any other PeriodType leaves every bound as it is.
                    default: break;
                }
            }
            finally
            {
                _isAdjusting = false;
            }
        }
        #endregion

        /// <summary>
        /// Passing caller on keeps the name of the member that called this override; without it,
        /// the base parameter would receive this method's own name.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards loadParam and caller unchanged and returns the base task, so awaiting this
        /// awaits the base load.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
