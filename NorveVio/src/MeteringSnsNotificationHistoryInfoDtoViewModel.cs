/*
 * Holds one SNS notification history record for metering values as a bindable view model. It
 * covers customer and consumer identity, a send period, up to five receiver numbers, a 24-hour
 * send schedule, registration data and the last send result. Every setter stores through
 * SetProperty. Only the send dates, receiver list, schedule, holiday flag and register user also
 * set IsDirty, so edits to those can be detected. The start and end send dates keep the end from
 * falling before the start, and SendConfigTime is mirrored into the 24-slot
 * SendConfigTimeToggleList.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;
public class MeteringSnsNotificationHistoryInfoDtoViewModel : ServiceBaseViewModel
{
    #region Fields                

    /// <summary>
    /// 원본 수신대상
    /// </summary>
    private TargetInfo _originalTargetInfo = null!;
    /// <summary>
    /// 고객사
    /// </summary>
    private ServerCode _customerSite;
    /// <summary>
    /// 고객사명
    /// </summary>
    private string? _customerSiteName;

    private SuyonggaInfoDtoViewModel? _suyonggaInfo;

    private CommonCodeInfo? _cityCodeInfo;
    /// <summary>
    /// 수용가 고객번호 (수용가고객번호)
    /// </summary>
    private string? _suyonggaCustomerNumber;

    private string? _siGunGu;

    private string? _suyonggaManagementNumber;

    private DateTime _sendStartDate = DateTime.Today;

    private DateTime _sendStartDateTimeRangeStart = DateTime.Today;


    private DateTime _sendStartDateTimeRangeEnd;

    private DateTime _sendEndDate = DateTime.Today;

    private DateTime _sendEndDateTimeRangeStart = DateTime.Today;


    private DateTime _sendEndDateTimeRangeEnd;

    private string? _customerNumberDisplay;

    private string? _suyonggaNumberDisplay;

    private string? _suyonggaName;

    private string? _address;

    private string? _addressAlt;


    private string? _sender;


    private IEnumerable<string?>? _receiveTargetNumberList;

    private int _receiveTargetNumberListCount = 0;


    private string? _receiveTargetNumber;

    private string? _receiveTargetNumberUserInput;

    private ObservableCollection<bool> _sendConfigTimeToggleList;


    private IEnumerable<Int32>? _sendConfigTime;

    private Boolean _isHoliday;


    private DateTime _registerDateTime;

    private UserItemInfo? _registerUser;

    private MeteringSnsNotificationInfoDtoViewModel? _snsNotiInfo;

    private string? _sendResult;

    private string? _messageBySendResult;

    private Double? _meteringValue;

    private string? _message;
    #endregion

    public MeteringSnsNotificationHistoryInfoDtoViewModel(
         ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        //모델 이름 설정            
        this.WhoAmI = "검침값  SNS 알림 이력 정보  DTO VM";

        // The list always starts with exactly 24 slots, one per hour index 0–23. SendConfigTime
        // writes straight into these indices, so the list must keep this length.
        this.SendConfigTimeToggleList = new ObservableCollection<Boolean>();
        this.SendConfigTimeToggleList.AddRange(Enumerable.Repeat(false, 24));

        // The field already starts at today, so this assignment may not register as a change. The
        // end date is then set to the same calendar day three years later, which passes the
        // end-date check.
        this.SendStartDate = DateTime.Today;
        this.SendEndDate = this.SendStartDate.AddYears(3);

        // The setters above can set IsDirty, so it is cleared last to leave a freshly built
        // instance unmodified.
        this.IsDirty = false;

    }

    /// <summary>
    /// 원본 수신대상
    /// </summary>
    public TargetInfo OriginalTargetInfo
    {
        get => _originalTargetInfo;
        set => base.SetProperty(ref _originalTargetInfo, value);
    }
    public ServerCode CustomerSite
    {
        set
        {
            // CustomerSiteName is refreshed only when the site actually changes, using the enum
            // value's display attribute text.
            if (base.SetProperty(ref _customerSite, value))
            {
                this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo();
            }
        }

        get
        {
            return _customerSite;
        }
    }
    /// <summary>
    /// 고객사명
    /// </summary>
    public string? CustomerSiteName
    {
        get => _customerSiteName;
        set => base.SetProperty(ref _customerSiteName, value);
    }

    public SuyonggaInfoDtoViewModel? SuyonggaInfo
    {
        get => _suyonggaInfo;
        set => base.SetProperty(ref _suyonggaInfo, value);
    }

    public CommonCodeInfo? CityCodeInfo
    {
        get => _cityCodeInfo;
        set => base.SetProperty(ref _cityCodeInfo, value);
    }
    /// <summary>
    /// 수용가 고객번호 (수용가고객번호)
    /// </summary>
    public string? SuyonggaCustomerNumber
    {
        get
        {
            return _suyonggaCustomerNumber;
        }
        set => base.SetProperty(ref _suyonggaCustomerNumber, value);
    }
    public string? SiGunGu
    {
        get => _siGunGu;
        set => base.SetProperty(ref _siGunGu, value);
    }
    /// <summary>
    /// 수용가관리번호
    /// </summary>
    /// <remarks>'관리번호'를 저장할 (중복되지 않고) 적당한 텍스트가 없다면 <see cref="SuyonggaCustomerNumber"/>'수용가고객번호' 를 관리번호로 활용해도 무방함</remarks>
    public string? SuyonggaManagementNumber
    {
        get => _suyonggaManagementNumber;
        set => base.SetProperty(ref _suyonggaManagementNumber, value);
    }

    /// <summary>
    /// 전송 날짜 시작일
    /// </summary>
    public DateTime SendStartDate
    {
        set
        {
            // Both the end-date adjustment and IsDirty happen only when SetProperty reports a
            // change.
            if (base.SetProperty(ref _sendStartDate, value))
            {
                // .Days counts whole days of the end-minus-start span, truncated toward zero. For
                // example, moving the start to the 10th with the end on the 5th gives -5, so the
                // end becomes the 11th. A gap of less than one day gives 0 and leaves the end
                // untouched.
                var 일수차 = (SendEndDate - _sendStartDate).Days;
                if (일수차 < 0)
                {
                    SendEndDate = _sendStartDate.AddDays(1);
                }
                base.IsDirty = true;
            }
        }
        get
        {
            return _sendStartDate;
        }
    }

    /// <summary>
    /// 전송 날짜 시작일범위 시작
    /// </summary>
    public DateTime SendStartDateTimeRangeStart
    {
        set
        {
            // Unlike SendStartDate, this runs the check even when the value is unchanged, and it
            // never sets IsDirty.
            base.SetProperty(ref _sendStartDateTimeRangeStart, value);

            var 일수차 = (SendEndDateTimeRangeStart - _sendStartDateTimeRangeStart).Days;
            if (일수차 < 0)
            {
                // This pushes the paired end-range start one day past the new value, e.g. a start
                // of the 20th against an end of the 18th moves the end to the 21st.
                SendEndDateTimeRangeStart = _sendStartDateTimeRangeStart.AddDays(1);
            }
        }

        get
        {
            return _sendStartDateTimeRangeStart;
        }
    }

    /// <summary>
    /// 전송 날짜 시작일범위 끝
    /// </summary>
    public DateTime SendStartDateTimeRangeEnd
    {
        set => SetProperty(ref _sendStartDateTimeRangeEnd, value);

        get
        {
            return _sendStartDateTimeRangeEnd;
        }
    }

    /// <summary>
    /// 전송 날짜 종료일
    /// </summary>
    public DateTime SendEndDate
    {
        set
        {
            // A value before SendStartDate is replaced rather than rejected. For example, with the
            // start on the 10th, a requested end on the 1st is stored as the 11th. This path marks
            // the model dirty even if the stored end already held that day.
            if (value < SendStartDate)
            {
                // SendStartDate보다 과거 값 대치 방지

                this.SetProperty(ref _sendEndDate, SendStartDate.AddDays(1));
                base.IsDirty = true;

                return;
            }
            if (base.SetProperty(ref _sendEndDate, value))
            {
                base.IsDirty = true;
            }
        }
        get
        {
            return _sendEndDate;
        }
    }

    /// <summary>
    /// 전송 날짜 종료일범위 시작
    /// </summary>
    public DateTime SendEndDateTimeRangeStart
    {
        set => SetProperty(ref _sendEndDateTimeRangeStart, value);

        get
        {
            return _sendEndDateTimeRangeStart;
        }
    }

    /// <summary>
    /// 전송 날짜 종료일범위 끝
    /// </summary>
    public DateTime SendEndDateTimeRangeEnd
    {
        set => SetProperty(ref _sendEndDateTimeRangeEnd, value);

        get
        {
            return _sendEndDateTimeRangeEnd;
        }
    }

    public String? CustomerNumberDisplay
    {
        get
        {
            // This is recomputed on every read, and the field only holds the last result. Nothing
            // in this class raises a change notification for it, so bindings see a new value only
            // when they re-read. It shows "-----" without SuyonggaInfo, the bare customer number
            // without CityCodeInfo, and otherwise "cityName/customerNumber".
            if (this.SuyonggaInfo == null)
            {
                _customerNumberDisplay = "-----";
            }
            else if (this.CityCodeInfo == null)
            {
                _customerNumberDisplay = this.SuyonggaInfo.CustomerNumber ?? "-----";
            }
            else
            {
                _customerNumberDisplay = $"{this.CityCodeInfo.MstDisplayName}/{this.SuyonggaInfo.CustomerNumber}";
            }

            return _customerNumberDisplay;
        }
    }

    public String? SuyonggaNumberDisplay
    {
        get
        {
            // This follows the same fallback order as CustomerNumberDisplay. Without a city it
            // shows SuyonggaNumberTitle, while with a city it joins the city display name with
            // SuyonggaNumber, not the title.
            if (this.SuyonggaInfo == null)
            {
                _suyonggaNumberDisplay = "-----";
            }
            else if (this.CityCodeInfo == null)
            {
                //지역정보 불확실한 경우 수용가번호 사용
                _suyonggaNumberDisplay = this.SuyonggaInfo.SuyonggaNumberTitle ?? "-----";
            }
            else
            {
                // 항상 수용가고객번호 표시 -> 한줄에 표시
                _suyonggaNumberDisplay = $"{this.CityCodeInfo.MstDisplayName}/{this.SuyonggaInfo.SuyonggaNumber}";
            }

            return _suyonggaNumberDisplay;
        }
    }

    public String? SuyonggaName
    {
        get => _suyonggaName;
        set => base.SetProperty(ref _suyonggaName, value);
    }
    public String? Address
    {
        get => _address;
        set => base.SetProperty(ref _address, value);
    }
    public String? AddressAlt
    {
        get => _addressAlt;
        set => base.SetProperty(ref _addressAlt, value);
    }

    /// <summary>
    /// 송신자 명/직위/대표 (관리자2명까지 입력) <br/>
    /// ex) 송신자명 / 송신자 직위 / 송신자 대표 관리자1 | 송신자 대표 관리자2
    /// </summary>
    public string? Sender
    {
        get => _sender;
        set => base.SetProperty(ref _sender, value);
    }
    public IEnumerable<string?>? ReceiveTargetNumberList
    {
        set
        {
            // Every real change marks the model dirty and recomputes ReceiveTargetNumberListCount,
            // so the count tracks the list only when set through here.
            if (base.SetProperty(ref _receiveTargetNumberList, value))
            {
                base.IsDirty = true;

                if (_receiveTargetNumberList.IsNullOrEmpty() == false)
                {
                    int 원소개수 = _receiveTargetNumberList.Count();

                    // At most five receivers are kept. For example, seven numbers are logged with
                    // the count 7, cut to the first five in their given order, and the count
                    // becomes 5.
                    if (원소개수 > 5)
                    {
                        // 5 넘어선 원소 제거
                        LogUtil.AddLog($"ReceiveTargetNumberList Count is Exceed 5! -> Excess Items Removing..: {원소개수}", LogType.DEBUG);


                        // Take is a deferred LINQ query, so the stored value reads through to the
                        // sequence that was passed in. The trimmed sequence goes back through
                        // SetProperty as a second change.
                        var 수신자목록 = _receiveTargetNumberList.Take(5);

                        this.SetProperty(ref _receiveTargetNumberList, 수신자목록);

                        ReceiveTargetNumberListCount = 수신자목록.Count();
                    }
                    else
                    {
                        ReceiveTargetNumberListCount = 원소개수;
                    }

                }
                else
                {
                    // A null or empty list resets the count to zero.
                    ReceiveTargetNumberListCount = 0;
                }
            }
        }
        get
        {
            return _receiveTargetNumberList;
        }
    }

    /// <summary>
    /// The ReceiveTargetNumberList setter keeps this in step. Setting it directly leaves the list
    /// as it is.
    /// </summary>
    public int ReceiveTargetNumberListCount
    {
        set => SetProperty(ref _receiveTargetNumberListCount, value);

        get
        {
            return _receiveTargetNumberListCount;
        }


    }

    public string? ReceiveTargetNumber
    {
        set
        {
            SetProperty(ref _receiveTargetNumber, value);
        }
        get
        {
            return _receiveTargetNumber;
        }
    }

    public string? ReceiveTargetNumberUserInput
    {
        set
        {
            SetProperty(ref _receiveTargetNumberUserInput, value);
        }
        get
        {
            return _receiveTargetNumberUserInput;
        }
    }

    public ObservableCollection<Boolean> SendConfigTimeToggleList
    {
        set
        {
            // IsDirty is set only when SetProperty returns true for the new collection.
            bool 값같음 = base.SetProperty(ref _sendConfigTimeToggleList, value);
            if (값같음)
            {
                base.IsDirty = true;
            }
        }
        get
        {
            return _sendConfigTimeToggleList;
        }
    }

    public IEnumerable<Int32>? SendConfigTime
    {
        set
        {
            bool 값같음 = base.SetProperty(ref _sendConfigTime, value);
            if (값같음)
            {
                // 24시간 timetoggle 리스트에 반영

                if (_sendConfigTime.IsNullOrEmpty())
                {
                    //노출 값 없음 -> 24시간 모두 false로 
                    for (int i = 0; i < (this.SendConfigTimeToggleList?.Count ?? 0); i++)
                    {
                        // Clearing happens in place on the existing collection. It is not
                        // replaced, so neither its setter nor IsDirty is triggered. The ?.Count ??
                        // 0 bound skips the loop when the list is null.
                        this.SendConfigTimeToggleList![i] = false;
                    }
                }
                else
                {
                    // A fresh 24-slot list is built instead of editing the old one. For example,
                    // hours [9, 18] turn on only slots 9 and 18, and a repeated hour just sets the
                    // same slot again.
                    var bs = new ObservableCollection<bool>();
                    bs.AddRange(Enumerable.Repeat(false, 24));

                    foreach (var item in _sendConfigTime!)
                    {
                        // Each hour must lie in 0–23. Any other value throws
                        // ArgumentOutOfRangeException from the collection indexer after the new
                        // SendConfigTime has already been stored.
                        bs[item] = true;
                    }

                    // Assigning through the property raises its change notification and marks the
                    // model dirty when SetProperty reports a change.
                    this.SendConfigTimeToggleList = bs;
                }

            }
        }
        get
        {
            return _sendConfigTime;
        }
    }

    public String? SendConfigTimeAsString
    {
        get
        {
            // This is null when no schedule is set, and the text layout comes from
            // AggregatedPrint.
            return this.SendConfigTime?.AggregatedPrint();
        }
    }

    public Boolean IsSendConfigTimeNotSet
    {
        get
        {
            // This is derived on each read, and nothing in this class raises a change notification
            // for it when SendConfigTime changes.
            return this.SendConfigTime.IsNullOrEmpty();
        }
    }


    public Boolean IsHoliday
    {
        get => _isHoliday;
        set
        {
            // Unlike most plain pass-through properties here, a change to this flag marks the
            // model dirty.
            if (base.SetProperty(ref _isHoliday, value))
            {
                base.IsDirty = true;
            }
        }
    }


    public DateTime RegisterDateTime
    {
        get => _registerDateTime;
        set => base.SetProperty(ref _registerDateTime, value);
    }
    public UserItemInfo? RegisterUser
    {
        set
        {
            // IsDirty is set only when SetProperty returns true for the new user.
            bool 값같음 = base.SetProperty(ref _registerUser, value);
            if (값같음)
            {
                base.IsDirty = true;
            }
        }
        get
        {
            return _registerUser;
        }
    }

    public MeteringSnsNotificationInfoDtoViewModel? SnsNotiInfo
    {
        get => _snsNotiInfo;
        set => base.SetProperty(ref _snsNotiInfo, value);
    }

    public String? SendResult
    {
        get => _sendResult;
        set => base.SetProperty(ref _sendResult, value);
    }

    public String? MessageBySendResult
    {
        get => _messageBySendResult;
        set => base.SetProperty(ref _messageBySendResult, value);
    }

    public Double? MeteringValue
    {
        get => _meteringValue;
        set => base.SetProperty(ref _meteringValue, value);
    }

    public String? Message
    {
        get => _message;
        set => base.SetProperty(ref _message, value);
    }


    /// <summary>
    /// This adds no setup of its own. It passes the CallerMemberName-captured caller name through
    /// to the base.
    /// </summary>
    public override void InitiaizeVM(
        [CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }


    /// <summary>
    /// Loading is fully delegated to the base with the same parameter and caller name.
    /// </summary>
    public override Task LoadAsync(
        object? loadParam = null,
        [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    public override void Destroyed()
    {
        // The instance is disposed before the base teardown runs. Dispose(bool) below adds nothing
        // beyond the base implementation.
        this.Dispose();

        base.Destroyed();
    }

    #region IDisposable

    // 리소스 해제가 필요한 경우 이 구현(implementation)을 참조한다.

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    #endregion
}
