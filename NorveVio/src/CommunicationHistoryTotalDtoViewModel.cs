/*
 * Holds one row of communication history totals for receive, gumchim and communication, with
 * counts, success rates and period-over-period diffs, and derives alarm flags, drop alarms and
 * display labels from them. The constructor wires each instance to the ViewModelMain singleton and
 * takes its user info and sharp-decline settings. AlarmFilterSet and DropLabelInit copy the
 * current rates and diffs at call time, so call them after those values are set. IsDataNull, the
 * drop alarms and DisplayBaseDateTime are computed on every read, and DisplayBaseDateTime depends
 * on CompleteDateSet being called first.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio;

public class CommunicationHistoryTotalDtoViewModel : ServiceBaseViewModel
{
	private string? _companyName;
	private IspCommType _ispCommType;
	private TrendType _trendType;
	private DateTime _baseDateTime;
	private DayOfWeek _dayOfWeek;
	private int _totalCompleteCount;
	private int _totalOperatingCount;
	private int _receiveSuccessCount;
	private double _receiveSuccessRate;
	private double _receiveRateDiff;
	private bool _isReceiveFilter;
	private int _gumchimSuccessCount;
	private double _gumchimSuccessRate;
	private double _gumchimRateDiff;
	private bool _isGumchimFilter;
	private int _communicationSuccessCount;
	private double _communicationSuccessRate;
	private double _communicationRateDiff;
	private bool _isCommunicationFilter;
	private double _regAckRate;
	private double _regAckSuccessRate;
	private double _regAckFailRate;
	private OverUnderResult _receiveRateOverUnderResult;
	private OverUnderResult _gumchimRateOverUnderResult;
	private OverUnderResult _communicationRateOverUnderResult;
	private string? _deviceStatus;
	/// <summary>
	/// Each placeholder label starts with a zero value and no diff, so the view has something to
	/// show until DropLabelInit replaces it.
	/// </summary>
	private LabelValueRatioItemViewModel _commStatusByRcvLabel = new(Res.common_ReceiveRate, null, 0, null, null, "", "%", false, false, false, true);
	private LabelValueRatioItemViewModel _commStatusByGumchimLabel = new(Res.common_MeterRate, null, 0, null, null, "", "%", false, false, false, true);
	private LabelValueRatioItemViewModel _commStatusByCommLabel = new(Res.common_CommunicationRate, null, 0, null, null, "", "%", false, false, false, true);
	private string? _abnormalStatus;
	private string? _commStatusType;
	private MngType? _mngType;
	private DateTime _standardCompleteDateTime;
	private bool _isStandardCompleteDate;
	private IEnumerable<CommunicationHistoryTotalDtoViewModel>? _dataList;
	private CommunicationStatusSharpDeclineViewModel? _commStatusSharpDeclineVM;
	private string? _deviceAlarmListString;
	private IEnumerable<DeviceAlarmStatus> _deviceAlarmList = Enumerable.Empty<DeviceAlarmStatus>();
	private IEnumerable<AbnormalUsedType> _abnormalUsedList = Enumerable.Empty<AbnormalUsedType>();
	private IEnumerable<CommStatusType> _commStatusList = Enumerable.Empty<CommStatusType>();

    /// <summary>
    /// Passes no parent to the base and reads the singleton, so AppConfig and
    /// CommStatusSharpDeclineVM must be ready on ViewModelMain before any row is built.
    /// </summary>
    public CommunicationHistoryTotalDtoViewModel() : base(null)
    {
        WhoAmI = "통신관리 이력정보 통합 DTO VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
		CommStatusSharpDeclineVM = MainVM.CommStatusSharpDeclineVM;
    }

	public ViewModelMain MainVM { get; init; }

	public UserItemInfo UserInfo { get; set; }

	public string CompanyName { get => _companyName; set => SetProperty(ref _companyName, value); }

	public IspCommType IspCommType { get => _ispCommType; set => SetProperty(ref _ispCommType, value); }
	
	public TrendType TrendType { get => _trendType; set => SetProperty(ref _trendType, value); }

	public MeteringResultDataType DataType { get; set; }

	public DateTime BaseDateTime { get => _baseDateTime; set => SetProperty(ref _baseDateTime, value); }

	public DayOfWeek DayOfWeek { get => _dayOfWeek; set => SetProperty(ref _dayOfWeek, value); }

	/// <summary>
	/// Only hourly rows can count as dawn. This holds when the base hour falls in 0 to 5 inclusive.
	/// </summary>
	public bool IsDawn
	{
		get
		{
			if (DataType != MeteringResultDataType.HOUR) return false;

			return BaseDateTime.Hour >= 0 && BaseDateTime.Hour <= 5;
		}
	}

	public int TotalCompleteCount { get => _totalCompleteCount; set => SetProperty(ref _totalCompleteCount, value); }

	public int TotalOperatingCount { get => _totalOperatingCount; set => SetProperty(ref _totalOperatingCount, value); }

	public int ReceiveSuccessCount { get => _receiveSuccessCount; set => SetProperty(ref _receiveSuccessCount, value); }
	
	public double ReceiveSuccessRate { get => _receiveSuccessRate; set => SetProperty(ref _receiveSuccessRate, value); }

	public double ReceiveRateDiff { get => _receiveRateDiff; set => SetProperty(ref _receiveRateDiff, value); }

	public bool IsReceiveFilter { get => _isReceiveFilter;set => SetProperty(ref _isReceiveFilter, value); }

	public int GumchimSuccessCount { get => _gumchimSuccessCount; set => SetProperty(ref _gumchimSuccessCount, value); }
	
	public double GumchimSuccessRate { get => _gumchimSuccessRate; set => SetProperty(ref _gumchimSuccessRate, value); }

	public double GumchimRateDiff { get => _gumchimRateDiff; set => SetProperty(ref _gumchimRateDiff, value); }

	public bool IsGumchimFilter { get => _isGumchimFilter; set => SetProperty(ref _isGumchimFilter, value); }

	public int CommunicationSuccessCount { get => _communicationSuccessCount; set => SetProperty(ref _communicationSuccessCount, value); }
	
	public double CommunicationSuccessRate { get => _communicationSuccessRate; set => SetProperty(ref _communicationSuccessRate, value); }

	public double CommunicationRateDiff { get => _communicationRateDiff; set => SetProperty(ref _communicationRateDiff, value); }

	public bool IsCommunicationFilter { get => _isCommunicationFilter; set => SetProperty(ref _isCommunicationFilter, value); }

	public double RegAckRate { get => _regAckRate; set => SetProperty(ref _regAckRate, value); }

	public double RegAckSuccessRate { get => _regAckSuccessRate; set => SetProperty(ref _regAckSuccessRate, value); }

	public double RegAckFailRate { get => _regAckFailRate; set => SetProperty(ref _regAckFailRate, value); }

	public OverUnderResult ReceiveRateOverUnderResult { get => _receiveRateOverUnderResult; set => SetProperty(ref _receiveRateOverUnderResult, value); }

	public OverUnderResult GumchimRateOverUnderResult { get => _gumchimRateOverUnderResult; set => SetProperty(ref _gumchimRateOverUnderResult, value); }

	public OverUnderResult CommunicationRateOverUnderResult { get => _communicationRateOverUnderResult; set => SetProperty(ref _communicationRateOverUnderResult, value); }

	/// <summary> 상태상세: 정상, 교체</summary>
	public string? DeviceStatus { get => _deviceStatus; set => SetProperty(ref _deviceStatus, value); }

	/// <summary> 이상: 누출,역류</summary>
	public string? AbnormalStatus { get => _abnormalStatus; set => SetProperty(ref _abnormalStatus, value); }

	/// <summary> 사용상태: 운영/철거/분리/미설치,정지</summary>
	public string? CommStatusType { get => _commStatusType; set => SetProperty(ref _commStatusType, value); }

	public MngType? MngType { get => _mngType; set => SetProperty(ref _mngType, value); }

	/// <summary>
	/// A zero rate counts as missing data. DAY rows check all three rates, HOUR rows skip the
	/// communication rate, and any other DataType always reports false. For example, an HOUR row
	/// with receive 95, gumchim 0 and communication 0 gives true because of gumchim.
	/// </summary>
	public bool IsDataNull 
	{
		get
		{
			if (DataType == MeteringResultDataType.DAY)
			{
				if(ReceiveSuccessRate == 0 || GumchimSuccessRate == 0 || CommunicationSuccessRate == 0) return true;
				else return false;
			}
			if (DataType == MeteringResultDataType.HOUR)
			{
				if (ReceiveSuccessRate == 0 || GumchimSuccessRate == 0)	return true; //통신성공율은 월평균 의미없음
				else return false;
			}

			return false;
		} 
	}


	/// <summary>
	/// Each threshold is handled on its own. A null threshold clears its flag, and otherwise the
	/// flag is set only when the rate is strictly below the threshold, so 69.9 against 70 sets it
	/// and 70 against 70 clears it.
	/// </summary>
	public void AlarmFilterSet(double? rcvValue, double? gumchimValue, double? commValue)
	{

		if (rcvValue != null)
		{
			if (ReceiveSuccessRate < rcvValue)
			{ IsReceiveFilter = true; }
			else IsReceiveFilter = false;
		}
		else IsReceiveFilter = false;

		if (gumchimValue != null)
		{
			if (GumchimSuccessRate < gumchimValue)
			{ IsGumchimFilter = true; }
			else IsGumchimFilter = false;
		}
		else IsGumchimFilter = false;

		if (commValue != null)
		{
			if (CommunicationSuccessRate < commValue)
			{ IsCommunicationFilter = true; }
			else IsCommunicationFilter = false;
		}
		else IsCommunicationFilter = false;

	}

	/// <summary>
	/// Sets the completion date that DisplayBaseDateTime compares against, so call this before the
	/// text is read.
	/// </summary>
	public void CompleteDateSet(DateTime dt)
	{
		StandardCompleteDateTime = dt;
	}

	public DateTime StandardCompleteDateTime { get => _standardCompleteDateTime; set => SetProperty(ref _standardCompleteDateTime, value); }

	public bool IsStandardCompleteDate { get => _isStandardCompleteDate; set => SetProperty(ref _isStandardCompleteDate, value); }

	/// <summary>
	/// Reading this property has a side effect. It can set IsStandardCompleteDate to true, and it
	/// never resets that flag to false.
	/// </summary>
	public string DisplayBaseDateTime
	{
		get
		{
			// This is a full DateTime equality test, so a matching date with a different time of
			// day falls through to the month count.
			if(StandardCompleteDateTime == BaseDateTime)
			{
				IsStandardCompleteDate = true;

				return $"{BaseDateTime:yyyy-MM-dd} (준공일)";
			}

			// Counts whole months between the two dates and ignores days. If the completion month
			// is 1 and the base month is 7 in the same year, diff is 7 and diff2 is 6. A base
			// month 1 one year later gives diff2 = 12.
			int diff =((BaseDateTime.Year - StandardCompleteDateTime.Year) * 12) + BaseDateTime.Month;
			int diff2 = diff - StandardCompleteDateTime.Month;
			int remainder;
			Math.DivRem(diff2, 3, out remainder);

			// Adds the months-since-completion note only on multiples of three. With diff2 = 6 the
			// note is added, with 5 it is not, and with 0 (the same month on a different day) the
			// plain date is returned.
			if(remainder == 0 && diff2 !=0)
			return $"{BaseDateTime.ToString("yyyy-MM-dd")} (준공후 {diff2}개월)";

			return $"{BaseDateTime:yyyy-MM-dd}";
		}

	}


	public LabelValueRatioItemViewModel CommStatusByRcvLabel { get => _commStatusByRcvLabel; set => SetProperty(ref _commStatusByRcvLabel, value); }

	public LabelValueRatioItemViewModel CommStatusByGumchimLabel { get => _commStatusByGumchimLabel; set => SetProperty(ref _commStatusByGumchimLabel, value); }

	public LabelValueRatioItemViewModel CommStatusByCommLabel { get => _commStatusByCommLabel; set => SetProperty(ref _commStatusByCommLabel, value); }

	/// <summary>
	/// Rebuilds the labels from the current rates and diffs. The label text is the diff formatted
	/// to one decimal, and the ratio is the absolute diff. The direction flag is true for a rise
	/// and false for a fall, and both ratio and flag are null when the diff is zero. A diff of
	/// -2.35 gives ratio 2.35 and flag false.
	/// </summary>
	public void DropLabelInit(bool isLabelview = true, bool IsCommunicationUse = true)
	{
        CommStatusByRcvLabel = new LabelValueRatioItemViewModel(
			 Res.common_ReceiveRate,
		ReceiveRateDiff.ToString("n1")
		, ReceiveSuccessRate
		, ReceiveRateDiff != 0 ? ReceiveRateDiff < 0 ? ReceiveRateDiff * -1 : ReceiveRateDiff : null
		, ReceiveRateDiff != 0 ? ReceiveRateDiff < 0 ? false : true : null
		, "%", "%", false, false, false, true)
		{ IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true, IsLabelVisible = isLabelview };

        CommStatusByGumchimLabel = new LabelValueRatioItemViewModel(
		Res.common_MeterRate
		, GumchimRateDiff.ToString("n1")
		, GumchimSuccessRate
		, GumchimRateDiff != 0 ? GumchimRateDiff < 0 ? GumchimRateDiff * -1 : GumchimRateDiff : null
		, GumchimRateDiff != 0 ? GumchimRateDiff < 0 ? false : true : null
		, "%", "%", false, false, false, true)
		{ IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true, IsLabelVisible = isLabelview };

		// When communication is turned off, the existing communication label is left unchanged, so
		// it still holds the placeholder or an earlier value.
		if (IsCommunicationUse)
		{
			CommStatusByCommLabel = new LabelValueRatioItemViewModel(
			Res.common_CommunicationRate
			, CommunicationRateDiff.ToString("n1")
			, CommunicationSuccessRate
			, CommunicationRateDiff != 0 ? CommunicationRateDiff < 0 ? CommunicationRateDiff * -1 : CommunicationRateDiff : null
			, CommunicationRateDiff != 0 ? CommunicationRateDiff < 0 ? false : true : null
			, "%", "%", false, false, false, true)
			{ IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true, IsLabelVisible = isLabelview };
		}
	}

	/// <summary> 그리드 사용 데이터. 차트 연관성없음 </summary>
	public IEnumerable<CommunicationHistoryTotalDtoViewModel>? DataList { get => _dataList; set => SetProperty(ref _dataList, value); }

	public CommunicationStatusSharpDeclineViewModel? CommStatusSharpDeclineVM { get => _commStatusSharpDeclineVM; set => SetProperty(ref _commStatusSharpDeclineVM, value); }

	/// <summary> 수신률 급감알람 분기처리 </summary>
	public bool IsRcvDropAlarm
	{
		get
		{
			// Without sharp-decline settings, no drop alarm is raised.
			if (CommStatusSharpDeclineVM is null) return false;

			// The alarm fires only for a fall larger than DBValue. With DBValue 10, a diff of -12
			// fires, while -10 and +12 do not.
			if (CommStatusSharpDeclineVM.DBValue < Math.Abs(ReceiveRateDiff) && ReceiveRateDiff < 0)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Follows the same rule as IsRcvDropAlarm, applied to GumchimRateDiff.
	/// </summary>
	public bool IsGumchimDropAlarm
	{ 
		get 
		{
			if (CommStatusSharpDeclineVM is null) return false;

			if (CommStatusSharpDeclineVM.DBValue < Math.Abs(GumchimRateDiff) && GumchimRateDiff < 0)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Follows the same rule as IsRcvDropAlarm, applied to CommunicationRateDiff.
	/// </summary>
	public bool IsCommDropAlarm
	{
		get
		{
			if (CommStatusSharpDeclineVM is null) return false;

			if (CommStatusSharpDeclineVM.DBValue < Math.Abs(CommunicationRateDiff) && CommunicationRateDiff < 0)
			{
				return true;
			}
			return false;
		}
	}


	public IEnumerable<DeviceAlarmStatus> DeviceAlarmList { get => _deviceAlarmList; set => SetProperty(ref _deviceAlarmList, value); }

	/// <summary>
	/// Rebuilds the joined display text from DeviceAlarmList on every read and stores it in the
	/// backing field. An empty list is passed through to AggregatedPrint unchanged.
	/// </summary>
	public string? DeviceAlarmListString => _deviceAlarmListString = DeviceAlarmList.Select(i => i.GetDisplayAttributeInfo()).AggregatedPrint(true,",",1,"항목");
					
	public IEnumerable<AbnormalUsedType> AbnormalUsedList { get => _abnormalUsedList; set => SetProperty(ref _abnormalUsedList, value); }

	public IEnumerable<CommStatusType> CommStatusList { get => _commStatusList; set => SetProperty(ref _commStatusList, value); }


}
