/*
 * Holds a single SNS notification record for a metering value as a bindable view model. It covers
 * customer and consumer identity, send time, receiver number, MeterManInfo, metering time and
 * value, message text and send result. Every setter stores through SetProperty, and no member here
 * sets IsDirty. Two values are derived: SuyonggaNumberDisplay is built on read from SuyonggaInfo
 * and CityCodeInfo, and MessageBySendResultDisplay is rewritten whenever MessageBySendResult
 * changes. The history view model holds an instance of this type in its SnsNotiInfo property.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;
public class MeteringSnsNotificationInfoDtoViewModel : FensaTia.ServiceBaseViewModel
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

    private DateTime _sendDateTime;

    private string? _suyonggaNumberDisplay;

    private string? _suyonggaName;

    private string? _address;

    private string? _addressAlt;

    private string? _receiveTargetNumber;

    private MeterManInfoDtoViewModel? _meterManInfo;

    /// <summary>
    /// The send result starts as the enum value cast from -1 instead of the default zero, so a new
    /// instance does not carry whatever value zero names.
    /// </summary>
    private SnsSendResult _sendResult = (SnsSendResult)(-1);

    private string? _messageBySendResult;
    private string? _messageBySendResultDisplay;

    private DateTime _meteringDateTime;

    private String? _meteringDateTimeDisplayName;

    private Double? _meteringValue;

    private string? _message;
    #endregion

    public MeteringSnsNotificationInfoDtoViewModel(
        ViewModelBase? parentViewModel = null) : base(parentViewModel)

    {
        //모델 이름 설정            
        this.WhoAmI = "검침값  SNS 알림 정보  DTO VM";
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
            // CustomerSiteName is refreshed only on an actual change of site, using the enum's
            // display attribute text.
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
    /// 전송일시
    /// </summary>
    public DateTime SendDateTime
    {
        get => _sendDateTime;
        set => base.SetProperty(ref _sendDateTime, value);
    }

    public String? SuyonggaNumberDisplay
    {
        get
        {
            // This is recomputed on every read with no change notification from this class. It
            // shows "-----" without SuyonggaInfo, SuyonggaNumberTitle without CityCodeInfo, and
            // otherwise "cityName/SuyonggaNumber".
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
    /// 수신대상정보 <br/>
    ///<see cref="MessageInfo.PhoneNumbers"/> 의 값들중 유효한 번호 값. <br/>
    /// 
    /// <b>[예시 1]</b> <br/>
    /// ["01012345678", "01012345678"] -> "01012345678" <br/>
    /// 
    /// <b>[예시 2]</b> <br/>
    /// ["01012345678", "01012345679"] -> "01012345678, 01012345679"
    /// </summary>    
    public string? ReceiveTargetNumber
    {
        set => base.SetProperty(ref _receiveTargetNumber, value);

        get
        {
            return _receiveTargetNumber;
        }
    }

    /// <summary>
    /// 검침원 정보 <br/>
    /// gRPC 요청시 전송하지 않음.
    /// </summary>
    public MeterManInfoDtoViewModel? MeterManInfo
    {
        get
        {
            return _meterManInfo;
        }
        set
        {
            SetProperty(ref _meterManInfo, value);
        }
    }

    /// <summary>
    /// 메시지 전송 결과 값
    /// </summary>
    /// <remarks>
    /// * DB 설계에 따라 변경 가능함
    /// </remarks>
    public SnsSendResult SendResult
    {
        get => _sendResult;
        set => base.SetProperty(ref _sendResult, value);
    }

    /// <summary>
    /// 메시지 전송 결과 상세정보 <br/>
    /// </summary>
    public string? MessageBySendResult
    {
        get
        {
            return _messageBySendResult;
        }
        set
        {
            // The display text is rewritten only when SetProperty reports a change. Setting the
            // same message again leaves MessageBySendResultDisplay as it was.
            if (base.SetProperty(ref _messageBySendResult, value))
            {
                // A null or empty result clears the display text to null rather than to an empty
                // string.
                if (string.IsNullOrEmpty(_messageBySendResult))
                {
                    this.MessageBySendResultDisplay = null;
                }
                else if (_messageBySendResult.Contains("요청 성공"))
                {
                    //=> Ntics  :  BC0001
                    //=> Rainbow:  BC0000

                    this.MessageBySendResultDisplay = "전송 요청 후 \r\n결과 확인 안됨";
                }
                else
                {
                    // All other messages are shown exactly as received.
                    this.MessageBySendResultDisplay = _messageBySendResult;
                }
            }
        }
    }

    /// <summary>
    /// 결과 상세정보 Display 용
    /// </summary>
    public string? MessageBySendResultDisplay
    {
        // The MessageBySendResult setter normally writes this. A direct set is overwritten on the
        // next change of MessageBySendResult.
        set => base.SetProperty(ref _messageBySendResultDisplay, value);
        get
        {
            return _messageBySendResultDisplay;
        }
    }

    /// <summary>
    /// 검침일시 <br/>
    /// <c>SendEndDate</c> or <c>SendStartDate</c> 에서 type공백(0) 값을 받아서 정해진 분값에 채워진 시나리오에 대한 검침일시.
    /// </summary>
    public DateTime MeteringDateTime
    {
        get => _meteringDateTime;
        set => base.SetProperty(ref _meteringDateTime, value);
    }

    public String? MeteringDateTimeDisplayName
    {
        get => _meteringDateTimeDisplayName;
        // This is stored independently, and setting MeteringDateTime does not update it.
        set => base.SetProperty(ref _meteringDateTimeDisplayName, value);
    }

    public Double? MeteringValue
    {
        get => _meteringValue;
        set => base.SetProperty(ref _meteringValue, value);
    }

    public string? Message
    {
        get => _message;
        set => base.SetProperty(ref _message, value);
    }

    /// <summary>
    /// This adds no setup of its own. It passes the CallerMemberName-captured caller name through
    /// to the base, as LoadAsync below does for loading.
    /// </summary>
    public override void InitiaizeVM(
        [CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(
        object? loadParam = null,
        [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
