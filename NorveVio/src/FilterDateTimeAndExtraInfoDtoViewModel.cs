/*
 * Gathers the values of many different query filter view models into one object. That object
 * carries a date range, a second date range, separate year, month and day parts, a recent-week
 * count, three rate values, a division id, meter-man ids and three keyword strings. Each From
 * method takes one specific filter view model and copies, through the property setters, only the
 * subset of fields that filter offers. Nothing is reset between From calls, so any field a given
 * From method does not touch keeps whatever an earlier call or the constructor left in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 필터 공통클래스1
    /// WINFORM FilterDateAndInfoDto 파일 참조
    /// </summary>
    public class FilterDateTimeAndExtraInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Starts as the value set in the constructor; no From method changes it.
        /// </summary>
        private QueryFilterGroupType _queryFilterGroup;
        // 날짜
        private DateTime _startDate;
        /// <summary>
        /// EndDate pairs with StartDate; FromYear, FromYearMonth and FromDateTime set only
        /// StartDate, so EndDate can still hold an older value after them.
        /// </summary>
        private DateTime _endDate;
        /// <summary>
        /// StartDate2 and EndDate2 are not assigned by any From method here, so they stay at
        /// DateTime's default unless set through their properties.
        /// </summary>
        private DateTime _startDate2;
        private DateTime _endDate2;

        // 년(고정정보)
        private int _startYear;
        /// <summary>
        /// StartYear comes from FromYear, FromYearMonth and FromBeginEndYearMonth, and StartMonth
        /// from the last two; StartDay is not filled by any From method.
        /// </summary>
        private int _startMonth;
        private int _startDay;

        // 년(가변정보)
        private int _endYear;
        /// <summary>
        /// End parts are copied only by FromBeginEndYearMonth, and EndDay by none of the From
        /// methods.
        /// </summary>
        private int _endMonth;
        private int _endDay;

        // 주차정보
        private int _recentWeeks;
        /// <summary>
        /// No From method fills the abnormal-sign text or list.
        /// </summary>
        private string _abnormalSignContent; // 이상징후 리스트(KWH*)
        /// <summary>
        /// Starts as an empty sequence instead of null, so enumerating it before any assignment
        /// yields no items.
        /// </summary>
        private IEnumerable<string> _abnormalSignList = Enumerable.Empty<string>(); // 이상징후 리스트(KWH*)
        /// <summary>
        /// The three rate values are copied together by FromWithCommRate and are 0 until something
        /// assigns them.
        /// </summary>
        private double _receiveRate; // 검침진단 수신율
        private double _meterRate; // 검침진단 검침율
        private double _commRate; // 검침진단 통신율
        /// <summary>
        /// Not set by any From method; it is 0 until assigned through DivisionID.
        /// </summary>
        private int _divisionID; // 검침사업소

        /// <summary>
        /// Empty by default; no From method in this class assigns it.
        /// </summary>
        private IEnumerable<int> _meterManIdList = Enumerable.Empty<int>();

        /// <summary>
        /// False by default; no From method sets it.
        /// </summary>
        private bool _isOnGoingIssue;
        /// <summary>
        /// The three keyword strings are filled only by FromWithGumchim and are null before that.
        /// </summary>
        private string _deviceStatAlertKeyword;
        private string _abnormalUsageKeyword;
        private string _commStatKeyword;

        /// <summary>
        /// parentViewModel is passed straight to the base constructor and may be left null.
        /// </summary>
        public FilterDateTimeAndExtraInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "날짜 및 부가정보 공용 필터  DTO VM";
            QueryFilterGroup = QueryFilterGroupType.수용가 | QueryFilterGroupType.수용가 | QueryFilterGroupType.수용가 | QueryFilterGroupType.수용가;
        }
        //////////////////////////////////////////////////////////////////////
        // QueryFilterGroup
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set
            {
                SetProperty(ref _queryFilterGroup, value);
            }
        }
        public DateTime StartDate
        {

            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }
        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }
        public DateTime StartDate2
        {

            get => _startDate2;
            set => SetProperty(ref _startDate2, value);
        }
        public DateTime EndDate2
        {
            get => _endDate2;
            set => SetProperty(ref _endDate2, value);
        }
        public int StartYear
        {
            get => _startYear;
            set => SetProperty(ref _startYear, value);
        }
        public int StartMonth
        {
            get => _startMonth;
            set => SetProperty(ref _startMonth, value);
        }
        public int StartDay
        {
            get => _startDay;
            set => SetProperty(ref _startDay, value);
        }
        public int EndYear
        {
            get => _endYear;
            set => SetProperty(ref _endYear, value);
        }
        public int EndMonth
        {
            get => _endMonth;
            set => SetProperty(ref _endMonth, value);
        }
        public int EndDay
        {
            get => _endDay;
            set => SetProperty(ref _endDay, value);
        }
        /// <summary>
        /// 조회 일수 (1~3)
        /// </summary>
        public int RecentWeeks
        {
            // FromWithRecentWeeks stores 1, 2 or 3 here; the value is 0 until some assignment.
            get => _recentWeeks;
            set => SetProperty(ref _recentWeeks, value);
        }

        /// <summary>
        /// 이상징후 리스트(KWH*)
        /// </summary>
        public IEnumerable<string> AbnormalSignList
        {
            get => _abnormalSignList;
            set => SetProperty(ref _abnormalSignList, value);
        }

        /// <summary>
        /// 이상징후 리스트(KWH*)
        /// </summary>
        public string AbnormalSignContent
        {
            get => _abnormalSignContent;
            set => SetProperty(ref _abnormalSignContent, value);
        }

        // 수신율
        public double ReceiveRate
        {
            get => _receiveRate;
            set => SetProperty(ref _receiveRate, value);
        }

        /// <summary>
        /// 검침진단 검침율
        /// </summary>
        public double MeterRate
        {
            get => _meterRate;
            set => SetProperty(ref _meterRate, value);
        }

        /// <summary>
        /// 검침진단 통신율
        /// </summary>
        public double CommRate
        {
            get => _commRate;
            set => SetProperty(ref _commRate, value);
        }

        /// <summary>
        /// 검침진단 사업소
        /// </summary>
        public int DivisionID
        {
            get => _divisionID;
            set => SetProperty(ref _divisionID, value);
        }

        /// <summary>
        /// 검침자 선택
        /// </summary>
        public IEnumerable<int> MeterManIdList
        {
            get => _meterManIdList;
            set => SetProperty(ref _meterManIdList, value);
        }

        public bool IsOnGoingIssue
        {
            get => _isOnGoingIssue;
            set => SetProperty(ref _isOnGoingIssue, value);
        }


        // 계측기 상태 경보
        public string DeviceStatAlertKeyword
        {
            get => _deviceStatAlertKeyword;
            set => SetProperty(ref _deviceStatAlertKeyword, value);
        }

        // 사용량 이상
        public string AbnormalUsageKeyword
        {
            get => _abnormalUsageKeyword;
            set => SetProperty(ref _abnormalUsageKeyword, value);
        }

        // 통신 상태 경보
        public string CommStatKeyword
        {
            get => _commStatKeyword;
            set => SetProperty(ref _commStatKeyword, value);
        }
        /// <summary>
        /// Both lifecycle overrides only forward to the base implementation and pass along the
        /// caller name.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        ////////////////////////////////////////////////////////
        public void FromWithRecentWeeks(QueryFilterByDateTimeBeginEndWithRecentWeeksDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            // The week flags are tested in the order 1, 2, 3, so the lowest true flag wins: with
            // IsRecentWeek2 and IsRecentWeek3 both true, RecentWeeks becomes 2. If all three are
            // false, an Exception is thrown after StartDate and EndDate have already been
            // overwritten.
            EndDate = queryFilterByDateTimeAndExtraInfoDtoVM.EndDate;
            // 조회일수 치환
            if (queryFilterByDateTimeAndExtraInfoDtoVM.IsRecentWeek1)
                RecentWeeks = 1;

            else if (queryFilterByDateTimeAndExtraInfoDtoVM.IsRecentWeek2)
                RecentWeeks = 2;

            else if (queryFilterByDateTimeAndExtraInfoDtoVM.IsRecentWeek3)
                RecentWeeks = 3;
            else
                throw new Exception("IsRecentWeek1~3 all FALSE");
        }

        public void FromBeginEnd(QueryFilterByDateTimeBeginEndDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            // Copies only the begin and end dates.
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            EndDate = queryFilterByDateTimeAndExtraInfoDtoVM.EndDate;
        }

        public void FromYear(QueryFilterByYearDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            // Sets StartDate and StartYear only, so EndDate and the month and day parts keep their
            // earlier values.
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            StartYear = queryFilterByDateTimeAndExtraInfoDtoVM.StartYear;
        }

        public void FromYearMonth(QueryFilterByYearMonthDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            StartYear = queryFilterByDateTimeAndExtraInfoDtoVM.StartYear;
            StartMonth = queryFilterByDateTimeAndExtraInfoDtoVM.StartMonth;
        }

        public void FromBeginEndYearMonth(QueryFilterByYearMonthBeginEndDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            // Copies both dates plus the year and month of each end; the day parts are left as
            // they were.
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            EndDate = queryFilterByDateTimeAndExtraInfoDtoVM.EndDate;
            StartYear = queryFilterByDateTimeAndExtraInfoDtoVM.StartYear;
            StartMonth = queryFilterByDateTimeAndExtraInfoDtoVM.StartMonth;
            EndYear = queryFilterByDateTimeAndExtraInfoDtoVM.EndYear;
            EndMonth = queryFilterByDateTimeAndExtraInfoDtoVM.EndMonth;
        }
        public void FromDateTime(QueryFilterByDateTimeDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            // Only StartDate changes; EndDate may still hold a range from an earlier From call.
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
        }

        public void FromWithCommRate(QueryFilterByDateTimeBeginEndWithCommRateDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            // Copies the date range and the three rates one to one with no conversion, e.g. a
            // source ReceiveRate of 95.5 becomes ReceiveRate 95.5 here.
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            EndDate = queryFilterByDateTimeAndExtraInfoDtoVM.EndDate;
            ReceiveRate = queryFilterByDateTimeAndExtraInfoDtoVM.ReceiveRate;
            MeterRate = queryFilterByDateTimeAndExtraInfoDtoVM.MeterRate;
            CommRate = queryFilterByDateTimeAndExtraInfoDtoVM.CommRate;
        }

        public void FromWithGumchim(QueryFilterByDateTimeBeginEndWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel queryFilterByDateTimeAndExtraInfoDtoVM)
        {
            // Maps the source names onto this class's names: DeviceStatusAlarm goes to
            // DeviceStatAlertKeyword, AbnormalUsaged to AbnormalUsageKeyword and
            // CommunicationStatus to CommStatKeyword.
            StartDate = queryFilterByDateTimeAndExtraInfoDtoVM.StartDate;
            EndDate = queryFilterByDateTimeAndExtraInfoDtoVM.EndDate;
            DeviceStatAlertKeyword = queryFilterByDateTimeAndExtraInfoDtoVM.DeviceStatusAlarm;
            AbnormalUsageKeyword = queryFilterByDateTimeAndExtraInfoDtoVM.AbnormalUsaged;
            CommStatKeyword = queryFilterByDateTimeAndExtraInfoDtoVM.CommunicationStatus;
        }

    }
}
