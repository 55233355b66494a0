/*
 * Holds one metering result row for a WPF list. DataType marks the row as daily or hourly, and a
 * daily row can carry its hourly rows in DataByHour. Most members are stored values set through
 * SetProperty. Several are computed on every read: the percent difference between usage and
 * pattern, the flags derived from it, the display strings of the alarm, abnormal-usage and
 * communication-status lists, and the cell background brush. MeteringValueDisplay is the only text
 * built when a value is set, so DataType and MeteringStatusByDay should be assigned before
 * MeteringValue. Dispose releases child rows, lists and the evidence photo, and the static
 * MakeDataItemDateTimeHeader turns a sequence of rows into a list of their metering times.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace NorveVio;

public partial class MeteringResultItemDtoViewModel : ServiceBaseViewModel
{
    #region static 변수
    // 비 기준시간 항목 BG 칼라
    static readonly SolidColorBrush TransparentBrush = new(Colors.Transparent);
    // 주말 BG 칼라
    static readonly SolidColorBrush SaturdayBrush = Application.Current.Resources["SaturdayForListNormalBackgroundBrush"] as SolidColorBrush;
    /// <summary>
    /// Every brush except TransparentBrush is looked up in Application.Current.Resources when the
    /// type is first used, so the application and its resources must exist by then. The `as` cast
    /// leaves a brush null if its key is missing or holds another type, and CellBackground would
    /// then return null for that case.
    /// </summary>
    static readonly SolidColorBrush SundayBrush = Application.Current.Resources["SundayForListNormalBackgroundBrush"] as SolidColorBrush;

    // 주간 검침 BG 칼라
    static readonly SolidColorBrush ValidBrush = Application.Current.Resources["MetringResultValidForListNormalBackgroundBrush"] as SolidColorBrush; // 정상검침
    static readonly SolidColorBrush AbnormalBrush = Application.Current.Resources["MetringResultAbnormalForListNormalBackgroundBrush"] as SolidColorBrush; // 이상검침
    static readonly SolidColorBrush ErrorBrush = Application.Current.Resources["MetringResultErrorForListNormalBackgroundBrush"] as SolidColorBrush; // 검침실패
    static readonly SolidColorBrush NonTargetBrush = Application.Current.Resources["MetringResultNonTargetForListNormalBackgroundBrush"] as SolidColorBrush; // 검침대상X

    // 시간 검침 BG 칼라
    static readonly SolidColorBrush MidnightBrush = Application.Current.Resources["MidnightForListNormalBackgroundBrush"] as SolidColorBrush;
    #endregion

    /// <summary>
    /// The parent view model is passed straight to the base constructor.
    /// </summary>
    public MeteringResultItemDtoViewModel(ViewModelBase parentViewModel = null) :
        base(parentViewModel)
    {
        WhoAmI = "검침결과 항목 정보  DTO VM";
    }

    #region 변수
    /// <summary>
    /// Defaults to DAY, so a row whose type is never set is treated as daily by MeteringValue and
    /// CellBackground.
    /// </summary>
    private MeteringResultDataType _dataType = MeteringResultDataType.DAY; // 타입

    private IEnumerable<MeteringResultItemDtoViewModel>? _dataByHour; // 타입이 Day인 경우, 하위 Hour 정보
    /// <summary>
    /// Kept in step with DataByHour only by that property's setter, so adding to or removing from
    /// the same collection in place does not update this count.
    /// </summary>
    private int _meteringResultCountByHour; // 하위 Hour 정보의 개수

    /// <summary>
    /// 검침상태 (D: 일검침)
    /// </summary>
    private DailyGumchimStatus _meteringStatusByDay;

    /// <summary>
    /// 검침상태 (H: 시간검침)
    /// </summary>
    private HourlyGumchimStatus _meteringStatusByHour;

    /// <summary>
    /// 검침월
    /// </summary>
    private DateTime _notificationMonth;

    /// <summary>
    /// 검침시간
    /// </summary>
    private DateTime? _meteringDateTime;

    /// <summary>
    /// 대체검침시간 (사용자입력)
    /// </summary>
    private DateTime? _altMeteringDateTime;

    /// <summary>
    /// 요일 (DayOfWeek Enumeration)
    /// </summary>
    private DayOfWeek _dayOfWeek;

    /// <summary>
    /// 검침요일
    /// </summary>
    private GumchimDayOfWeek _meteringDayOfWeek;

    /// <summary>
    /// 전날 자정 시작 시간
    /// </summary>
    private TimeOnly _midnightBaseTimeBegin;

    /// <summary>
    /// 전날 자정 끝 시간
    /// </summary>
    private TimeOnly _midnightBaseTimeEnd;

    /// <summary>
    /// 전날 자정 여부
    /// </summary>
    private bool _isMidnight;

    /// <summary>
    /// 전날 자정 README 문구용
    /// </summary>
    private DateTime _meterDateBaseBegin = DateTime.UnixEpoch;
    /// <summary>
    /// Both base dates start at DateTime.UnixEpoch rather than default(DateTime).
    /// </summary>
    private DateTime _meterDateBaseEnd = DateTime.UnixEpoch;

    /// <summary>
    /// Starts as the same five-dash placeholder that MeteringValue writes when it is set to null,
    /// so a row that never gets a value shows the placeholder.
    /// </summary>
    private string _meteringValueDisplay = "-----";

    /// <summary>
    /// 검침지침
    /// </summary>
    private double? _meteringValue;

    /// <summary>
    /// 사용량
    /// </summary>
    private double? _meteringUsage; // usage : 사용


    /// <summary>
    /// 전회 검침지침
    /// </summary>
    private double? _preMeteringValue; // pre : 이전

    /// <summary>
    /// 전회 사용량
    /// </summary>
    private double? _preMeteringUsage;


    /// <summary>
    /// 검침 패턴
    /// </summary>
    private double? _meteringPattern;

    /// <summary>
    /// Only a cache: the MeteringUsagePatternDiff getter overwrites it on every read, so any value
    /// stored here by other code does not last.
    /// </summary>
    private double? _meteringUsagePatternDiff; // pattern diff = 검침패턴의 차 /검침패턴 생성시 값 설정 (숨김)

    /// <summary>
    /// Likewise rewritten on each read of IsMeteringUsagePatternDiffValid.
    /// </summary>
    private bool _isMeteringUsagePatternDiffValid;
    /// <summary>
    /// 유효값 범위
    /// </summary>
    private double? _patternValidRange;

    /// <summary>
    /// 패턴차 증가여부
    /// </summary>
    private bool? _isIncreased;

    /// <summary>
    /// 유효범위 초과 여부
    /// </summary>
    private bool? _isValidExceed;

    /// <summary>
    /// LP사용량 유효범위 초과여부
    /// </summary>
    private bool? _isValidExceedMax;

    /// <summary>
    /// 계량기상태/경보정보
    /// </summary>
    private IEnumerable<DeviceAlarmStatus> _deviceAlarmList;
    /// <summary>
    /// Each ...ListString field holds the last text built by its getter and is not read anywhere
    /// else.
    /// </summary>
    private string _deviceAlarmListString;

    /// <summary>
    /// 이상사용패턴
    /// </summary>
    private IEnumerable<AbnormalUsedType> _abnormalUsageList;
    private string _abnormalUsageListString;

    /// <summary>
    /// 검침결과 이상유형
    /// </summary>
    private IEnumerable<CommStatusType> _commStatusList;
    private string _commStatusListString;

    /// <summary>
    /// 관리이력 유형
    /// </summary>
    private MngType? _managementHistoryType;

    /// <summary>
    /// 이상기호
    /// </summary>
    private IEnumerable<object> _abnormalSignList;

    /// <summary>
    /// 관리이력내용
    /// </summary>
    private string _note;

    /// <summary>
    /// 수용기호
    /// </summary>
    private string _suyPkMain;

    /// <summary>
    /// 관포기호
    /// </summary>
    private string _suyPkRm;


    /// <summary>
    /// 데이터수신상태
    /// </summary>
    private DataReceiveStatus _dataReceiveStatus;
    private DataReceiveStatusDetail _dataReceiveStatusDetail;

    /// <summary>
    /// 검침아이디 / 현검침 키 (E_GUMCHIM_01900.GUMCHIM_ID / E_GUMCHIM_01900.Key)
    /// </summary>
    private int _onsiteGumchimId;
    private string _onsiteGumchimKey;

    /// <summary>
    /// 검침코드 (E_CODEINFO_00200.CODE_ID / E_CODEINFO_00200.CODE_CD)
    /// </summary>
    private string _gumchimCd;

    private CommonCodeInfoDtoViewModel _gumchimCodeInfo;

    /// <summary>
    /// 검침월 (yyyyMM)
    /// </summary>
    private string _gumchimMonth;

    /// <summary>
    /// 등록일시 (검침등록일시  E_GUMCHIM_01900.REGISTDAY)
    /// </summary>
    private DateTime _registerDateTime;

    /// <summary>
    /// 등록자 (E_GUMCHIM_01900.REGISTERID)
    /// </summary>
    private UserItemInfo _register;

    /// <summary>
    /// 검침등록구분 (E_GUMCHIM_01900.REGIST_TYPE)
    /// </summary>
    private GumchimRegistType _registerType;

    private MeterManInfoDtoViewModel _meterManInfo;

    /// <summary>
    /// 검침원 (E_GUMCHIM_01900.METER_MAN)
    /// </summary>
    private int _metermanId;
    /// <summary>
    /// Starts as an empty string, unlike the other code and text fields, which start null.
    /// </summary>
    private string _metermanCode = "";

    /// <summary>
    /// 검침사유
    /// </summary>
    private string _reasonOfManualMetering;

    /// <summary>
    /// 요금고지여부
    /// </summary>
    private bool _isCharged;

    /// <summary>
    /// 삭제여부
    /// </summary>
    private bool _isDeleted;


    /// <summary>
    /// 증빙자료 등록일시
    /// </summary>
    private DateTime? _evidenceRegisterDateTime; // REG_DAY
    /// <summary>
    /// 증빙자료 사진 파일정보
    /// </summary>
    private FileInfoViewModel? _evidenceRegisterPhotoFileInfo; // REG_PIC

    /// <summary>
    /// 검침결과 대상 수용계약정보
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _targetSuyongga;
    #endregion

    #region 프로퍼티

    /// <summary>
    /// 타입
    /// </summary>
    public MeteringResultDataType DataType
    {
        get => _dataType;
        set => SetProperty(ref _dataType, value);
    }

    /// <summary>
    /// 하위 Hour 정보, 타입이 Day인 경우,
    /// </summary>
    public IEnumerable<MeteringResultItemDtoViewModel>? DataByHour
    {
        get => _dataByHour;
        set
        {
            // The count is refreshed only when SetProperty reports a change, so assigning the same
            // collection reference again does not recount it.
            if (SetProperty(ref _dataByHour, value))
            {
                // Count() enumerates the sequence, which also runs a lazy query once. Null gives 0
                // through default(int); for example, 24 hourly rows give 24.
                MeteringResultCountByHour = _dataByHour?.Count() ?? default;
            }
        }
    }


    /// <summary>
    /// 하위 Hour 정보의 개수
    /// </summary>
    public int MeteringResultCountByHour
    {
        get => _meteringResultCountByHour;
        set => SetProperty(ref _meteringResultCountByHour, value);
    }

    /// <summary>
    /// 검침상태 (D 일검침:Daily GumchimStatus)
    /// </summary>
    public DailyGumchimStatus MeteringStatusByDay
    {
        get => _meteringStatusByDay;
        set => SetProperty(ref _meteringStatusByDay, value);
    }

    /// <summary>
    /// 검침상태 (H 시간검침: Hourly GumchimStatus)
    /// </summary>
    public HourlyGumchimStatus MeteringStatusByHour
    {
        get => _meteringStatusByHour;
        set => SetProperty(ref _meteringStatusByHour, value);
    }

    /// <summary>
    /// 검침월
    /// </summary>
    public DateTime NotificationMonth
    {
        get => _notificationMonth;
        set => SetProperty(ref _notificationMonth, value);
    }

    /// <summary>
    /// 검침시간
    /// </summary>
    public DateTime? MeteringDateTime
    {
        get => _meteringDateTime;
        set => SetProperty(ref _meteringDateTime, value);
    }


    /// <summary>
    /// 대체검침시간 (사용자입력)
    /// </summary>
    public DateTime? AltMeteringDateTime
    {
        get => _altMeteringDateTime;
        set => SetProperty(ref _altMeteringDateTime, value);
    }

    /// <summary>
    /// 요일 (DayOfWeek Enumeration)
    /// </summary>
    public System.DayOfWeek DayOfWeek
    {
        get => _dayOfWeek;
        set => SetProperty(ref _dayOfWeek, value);
    }

    /// <summary>
    /// 검침요일
    /// </summary>
    public GumchimDayOfWeek MeteringDayOfWeek
    {
        get => _meteringDayOfWeek;
        set => SetProperty(ref _meteringDayOfWeek, value);
    }

    /// <summary>
    /// 전날 자정 시작 시간
    /// </summary>
    public TimeOnly MidnightBaseTimeBegin
    {
        get => _midnightBaseTimeBegin;
        set => SetProperty(ref _midnightBaseTimeBegin, value);
    }

    /// <summary>
    /// 전날 자정 끝 시간
    /// </summary>
    public TimeOnly MidnightBaseTimeEnd
    {
        get => _midnightBaseTimeEnd;
        set => SetProperty(ref _midnightBaseTimeEnd, value);
    }

    /// <summary>
    /// 전날 자정 여부
    /// </summary>
    public bool IsMidnight
    {
        get => _isMidnight;
        set => SetProperty(ref _isMidnight, value);
    }

    /// <summary>
    /// 검침지침 (화면표시용)
    /// </summary>
    public string MeteringValueDisplay
    {
        get => _meteringValueDisplay;
        set => SetProperty(ref _meteringValueDisplay, value);
    }

    /// <summary>
    /// 검침지침
    /// </summary>
    public double? MeteringValue
    {
        get => _meteringValue;
        set
        {
            // The display text is rebuilt only when the stored value changes. If DataType or
            // MeteringStatusByDay is changed afterwards, the text stays as it was, so set those
            // first.
            if (SetProperty(ref _meteringValue, value))
            {
                // Null shows the placeholder whatever the type or status is.
                if (!_meteringValue.HasValue)
                {
                    MeteringValueDisplay = "-----";
                }
                else if (DataType == MeteringResultDataType.DAY &&
                         MeteringStatusByDay == DailyGumchimStatus.이상_2)
                {
                    // A daily row in status 이상_2 shows this label instead of the number, while
                    // MeteringValue itself still keeps the number.
                    MeteringValueDisplay = "기준 시간 외";
                }
                else
                {
                    var val = _meteringValue.Value;

                    // N3 uses the current culture with group separators and exactly three
                    // decimals. For example, under an English or Korean culture 1234.5 becomes
                    // 1,234.500 and 0.1 becomes 0.100.
                    MeteringValueDisplay = $"{val:N3}";
                }
            }
        }
    }

    /// <summary>
    /// 사용량
    /// </summary>
    public double? MeteringUsage
    {
        get => _meteringUsage;
        set => SetProperty(ref _meteringUsage, value);
    }


    /// <summary>
    /// 전회 검침지침
    /// </summary>
    public double? PreMeteringValue
    {
        get => _preMeteringValue;
        set => SetProperty(ref _preMeteringValue, value);
    }

    /// <summary>
    /// 전회 사용량
    /// </summary>
    public double? PreMeteringUsage
    {
        get => _preMeteringUsage;
        set => SetProperty(ref _preMeteringUsage, value);
    }


    /// <summary>
    /// 검침 패턴
    /// </summary>
    public double? MeteringPattern { get => _meteringPattern; set => SetProperty(ref _meteringPattern, value); }


    /// <summary>
    /// 검침패턴의 차 (계산값)
    /// </summary>
    public double? MeteringUsagePatternDiff
    {
        get
        {
            // No percentage is produced when either value is missing, when usage is negative, or
            // when the pattern is zero or negative. Requiring a positive pattern also keeps the
            // division below from dividing by zero.
            if (MeteringUsage is null || MeteringPattern is null ||
                MeteringUsage < 0 || MeteringPattern <= 0)
            {
                _meteringUsagePatternDiff = default;
            }
            else
            {
                var diff = MeteringUsage - MeteringPattern;
                // Equal usage and pattern give null rather than 0, so a zero difference never
                // counts as a valid diff in the flags that read this property.
                if (diff == 0)
                {
                    _meteringUsagePatternDiff = default;
                }
                else
                {
                    // This is the percent change of usage relative to the pattern. Usage 120 with
                    // pattern 100 gives (120 - 100) / 100 * 100 = 20, and usage 75 with pattern
                    // 100 gives -25.
                    _meteringUsagePatternDiff = ((MeteringUsage - MeteringPattern) / MeteringPattern) * 100;
                }
            }

            return _meteringUsagePatternDiff;
        }
    }

    /// <summary>
    /// 검침패턴의 차 유효 여부 (계산값): true only when MeteringUsagePatternDiff has a value
    /// </summary>
    public bool IsMeteringUsagePatternDiffValid
    {
        get
        {
            // Recomputed on every read from MeteringUsagePatternDiff, so it is false whenever that
            // getter returns null, including when usage equals the pattern.
            _isMeteringUsagePatternDiffValid = MeteringUsagePatternDiff.HasValue;
            return _isMeteringUsagePatternDiffValid;
        }
    }

    /// <summary>
    /// 유효값 범위
    /// </summary>
    public double? PatternValidRange
    {
        get => _patternValidRange;
        set => SetProperty(ref _patternValidRange, value);
    }

    /// <summary>
    /// 패턴차 증가여부 (계산값)
    /// </summary>
    public bool? IsIncreased // 패턴차의 증감 여부 (true 증가, false 감소)
    {
        get
        {
            // When the diff is valid, its sign gives the direction: a diff of 20 yields true and
            // -25 yields false.
            if (IsMeteringUsagePatternDiffValid == true)
            {
                var Diff = MeteringUsagePatternDiff!.Value;
                if (Diff < 0)
                {
                    _isIncreased = false;
                }
                else if (Diff > 0)
                {
                    _isIncreased = true;
                }
                else
                {
                    _isIncreased = null;
                }
            }

            return _isIncreased;
        }
    }

    /// <summary>
    /// 유효범위 초과 여부 (계산값)
    /// </summary>
    public bool? IsValidExceed // 패턴차의 유효범위 초과 여부
    {
        get
        {
            if (IsMeteringUsagePatternDiffValid == true)
            {
                // The absolute percentage is compared, so direction does not matter and diffs of
                // -25 and 25 are treated alike.
                double diff = Math.Abs(MeteringUsagePatternDiff!.Value);

                if (diff < 0)
                {
                    _isValidExceed = false;
                }
                else
                {
                    // Without a configured range, no exceedance is reported.
                    if (PatternValidRange is not null)
                    {
                        // A diff inside the range, bounds included, gives null rather than false.
                        // With a range of 20, a diff of 20 gives null and a diff of -25 gives
                        // true.
                        if (diff >= 0 && diff <= PatternValidRange)
                        {
                            _isValidExceed = null;
                        }
                        else if (diff > PatternValidRange)
                        {
                            _isValidExceed = true;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException(nameof(IsValidExceed));
                        }
                    }
                    else
                    {
                        _isValidExceed = null;
                    }
                }
            }

            return _isValidExceed;
        }
    }


    /// <summary>
    /// LP사용량 유효범위 초과여부 (계산값)
    /// </summary>
    public bool? IsValidExceedMax // 패턴차의 LP사용량 유효범위(±99.9%) 초과 여부
    {
        get
        {
            if (IsMeteringUsagePatternDiffValid == true)
            {
                // Unlike IsValidExceed, this uses the signed diff against a fixed band of ±99.9,
                // so the sign decides between false and true.
                double diff = MeteringUsagePatternDiff!.Value;
                // Zero usage against a positive pattern gives exactly -100, which lands here as
                // false. Usage 250 against pattern 100 gives 150, which yields true below.
                if (diff < -99.9)
                {
                    _isValidExceedMax = false;
                }
                else if (diff > 99.9)
                {
                    _isValidExceedMax = true;
                }
                else
                {
                    // Any diff from -99.9 to 99.9 inclusive gives null.
                    _isValidExceedMax = null;
                }
            }
            else
            {
                // A missing diff resets the result to null on every read.
                _isValidExceedMax = null;
            }

            return _isValidExceedMax;
        }
    }

    /// <summary>
    /// 계량기상태/경보정보
    /// </summary>
    public IEnumerable<DeviceAlarmStatus> DeviceAlarmList
    {
        get => _deviceAlarmList;
        set => SetProperty(ref _deviceAlarmList, value);
    }

    /// <summary>
    /// 계량기상태/경보정보 (화면표시용)
    /// </summary>
    public string DeviceAlarmListString
    {
        // Rebuilt on each read: each alarm value is turned into its display name through
        // GetDisplayAttributeInfo, and the names go to AggregatedPrint with the same fixed
        // arguments used by the other two list strings. The list must not be null when this is
        // read, because Enumerable.Select throws ArgumentNullException on a null source, and
        // Dispose sets the list to null.
        get => _deviceAlarmListString = UtilExtensions.AggregatedPrint(
            DeviceAlarmList.Select(i => UtilExtensions.GetDisplayAttributeInfo(i, DisplayAttrType.NAME)),
            true, ",", 1, "항목");
    }

    /// <summary>
    /// 이상사용패턴
    /// </summary>
    public IEnumerable<AbnormalUsedType> AbnormalUsageList
    {
        get => _abnormalUsageList;
        set => SetProperty(ref _abnormalUsageList, value);
    }

    /// <summary>
    /// 이상사용패턴 (화면표시용)
    /// </summary>
    public string AbnormalUsageListString
    {
        // Built the same way as DeviceAlarmListString, but from AbnormalUsageList, and with the
        // same requirement that the list is not null.
        get => _abnormalUsageListString = UtilExtensions.AggregatedPrint(
            AbnormalUsageList.Select(i => UtilExtensions.GetDisplayAttributeInfo(i, DisplayAttrType.NAME)),
            true, ",", 1, "항목");
    }

    /// <summary>
    /// 검침결과 이상유형
    /// </summary>
    public IEnumerable<CommStatusType> CommStatusList
    {
        get => _commStatusList;
        set => SetProperty(ref _commStatusList, value);
    }

    /// <summary>
    /// 검침결과 이상유형 (화면표시용)
    /// </summary>
    public string CommStatusListString
    {
        // Built the same way as DeviceAlarmListString, but from CommStatusList, and with the same
        // requirement that the list is not null.
        get => _commStatusListString = UtilExtensions.AggregatedPrint(
            CommStatusList.Select(i => UtilExtensions.GetDisplayAttributeInfo(i, DisplayAttrType.NAME)),
            true, ",", 1, "항목");
    }

    /// <summary>
    /// 관리이력 유형
    /// </summary>
    public MngType? ManagementHistoryType
    {
        get => _managementHistoryType;
        set => SetProperty(ref _managementHistoryType, value);
    }

    /// <summary>
    /// 이상기호
    /// </summary>
    public IEnumerable<object> AbnormalSignList
    {
        get => _abnormalSignList;
        set => SetProperty(ref _abnormalSignList, value);
    }

    /// <summary>
    /// 관리이력내용
    /// </summary>
    public string Note
    {
        get => _note;
        set => SetProperty(ref _note, value);
    }

    /// <summary>
    /// 수용기호
    /// </summary>
    public string SuyPkMain
    {
        get => _suyPkMain;
        set => SetProperty(ref _suyPkMain, value);
    }

    /// <summary>
    /// 관포기호
    /// </summary>
    public string SuyPkRm
    {
        get => _suyPkRm;
        set => SetProperty(ref _suyPkRm, value);
    }



    /// <summary>
    /// 데이터수신상태
    /// </summary>
    public DataReceiveStatus DataReceiveStatus
    {
        get => _dataReceiveStatus;
        set => SetProperty(ref _dataReceiveStatus, value);
    }

    public DataReceiveStatusDetail DataReceiveStatusDetail
    {
        get => _dataReceiveStatusDetail;
        set => SetProperty(ref _dataReceiveStatusDetail, value);
    }

    /// <summary>
    /// Computed on every read from DataType, MeteringDayOfWeek, the day or hour status, and
    /// IsMidnight; no brush is cached.
    /// </summary>
    public SolidColorBrush CellBackground
    {
        get
        {
            // Transparent is the fallback for any type or status that has no mapping below.
            SolidColorBrush resultBrush = TransparentBrush;

            if (DataType == MeteringResultDataType.DAY)
            {
                // For daily rows the weekend colour takes priority over every status, so a
                // Saturday row with status 장애 still shows SaturdayBrush.
                if (MeteringDayOfWeek == GumchimDayOfWeek.Saturday)
                {
                    return SaturdayBrush;
                }
                else if (MeteringDayOfWeek == GumchimDayOfWeek.Sunday)
                {
                    return SundayBrush;
                }
                // Statuses with no case here fall through to the transparent fallback at the end.
                switch (MeteringStatusByDay)
                {
                    case DailyGumchimStatus.유효:
                        return ValidBrush;
                    case DailyGumchimStatus.이상:
                    // Both abnormal daily statuses share one brush.
                    case DailyGumchimStatus.이상_2:
                        return AbnormalBrush;

                    case DailyGumchimStatus.장애:
                        return ErrorBrush;

                    case DailyGumchimStatus.대상아님:
                        return NonTargetBrush;
                }
            }
            else if (DataType == MeteringResultDataType.HOUR)
            {
                // For hourly rows the midnight colour takes priority over the hourly status.
                if (IsMidnight == true)
                {
                    return MidnightBrush;
                }

                switch (MeteringStatusByHour)
                {
                    case HourlyGumchimStatus.장애:
                        return ErrorBrush;

                    case HourlyGumchimStatus.대상아님:
                        return NonTargetBrush;

                    // Any other hourly status gets no colour.
                    default:
                        return resultBrush;
                }
            }
            // Reached for a daily row whose status has no case, or for a DataType other than DAY
            // or HOUR.
            return resultBrush;
        }
    }

    /// <summary>
    /// 검침아이디
    /// </summary>
    public int OnsiteGumchimId
    {
        get => _onsiteGumchimId;
        set => SetProperty(ref _onsiteGumchimId, value);
    }


    /// <summary>
    /// 현검침 키
    /// </summary>
    public string? OnsiteGumchimKey
    {
        get => _onsiteGumchimKey;
        set => SetProperty(ref _onsiteGumchimKey, value);
    }




    /// <summary>
    /// 검침코드
    /// </summary>
    public string GumchimCd
    {
        get => _gumchimCd;
        set => SetProperty(ref _gumchimCd, value);
    }

    public CommonCodeInfoDtoViewModel? GumchimCodeInfo
    {
        get => _gumchimCodeInfo;
        set => SetProperty(ref _gumchimCodeInfo, value);
    }

    /// <summary>
    /// 검침월
    /// </summary>
    public string GumchimMonth
    {
        get => _gumchimMonth;
        set => SetProperty(ref _gumchimMonth, value);
    }

    /// <summary>
    /// 검침등록일시
    /// </summary>
    public DateTime RegisterDateTime
    {
        get => _registerDateTime;
        set => SetProperty(ref _registerDateTime, value);
    }

    /// <summary>
    /// 등록자
    /// </summary>
    public UserItemInfo Register
    {
        get => _register;
        set => SetProperty(ref _register, value);
    }

    /// <summary>
    /// 검침등록 구분
    /// </summary>
    public GumchimRegistType RegisterType
    {
        get => _registerType;
        set => SetProperty(ref _registerType, value);
    }


    public MeterManInfoDtoViewModel MeterManInfo
    {
        get => _meterManInfo;
        set => SetProperty(ref _meterManInfo, value);
    }

    /// <summary>
    /// 검침원
    /// </summary>
    public int MetermanId
    {
        get => _metermanId;
        set => SetProperty(ref _metermanId, value);
    }

    public string? MetermanCode
    {
        get => _metermanCode;
        set => SetProperty(ref _metermanCode, value);
    }


    /// <summary>
    /// 검침사유
    /// </summary>
    public string ReasonOfManualMetering
    {
        get => _reasonOfManualMetering;
        set => SetProperty(ref _reasonOfManualMetering, value);
    }

    /// <summary>
    /// 요금고지여부
    /// </summary>
    public bool IsCharged
    {
        get => _isCharged;
        set => SetProperty(ref _isCharged, value);
    }

    /// <summary>
    /// 삭제여부
    /// </summary>
    public bool IsDeleted
    {
        get => _isDeleted;
        set => SetProperty(ref _isDeleted, value);
    }

    /// <summary>
    /// 증빙자료 등록일시
    /// </summary>
    public DateTime? EvidenceRegisterDateTime
    {
        get => _evidenceRegisterDateTime;
        set => SetProperty(ref _evidenceRegisterDateTime, value);
    }
    /// <summary>
    /// 증빙자료 사진 파일정보
    /// </summary>
    public FileInfoViewModel? EvidenceRegisterPhotoFileInfo
    {
        get => _evidenceRegisterPhotoFileInfo;
        set => SetProperty(ref _evidenceRegisterPhotoFileInfo, value);
    }

    /// <summary>
    /// 검침결과 대상 수용계약정보
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel? TargetSuyongga
    {
        get => _targetSuyongga;
        set => SetProperty(ref _targetSuyongga, value);
    }

    /// <summary>
    /// 전날 자정 시작 시간
    /// </summary>
    public DateTime MeterDateBaseBegin
    {
        get => _meterDateBaseBegin;
        set => SetProperty(ref _meterDateBaseBegin, value);
    }

    /// <summary>
    /// 전날 자정 끝 시간
    /// </summary>
    public DateTime MeterDateBaseEnd
    {
        get => _meterDateBaseEnd;
        set => SetProperty(ref _meterDateBaseEnd, value);
    }

    private EditModeType _editMode;

    public EditModeType EditMode
    {
        get => _editMode;
        set => SetProperty(ref _editMode, value);
    }
    #endregion

    public override string ToString()
    {
        // Reading IsValidExceed here runs its getter, so the text reflects the current usage,
        // pattern and range.
        return $"DataType:{DataType} / MeteringDateTime:{MeteringDateTime} / DayOfWeek:{DayOfWeek} / IsMidnight:{IsMidnight} / MeteringValue:{MeteringValue} / MeteringUsage:{MeteringUsage} / MeteringPattern:{MeteringPattern} / IsValidExceed:{IsValidExceed} / Note:{Note}";
    }

    /// <summary>
    /// Adds nothing to the base initialisation and forwards the caller name unchanged.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);


    }

    /// <summary>
    /// Only forwards to the base load with the same parameter and caller name.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// Disposes this row before the base teardown runs, so child rows and list references are
    /// released first.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {

        // The disposedValue check keeps a second call from disposing child rows again, but
        // base.Dispose is still called either way.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Child hourly rows are disposed before the collection is cleared and dropped, so
                // each child releases its own lists and photo.
                if (!DataByHour.IsNullOrEmpty())
                {
                    foreach (MeteringResultItemDtoViewModel item in DataByHour)
                    {
                        // Null entries in the collection are skipped by the null-conditional call.
                        item?.Dispose();
                    }
                    // Only collections that implement the non-generic IList are cleared. Any other
                    // sequence, such as a LINQ query, is just released by setting the property to
                    // null.
                    if (DataByHour is IList list)
                    {
                        list.Clear();
                    }
                    // Setting through the property runs the DataByHour setter, which also resets
                    // MeteringResultCountByHour to 0.
                    DataByHour = null;
                }

                // As with DataByHour, a null or empty list is left as it is, and only a non-empty
                // one is cleared and set to null.
                if (!DeviceAlarmList.IsNullOrEmpty())
                {
                    if (DeviceAlarmList is IList list)
                    {
                        list.Clear();
                    }
                    DeviceAlarmList = null;
                }

                if (!AbnormalUsageList.IsNullOrEmpty())
                {
                    if (AbnormalUsageList is IList list)
                    {
                        list.Clear();
                    }
                    AbnormalUsageList = null;
                }

                if (!CommStatusList.IsNullOrEmpty())
                {
                    if (CommStatusList is IList list)
                    {
                        list.Clear();
                    }
                    CommStatusList = null;
                }

                // These references are dropped without being disposed.
                AbnormalSignList = null;

                Register = null;

                MeterManInfo = null;

                // Apart from the child rows, the evidence photo is the only member disposed here.
                EvidenceRegisterPhotoFileInfo?.Dispose();
                // Set to null after disposal so the property no longer points to a disposed
                // object.
                EvidenceRegisterPhotoFileInfo = null;

                TargetSuyongga = null;
            }
        }

        base.Dispose(disposing);
    }

    public static IEnumerable<object> MakeDataItemDateTimeHeader(IEnumerable<MeteringResultItemDtoViewModel> source)
    {
        // Both null and empty input are logged and then rejected with ArgumentNullException, so
        // callers must check for an empty sequence themselves.
        if (source.IsNullOrEmpty())
        {
            LogUtil.AddLog("source is NULL");
            throw new ArgumentNullException(nameof(source));
        }

        List<object> headers = [];

        // One entry per row, in source order, each being that row's MeteringDateTime. A row
        // without a time adds a null entry, so 24 rows always give 24 entries, each at the same
        // position as its row.
        var readingDateTimes = source.Select(i => i.MeteringDateTime);
        // Because source is known to be non-empty here, this projection is non-empty too, and the
        // check always passes.
        if (!readingDateTimes.IsNullOrEmpty())
        {
            foreach (DateTime? item in readingDateTimes)
            {
                headers.Add(item);
            }
        }

        // Returns a new list holding boxed DateTime values, or null for rows without a time.
        return headers;
    }
}
