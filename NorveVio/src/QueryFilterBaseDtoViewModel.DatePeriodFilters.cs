/*
 * Keeps the date-period filter state of a query view model consistent. It covers a primary range
 * whose EndDate is checked here, a second and third range, three comparison periods, and year,
 * month and day pickers that rebuild StartDate and EndDate. The range setters read the other end
 * of their pair, keep the start no later than the end and cap the span at the matching
 * SelectableDayRangeMax value. EndDate and EndDate2 also move DateTimeRangeStart or
 * DateTimeRangeStart2, and the recent-week and comparison setters use DateTimeRangeStart as a
 * floor. Setters cascade: the pickers assign StartDate or EndDate, StartDate2 and StartDate3
 * assign their end through its setter, and ComparePeriodType copies the primary range shifted back
 * by whole weeks, so the order of assignments decides which clamp applies. Each date also updates
 * an IsDirtyBy flag that is true only when the stored value is after the Unix epoch.
 */
#region Using Directives

using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        #region Variable Properties
        /// <summary>
        /// Stores the end of the primary range after clamping it against StartDate and the day
        /// limit SelectableDayRangeMax. Whenever a limit is set, the setter also moves
        /// DateTimeRangeStart to the stored end minus that limit. The two values change together,
        /// so read DateTimeRangeStart only after assigning EndDate.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                // With UseDate off, the incoming value is thrown away and the end is reset to
                // default(DateTime), which also clears IsDirtyByEndDate below.
                if (UseDate == false)
                {
                    SetProperty(ref _endDate, default(DateTime));
                }
                else
                {
                    // int.MaxValue means no day limit: the end only has to be no earlier than
                    // StartDate, and DateTimeRangeStart is left as it was.
                    if (SelectableDayRangeMax == int.MaxValue)
                    {
                        if(value < StartDate)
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
                        if (SelectableDayRangeMax < int.MaxValue) // SelectableDays에 대한 조정
                        {
                            // This first pass uses the requested value, e.g. value 1 March with a
                            // limit of 30 gives 30 January; it is recomputed below from the stored
                            // end if the value gets clamped.
                            DateTimeRangeStart = value.AddDays(-SelectableDayRangeMax);
                        }
                        else if (DayRangeMax < int.MaxValue) // MaximumDays에 대한 조정 보다 조회 가능 일수가 작을 경우 RangeStart를 조정
                        {
                            DateTimeRangeStart = value.AddDays(-DayRangeMax);
                        }
                        else
                        {
                            DateTimeRangeStart = DateTime.UnixEpoch;
                        }

                        // Only whole days count, because span.Days truncates: with a limit of 30,
                        // an end 30 days and 23 hours after StartDate still passes the check
                        // below.
                        TimeSpan span = value - StartDate;

                        if (SelectableDayRangeMax < span.Days) // SelectableDays에 대한 조정
                        {
                            // A StartDate at or before the Unix epoch counts as unset, so the span
                            // limit is not applied and the requested end is kept as given.
                            if ((StartDate <= DateTime.UnixEpoch))
                            {
                                SetProperty(ref _endDate, value);
                            }
                            else
                            {
                                // Example: StartDate 1 January, limit 30, requested 1 March gives
                                // a 59-day span, so the end becomes 31 January with StartDate's
                                // time of day, and DateTimeRangeStart is then set back to 1
                                // January.
                                SetProperty(ref _endDate, StartDate.AddDays(SelectableDayRangeMax));
                            }
                            
                            if (SelectableDayRangeMax < int.MaxValue) // SelectableDays에 대한 조정
                            {
                                DateTimeRangeStart = _endDate.AddDays(-SelectableDayRangeMax);
                            }
                            else if (DayRangeMax < int.MaxValue) // MaximumDays에 대한 조정 보다 조회 가능 일수가 작을 경우 RangeStart를 조정
                            {
                                DateTimeRangeStart = _endDate.AddDays(-DayRangeMax);
                            }
                            else
                            {
                                DateTimeRangeStart = DateTime.UnixEpoch;
                            }
                        }
                        else
                        {
                            // Within the limit but before StartDate, the end is pulled up to
                            // StartDate so the range never inverts, and DateTimeRangeStart follows
                            // the new end.
                            if (value < StartDate)
                            {
                                SetProperty(ref _endDate, StartDate);

                                if (SelectableDayRangeMax < int.MaxValue) // SelectableDays에 대한 조정
                                {
                                    DateTimeRangeStart = _endDate.AddDays(-SelectableDayRangeMax);
                                }
                                else if (DayRangeMax < int.MaxValue) // MaximumDays에 대한 조정 보다 조회 가능 일수가 작을 경우 RangeStart를 조정
                                {
                                    DateTimeRangeStart = _endDate.AddDays(-DayRangeMax);
                                }
                                else
                                {
                                    DateTimeRangeStart = DateTime.UnixEpoch;
                                }
                            }
                            else
                            {
                                SetProperty(ref _endDate, value);
                            }
                        }
                    }
                }

                // Dirty means a real date is held: default(DateTime), year 1, and anything up to
                // the Unix epoch count as not set.
                if (_endDate > DateTime.UnixEpoch)
                {
                    IsDirtyByEndDate = true;
                }
                else
                {
                    IsDirtyByEndDate = false;
                }
            }
        }

        public bool IsDirtyByEndDate
        {
            get { return _isDirtyByEndDate; }
            set { SetProperty(ref _isDirtyByEndDate, value); }
        }

        /// <summary>
        /// Setter for the second range's start. It never clamps the start itself. Instead it pushes
        /// EndDate2 forward through the EndDate2 setter, so the end's own limit and its
        /// DateTimeRangeStart2 update also run. The start is stored before EndDate2 is assigned
        /// because the EndDate2 setter measures its span from StartDate2.
        /// </summary>
        public DateTime StartDate2
        {
            get { return _startDate2; }
            set
            {
                if (UseDate2 == false)
                {
                    SetProperty(ref _startDate2, default(DateTime));
                }
                else
                {
                    if (SelectableDayRangeMax2 == int.MaxValue)
                    {
                        if (value > EndDate2)
                        {
                            // When the new start passes the end, the end is moved to the end of
                            // the new start's day so the pair keeps its order.
                            SetProperty(ref _startDate2, value);
                            EndDate2 = value.EndOfDay();
                        }
                        else
                        {
                            SetProperty(ref _startDate2, value);
                        }
                    }
                    else
                    {
                        // The span runs from the new start to the current end. Example: limit 7,
                        // EndDate2 20 March, new start 1 March gives 19 days, so EndDate2 is sent
                        // the end of 8 March.
                        TimeSpan span = EndDate2 - value;

                        if (SelectableDayRangeMax2 < span.Days) // SelectableDays에 대한 조정
                        {
                            SetProperty(ref _startDate2, value);
                            // The end is clamped to SelectableDayRangeMax2 days from the new
                            // start, at the end of that day.
                            EndDate2 = value.AddDays(SelectableDayRangeMax2).EndOfDay();
                        }
                        else
                        {
                            if (value > EndDate2)
                            {
                                SetProperty(ref _startDate2, value);
                                EndDate2 = value.EndOfDay();
                            }
                            else
                            {
                                SetProperty(ref _startDate2, value);
                            }
                        }
                    }
                }

                // Same epoch rule as the other dirty flags.
                if (_startDate2 > DateTime.UnixEpoch)
                {
                    IsDirtyByStartDate2 = true;
                }
                else
                {
                    IsDirtyByStartDate2 = false;
                }
            }
        }

        public bool IsDirtyByStartDate2
        {
            get { return _isDirtyByStartDate2; }
            set { SetProperty(ref _isDirtyByStartDate2, value); }
        }

        /// <summary>
        /// Mirrors the EndDate setter for the second range, using UseDate2, SelectableDayRangeMax2
        /// and StartDate2, and writing DateTimeRangeStart2 instead of DateTimeRangeStart.
        /// </summary>
        public DateTime EndDate2
        {
            get { return _endDate2; }
            set
            {
                if (UseDate2 == false)
                {
                    SetProperty(ref _endDate2, default(DateTime));
                }
                else
                {
                    if (SelectableDayRangeMax2 == int.MaxValue)
                    {
                        if (value < StartDate2)
                        {
                            SetProperty(ref _endDate2, StartDate2);
                        }
                        else
                        {
                            SetProperty(ref _endDate2, value);
                        }
                    }
                    else
                    {
                        if (SelectableDayRangeMax2 < int.MaxValue) // SelectableDays에 대한 조정
                        {
                            DateTimeRangeStart2 = value.AddDays(-SelectableDayRangeMax2);
                        }
                        else if (DayRangeMax < int.MaxValue) // MaximumDays에 대한 조정 보다 조회 가능 일수가 작을 경우 RangeStart를 조정
                        {
                            DateTimeRangeStart2 = value.AddDays(-DayRangeMax);
                        }
                        else
                        {
                            DateTimeRangeStart2 = DateTime.UnixEpoch;
                        }

                        // Example: StartDate2 10 May, limit 14, requested 31 May gives 21 days,
                        // which is over the limit, so the end becomes 24 May and
                        // DateTimeRangeStart2 becomes 10 May.
                        TimeSpan span = value - StartDate2;

                        if (SelectableDayRangeMax2 < span.Days) // SelectableDays에 대한 조정
                        {
                            // An unset StartDate2, at or before the epoch, skips the clamp, as in
                            // the primary range.
                            if ((StartDate2 <= DateTime.UnixEpoch))
                            {
                                SetProperty(ref _endDate2, value);
                            }
                            else
                            {
                                SetProperty(ref _endDate2, StartDate2.AddDays(SelectableDayRangeMax2));
                            }

                            if (SelectableDayRangeMax2 < int.MaxValue) // SelectableDays에 대한 조정
                            {
                                DateTimeRangeStart2 = _endDate2.AddDays(-SelectableDayRangeMax2);
                            }
                            else if (DayRangeMax < int.MaxValue) // MaximumDays에 대한 조정 보다 조회 가능 일수가 작을 경우 RangeStart를 조정
                            {
                                DateTimeRangeStart2 = _endDate2.AddDays(-DayRangeMax);
                            }
                            else
                            {
                                DateTimeRangeStart2 = DateTime.UnixEpoch;
                            }

                        }
                        else
                        {
                            if (value < StartDate2)
                            {
                                // Before StartDate2, the end is pulled up to it, and
                                // DateTimeRangeStart2 is recomputed from the stored end.
                                SetProperty(ref _endDate2, StartDate2);

                                if (SelectableDayRangeMax2 < int.MaxValue) // SelectableDays에 대한 조정
                                {
                                    DateTimeRangeStart2 = _endDate2.AddDays(-SelectableDayRangeMax2);
                                }
                                else if (DayRangeMax < int.MaxValue) // MaximumDays에 대한 조정 보다 조회 가능 일수가 작을 경우 RangeStart를 조정
                                {
                                    DateTimeRangeStart2 = _endDate2.AddDays(-DayRangeMax);
                                }
                                else
                                {
                                    DateTimeRangeStart2 = DateTime.UnixEpoch;
                                }
                            }
                            else
                            {
                                SetProperty(ref _endDate2, value);
                            }
                        }
                    }
                }

                if (_endDate2 > DateTime.UnixEpoch)
                {
                    IsDirtyByEndDate2 = true;
                }
                else
                {
                    IsDirtyByEndDate2 = false;
                }
            }
        }

        public bool IsDirtyByEndDate2
        {
            get { return _isDirtyByEndDate2; }
            set { SetProperty(ref _isDirtyByEndDate2, value); }
        }

        /// <summary>
        /// Same rules as StartDate2 for the third range. The EndDate3 assignments go through that
        /// setter, which for this range keeps no range-start floor.
        /// </summary>
        public DateTime StartDate3
        {
            get { return _startDate3; }
            set
            {
                if (UseDate3 == false)
                {
                    SetProperty(ref _startDate3, default(DateTime));
                }
                else
                {
                    if (SelectableDayRangeMax3 == int.MaxValue)
                    {
                        if (value > EndDate3)
                        {
                            SetProperty(ref _startDate3, value);
                            // Same ordering rule as the second range: the end moves to the end of
                            // the new start's day, and the EndDate3 setter then re-validates it.
                            EndDate3 = value.EndOfDay();
                        }
                        else
                        {
                            SetProperty(ref _startDate3, value);
                        }
                    }
                    else
                    {
                        // Example: limit 7, EndDate3 on 20 March, new start 10 March gives
                        // span.Days 10, so EndDate3 is sent the EndOfDay of 17 March.
                        TimeSpan span = EndDate3 - value;

                        if (SelectableDayRangeMax3 < span.Days) // SelectableDays에 대한 조정
                        {
                            SetProperty(ref _startDate3, value);
                            EndDate3 = value.AddDays(SelectableDayRangeMax3).EndOfDay();
                        }
                        else
                        {
                            if (value > EndDate3)
                            {
                                SetProperty(ref _startDate3, value);
                                EndDate3 = value.EndOfDay();
                            }
                            else
                            {
                                SetProperty(ref _startDate3, value);
                            }
                        }
                    }
                }

                if (_startDate3 > DateTime.UnixEpoch)
                {
                    IsDirtyByStartDate3 = true;
                }
                else
                {
                    IsDirtyByStartDate3 = false;
                }
            }
        }

        public bool IsDirtyByStartDate3
        {
            get { return _isDirtyByStartDate3; }
            set { SetProperty(ref _isDirtyByStartDate3, value); }
        }

        /// <summary>
        /// Third range end. It clamps to StartDate3 and to SelectableDayRangeMax3 days after it
        /// like EndDate does, but updates no DateTimeRangeStart-style value. It applies the limit
        /// even when StartDate3 is at or before the epoch.
        /// </summary>
        public DateTime EndDate3
        {
            get { return _endDate3; }
            set
            {
                if (UseDate3 == false)
                {
                    SetProperty(ref _endDate3, default(DateTime));
                }
                else
                {
                    if (SelectableDayRangeMax3 == int.MaxValue)
                    {
                        if (value < StartDate3)
                        {
                            SetProperty(ref _endDate3, StartDate3);
                        }
                        else
                        {
                            SetProperty(ref _endDate3, value);
                        }
                    }
                    else
                    {
                        TimeSpan span = value - StartDate3;

                        if (SelectableDayRangeMax3 < span.Days) // SelectableDays에 대한 조정
                        {
                            // The clamped end keeps StartDate3's time of day; it is not moved to
                            // EndOfDay the way the value sent by the StartDate3 setter is.
                            SetProperty(ref _endDate3, StartDate3.AddDays(SelectableDayRangeMax3));
                        }
                        else
                        {
                            if (value < StartDate3)
                            {
                                SetProperty(ref _endDate3, StartDate3);
                            }
                            else
                            {
                                SetProperty(ref _endDate3, value);
                            }

                        }
                    }
                }

                if (_endDate3 > DateTime.UnixEpoch)
                {
                    IsDirtyByEndDate3 = true;
                }
                else
                {
                    IsDirtyByEndDate3 = false;
                }
            }
        }

        public bool IsDirtyByEndDate3
        {
            get { return _isDirtyByEndDate3; }
            set { SetProperty(ref _isDirtyByEndDate3, value); }
        }

        /// <summary>
        /// A start later than EndDateComparePeriod1 is replaced by that end, so the end must be
        /// assigned first, as ComparePeriodType does. The dirty flag is refreshed on every
        /// assignment, even when the value did not change.
        /// </summary>
        public DateTime StartDateComparePeriod1
        {
            get { return _startDateComparePeriod1; }
            set
            {
                if (value > EndDateComparePeriod1)
                {
                    SetProperty(ref _startDateComparePeriod1, EndDateComparePeriod1);
                }
                else
                {
                    SetProperty(ref _startDateComparePeriod1, value);
                }

                if (_startDateComparePeriod1 > DateTime.UnixEpoch)
                {
                    IsDirtyByStartDateComparePeriod1 = true;
                }
                else
                {
                    IsDirtyByStartDateComparePeriod1 = false;
                }
            }
        }

        public bool IsDirtyByStartDateComparePeriod1
        {
            get { return _isDirtyByStartDateComparePeriod1; }
            set { SetProperty(ref _isDirtyByStartDateComparePeriod1, value); }
        }

        /// <summary>
        /// The end is stored as given, with no check against the start. Its dirty flag is updated
        /// only when SetProperty reports a change, so assigning the same date again leaves the flag
        /// as it was.
        /// </summary>
        public DateTime EndDateComparePeriod1
        {
            get { return _endDateComparePeriod1; }
            set
            {
                if (SetProperty(ref _endDateComparePeriod1, value))
                {
                    if (_endDateComparePeriod1 > DateTime.UnixEpoch)
                    {
                        IsDirtyByEndDateComparePeriod1 = true;
                    }
                    else
                    {
                        IsDirtyByEndDateComparePeriod1 = false;
                    }
                }
            }
        }

        public bool IsDirtyByEndDateComparePeriod1
        {
            get { return _isDirtyByEndDateComparePeriod1; }
            set { SetProperty(ref _isDirtyByEndDateComparePeriod1, value); }
        }

        /// <summary>
        /// Same rules as StartDateComparePeriod1, for the second comparison period.
        /// </summary>
        public DateTime StartDateComparePeriod2
        {
            get { return _startDateComparePeriod2; }
            set
            {
                if (value > EndDateComparePeriod2)
                {
                    SetProperty(ref _startDateComparePeriod2, EndDateComparePeriod2);
                }
                else
                {
                    SetProperty(ref _startDateComparePeriod2, value);
                }

                if (_startDateComparePeriod2 > DateTime.UnixEpoch)
                {
                    IsDirtyByStartDateComparePeriod2 = true;
                }
                else
                {
                    IsDirtyByStartDateComparePeriod2 = false;
                }
            }
        }

        public bool IsDirtyByStartDateComparePeriod2
        {
            get { return _isDirtyByStartDateComparePeriod2; }
            set { SetProperty(ref _isDirtyByStartDateComparePeriod2, value); }
        }

        /// <summary>
        /// Same rules as EndDateComparePeriod1, for the second comparison period.
        /// </summary>
        public DateTime EndDateComparePeriod2
        {
            get { return _endDateComparePeriod2; }
            set
            {
                if (SetProperty(ref _endDateComparePeriod2, value))
                {
                    if (_endDateComparePeriod2 > DateTime.UnixEpoch)
                    {
                        IsDirtyByEndDateComparePeriod2 = true;
                    }
                    else
                    {
                        IsDirtyByEndDateComparePeriod2 = false;
                    }
                }
            }
        }

        public bool IsDirtyByEndDateComparePeriod2
        {
            get { return _isDirtyByEndDateComparePeriod2; }
            set { SetProperty(ref _isDirtyByEndDateComparePeriod2, value); }
        }

        /// <summary>
        /// Same rules as StartDateComparePeriod1, for the third comparison period.
        /// </summary>
        public DateTime StartDateComparePeriod3
        {
            get { return _startDateComparePeriod3; }
            set
            {
                if (value > EndDateComparePeriod3)
                {
                    SetProperty(ref _startDateComparePeriod3, EndDateComparePeriod3);
                }
                else
                {
                    SetProperty(ref _startDateComparePeriod3, value);
                }

                if (_startDateComparePeriod3 > DateTime.UnixEpoch)
                {
                    IsDirtyByStartDateComparePeriod3 = true;
                }
                else
                {
                    IsDirtyByStartDateComparePeriod3 = false;
                }
            }
        }

        public bool IsDirtyByStartDateComparePeriod3
        {
            get { return _isDirtyByStartDateComparePeriod3; }
            set { SetProperty(ref _isDirtyByStartDateComparePeriod3, value); }
        }

        /// <summary>
        /// Same rules as EndDateComparePeriod1, for the third comparison period.
        /// </summary>
        public DateTime EndDateComparePeriod3
        {
            get { return _endDateComparePeriod3; }
            set
            {
                if (SetProperty(ref _endDateComparePeriod3, value))
                {
                    if (_endDateComparePeriod3 > DateTime.UnixEpoch)
                    {
                        IsDirtyByEndDateComparePeriod3 = true;
                    }
                    else
                    {
                        IsDirtyByEndDateComparePeriod3 = false;
                    }
                }
            }
        }

        public bool IsDirtyByEndDateComparePeriod3
        {
            get { return _isDirtyByEndDateComparePeriod3; }
            set { SetProperty(ref _isDirtyByEndDateComparePeriod3, value); }
        }

        /// <summary>
        /// A new sequence sets StartYear to its first element and EndYear to its last, and the year
        /// setters then clamp each one. An empty sequence sends 0 to both, which is clamped like
        /// any other year. Assigning the same sequence object changes nothing because SetProperty
        /// reports no change.
        /// </summary>
        public IEnumerable<int> YearRange
        {
            get { return _yearRange; }
            set
            {
                if (SetProperty(ref _yearRange, value))
                {
                    StartYear = _yearRange.FirstOrDefault();
                    EndYear = _yearRange.LastOrDefault();
                }
            }
        }
        public IEnumerable<int> StartMonthRange
        {
            get { return _startMonthRange; }
            set
            {
                SetProperty(ref _startMonthRange, value);
            }
        }
        public IEnumerable<int> EndMonthRange
        {
            get { return _endMonthRange; }
            set
            {
                SetProperty(ref _endMonthRange, value);
            }
        }

        /// <summary>
        /// Recomputed on every read from StartDate's year and month, e.g. February 2024 gives 29
        /// and default(DateTime) gives 31 for January of year 1.
        /// </summary>
        public int DayRangeCount
        {
            get
            {
                _dayRangeCount = DateTime.DaysInMonth(StartDate.Year, StartDate.Month);
                return _dayRangeCount;
            }
        }

        /// <summary>
        /// Unlike DayRangeCount, this count and DayRangeCount3 follow the end date of their range,
        /// here EndDate2.
        /// </summary>
        public int DayRangeCount2
        {
            get
            {
                _dayRangeCount2 = DateTime.DaysInMonth(EndDate2.Year, EndDate2.Month);
                return _dayRangeCount2;
            }
        }

        public int DayRangeCount3
        {
            get
            {
                _dayRangeCount3 = DateTime.DaysInMonth(EndDate3.Year, EndDate3.Month);
                return _dayRangeCount3;
            }
        }


        /// <summary>
        /// Builds a fresh sequence from 1 to DayRangeCount on each read, e.g. 1 to 30 for a
        /// StartDate in April; the backing field is overwritten every time.
        /// </summary>
        public IEnumerable<int> DayRange
        {
            get
            {
                _dayRange = Enumerable.Range(1, DayRangeCount);
                return _dayRange;
            }
        }

        public IEnumerable<int> DayRange2
        {
            get
            {
                _dayRange2 = Enumerable.Range(1, DayRangeCount2);
                return _dayRange2;
            }
        }

        public IEnumerable<int> DayRange3
        {
            get
            {
                _dayRange3 = Enumerable.Range(1, DayRangeCount3);
                return _dayRange3;
            }
        }

        /// <summary>
        /// 시작 연도.
        /// </summary>
        public int StartYear
        {
            get { return _startYear; }
            // Clamps into YearRangeStart..YearRangeEnd, testing the lower bound first, so if the
            // start bound were above the end bound the start bound would win. StartDate is then
            // rebuilt at midnight with the same month and day in the new year, which drops its
            // time of day.
            set
            {
                if (value < YearRangeStart)
                {
                    SetProperty(ref _startYear, YearRangeStart);
                }
                else if (value > YearRangeEnd)
                {
                    SetProperty(ref _startYear, YearRangeEnd);
                }
                else
                {
                    SetProperty(ref _startYear, value);
                }

                // Every year, the current one included, offers all twelve start months; only the
                // end side is cut at the current month.
                StartMonthRange = Enumerable.Range(1, 12);
                // Keeps month and day of StartDate; a 29 February start moved to a non-leap year
                // becomes 28 February.
                StartDate = new DateTime(_startYear, StartDate.Month, Math.Min(StartDate.Day, DateTime.DaysInMonth(_startYear, StartDate.Month)));
            }
        }

        /// <summary>
        /// 종료 연도.
        /// </summary>
        public int EndYear
        {
            get { return _endYear; }
            // Clamped like StartYear. When the end year is the current year, EndMonthRange stops
            // at the current month and EndMonth is forced to it. EndMonth's setter already
            // rewrites EndDate, so the year rebuild below reads that updated month.
            set
            {
                if (value < YearRangeStart)
                {
                    SetProperty(ref _endYear, YearRangeStart);
                }
                else if (value > YearRangeEnd)
                {
                    SetProperty(ref _endYear, YearRangeEnd);
                }
                else
                {
                    SetProperty(ref _endYear, value);
                }

                var now = DateTime.Now;
                if (_endYear == now.Year)
                {
                    EndMonthRange = Enumerable.Range(1, now.Month);
                    EndMonth = now.Month; //230131 실시간만 값 갱신이 반영되지 않는 오류가 발생하여 작성함
                }
                else
                {
                    EndMonthRange = Enumerable.Range(1, 12);
                }

                // EndDate moves to the day that ToLastDayOfMonth returns for the first of its
                // month in the new year, then to EndOfDay, before EndDate's own clamps run.
                var lastDayOfEndDate = new DateTime(_endYear, EndDate.Month, 1).ToLastDayOfMonth();
                EndDate = new DateTime(_endYear, EndDate.Month, lastDayOfEndDate.Day).EndOfDay();
            }
        }

        /// <summary>
        /// 시작 월.
        /// </summary>
        public int StartMonth
        {
            get { return _startMonth; }
            // Clamps to 1..12. If StartDate's day does not exist in the new month, the day falls
            // back to 1 rather than to the month's last day, e.g. 31 January moved to month 4
            // becomes 1 April while 15 January becomes 15 April. The year comes from StartDate,
            // not StartYear, and the time of day is dropped.
            set
            {
                if (value <= 0)
                {
                    SetProperty(ref _startMonth, 1);
                }
                else
                {
                    if (value > 12)
                    {
                        SetProperty(ref _startMonth, 12);
                    }
                    else
                    {
                        SetProperty(ref _startMonth, value);
                    }
                }

                int startDate = StartDate.Day;
                var targetMonthDays = DateTime.DaysInMonth(StartDate.Year, _startMonth);
                if (targetMonthDays < StartDate.Day)
                {
                    startDate = 1;
                }
                StartDate = new DateTime(StartDate.Year, _startMonth, startDate);

                if (targetMonthDays < StartDate.Day)
                {
                    StartDay = startDate;
                }
            }
        }

        /// <summary>
        /// 종료 월.
        /// </summary>
        public int EndMonth
        {
            get { return _endMonth; }
            // Clamps to 1..12. When EndYear is the current year it also clamps to the current
            // month, checked before the 12 cap, e.g. with current month 5 a value of 9 or 13
            // becomes 5.
            set
            {
                if (value <= 0)
                {
                    SetProperty(ref _endMonth, 1);
                }
                else
                {
                    var now = DateTime.Now;
                    if (EndYear == now.Year && value > now.Month)
                    {
                        SetProperty(ref _endMonth, now.Month);
                    }
                    else if (value > 12)
                    {
                        SetProperty(ref _endMonth, 12);
                    }
                    else
                    {
                        SetProperty(ref _endMonth, value);
                    }
                }

                // The local named startDate holds the end's day. A day missing from the new month
                // resets to 1, and the rebuilt EndDate then goes through EndDate's own clamps
                // against StartDate.
                int startDate = EndDate.Day;
                var targetMonthDays = DateTime.DaysInMonth(EndDate.Year, _endMonth);
                if (targetMonthDays < EndDate.Day)
                {
                    startDate = 1;
                }
                EndDate = new DateTime(EndDate.Year, _endMonth, startDate).EndOfDay();

                if (targetMonthDays < EndDate.Day)
                {
                    EndDay = startDate;
                }
            }
        }

        public int StartDay
        {
            get { return _startDay; }
            // Clamps to 1..31, then to 1 if the day is past the end of StartDate's month, e.g. 31
            // in April becomes 1. StartDate is rebuilt at midnight in its current year and month.
            set
            {
                if (value < 1)
                {
                    SetProperty(ref _startDay, 1);
                }
                else if (value > 31)
                {
                    SetProperty(ref _startDay, 31);
                }
                else
                {
                    SetProperty(ref _startDay, value);
                }

                var targetMonthDays = DateTime.DaysInMonth(StartDate.Year, StartDate.Month);
                if (targetMonthDays < _startDay)
                {
                    _startDay = 1;
                }

                StartDate = new DateTime(StartDate.Year, StartDate.Month, _startDay);
            }
        }

        public int EndDay
        {
            get { return _endDay; }
            // Same day rules as StartDay, but the rebuilt EndDate is moved to EndOfDay before its
            // setter applies the range clamps.
            set
            {
                if (value < 1)
                {
                    SetProperty(ref _endDay, 1);
                }
                else if (value > 31)
                {
                    SetProperty(ref _endDay, 31);
                }
                else
                {
                    SetProperty(ref _endDay, value);
                }

                var targetMonthDays = DateTime.DaysInMonth(EndDate.Year, EndDate.Month);
                if (targetMonthDays < _endDay)
                {
                    _endDay = 1;
                }

                EndDate = new DateTime(EndDate.Year, EndDate.Month, _endDay).EndOfDay();
            }
        }

        public List<bool> RecentDaysList
        {
            get { return _recentDaysList; }
            set { SetProperty(ref _recentDaysList, value); }
        }

        /// <summary>
        /// On a change, RecentDaysList is rebuilt in place so its length equals the count, with
        /// only the first entry true, e.g. 3 gives true, false, false and 1 gives a single true.
        /// Zero or a negative count empties the list. The list's own setter is not called, so only
        /// its contents change.
        /// </summary>
        public int RecentDaysCount
        {
            get { return _recentDaysCount; }
            set
            {
                if (SetProperty(ref _recentDaysCount, value))
                {
                    if (_recentDaysCount <= 0)
                    {
                        RecentDaysList.Clear();
                    }
                    else
                    {
                        RecentDaysList.Clear();
                        RecentDaysList.Add(true);
                        RecentDaysList.AddRange(Enumerable.Range(1, (_recentDaysCount - 1)).Select(i => false));
                    }
                }
            }
        }

        /// <summary>
        /// Setting true moves StartDate to six days before EndDate, a seven-day span counting both
        /// ends, but never before DateTimeRangeStart, e.g. EndDate 31 January gives 25 January.
        /// Setting false leaves StartDate as it is, and the other recent-week flags are not cleared
        /// here.
        /// </summary>
        public bool IsRecentWeek1
        {
            get { return _isRecentWeek1; }
            set
            {
                SetProperty(ref _isRecentWeek1, value);

                if (_isRecentWeek1)
                {
                    var startDate = EndDate.AddDays(-6);
                    StartDate = startDate < DateTimeRangeStart ? DateTimeRangeStart : startDate;
                }
            }
        }

        /// <summary>
        /// Same as IsRecentWeek1 with a fourteen-day span: EndDate 31 January gives 18 January.
        /// </summary>
        public bool IsRecentWeek2
        {
            get { return _isRecentWeek2; }
            set
            {
                SetProperty(ref _isRecentWeek2, value);

                if (_isRecentWeek2)
                {
                    var startDate = EndDate.AddDays(-13);
                    StartDate = startDate < DateTimeRangeStart ? DateTimeRangeStart : startDate;
                }
            }
        }

        /// <summary>
        /// Same as IsRecentWeek1 with a twenty-one-day span: EndDate 31 January gives 11 January.
        /// </summary>
        public bool IsRecentWeek3
        {
            get { return _isRecentWeek3; }
            set
            {
                SetProperty(ref _isRecentWeek3, value);

                if (_isRecentWeek3)
                {
                    var startDate = EndDate.AddDays(-20);
                    StartDate = startDate < DateTimeRangeStart ? DateTimeRangeStart : startDate;
                }
            }
        }

        public IEnumerable<QueryFilterDateTimeWithPeriod> ComparePeriodTypeList
        {
            get { return _comparePeriodTypeList; }
            set
            {
                SetProperty(ref _comparePeriodTypeList, value);
            }
        }

        /// <summary>
        /// The value is a flag set. Each of 비교군1주기, 비교군2주기 and 비교군3주기 fills one comparison period
        /// with the primary range shifted back by 7, 14 or 21 days. Nothing happens unless
        /// SetProperty reports a change.
        /// </summary>
        public QueryFilterDateTimeWithPeriod ComparePeriodType
        {
            get { return _comparePeriodType; }
            set
            {
                if (SetProperty(ref _comparePeriodType, value))
                {
                    // All six dates are cleared first, so a period whose flag is absent ends up at
                    // default(DateTime).
                    StartDateComparePeriod1 = default;
                    EndDateComparePeriod1 = default;
                    StartDateComparePeriod2 = default;
                    EndDateComparePeriod2 = default;
                    StartDateComparePeriod3 = default;
                    EndDateComparePeriod3 = default;

                    if ((_comparePeriodType & QueryFilterDateTimeWithPeriod.비교군1주기) == QueryFilterDateTimeWithPeriod.비교군1주기)
                    {
                        // The end is set before the start because the start setter replaces a
                        // start later than the current end with that end. Example: a primary range
                        // of 25 to 31 January gives 18 to 24 January, each date floored at
                        // DateTimeRangeStart.
                        EndDateComparePeriod1 = EndDate.AddDays(-7) < DateTimeRangeStart ? DateTimeRangeStart : EndDate.AddDays(-7);
                        StartDateComparePeriod1 = StartDate.AddDays(-7) < DateTimeRangeStart ? DateTimeRangeStart : StartDate.AddDays(-7);
                    }

                    if ((_comparePeriodType & QueryFilterDateTimeWithPeriod.비교군2주기) == QueryFilterDateTimeWithPeriod.비교군2주기)
                    {
                        // Example: 25 to 31 January gives 11 to 17 January, with the same floor
                        // and the same end-first order.
                        EndDateComparePeriod2 = EndDate.AddDays(-14) < DateTimeRangeStart ? DateTimeRangeStart : EndDate.AddDays(-14);
                        StartDateComparePeriod2 = StartDate.AddDays(-14) < DateTimeRangeStart ? DateTimeRangeStart : StartDate.AddDays(-14);
                    }

                    if ((_comparePeriodType & QueryFilterDateTimeWithPeriod.비교군3주기) == QueryFilterDateTimeWithPeriod.비교군3주기)
                    {
                        // Example: 25 to 31 January gives 4 to 10 January, with the same floor and
                        // the same end-first order.
                        EndDateComparePeriod3 = EndDate.AddDays(-21) < DateTimeRangeStart ? DateTimeRangeStart : EndDate.AddDays(-21);
                        StartDateComparePeriod3 = StartDate.AddDays(-21) < DateTimeRangeStart ? DateTimeRangeStart : StartDate.AddDays(-21);
                    }
                }
            }
        }

        public bool IsDateQueryTypeByDayChecked
        {
            get { return _isDateQueryTypeByDayChecked; }
            set { SetProperty(ref _isDateQueryTypeByDayChecked, value); }
        }

        public bool IsDateQueryTypeByMonthChecked
        {
            get { return _isDateQueryTypeByMonthChecked; }
            set { SetProperty(ref _isDateQueryTypeByMonthChecked, value); }
        }

        public ProductCode ProductCode
        {
            get { return _productCode; }
            set { SetProperty(ref _productCode, value); }
        }
        #endregion
    }
}
