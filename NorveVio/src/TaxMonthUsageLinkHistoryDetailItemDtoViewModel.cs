/*
 * Holds one detail row of monthly tax-usage link history as notifying properties: dates,
 * identifiers, metering values and send or abnormal states. No property derives its value from
 * another, so each one holds only what the code that fills the row assigns.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio;

public class TaxMonthUsageLinkHistoryDetailItemDtoViewModel : ServiceBaseViewModel
{
    public TaxMonthUsageLinkHistoryDetailItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "월과금 사용량 연계 이력 상세 데이터 항목 DTO VM";
    }

    /// <summary>
    /// DateTime properties here are non-nullable and read default(DateTime) until they are
    /// assigned.
    /// </summary>
    private System.DateTime _baseDay;
    public System.DateTime BaseDay
    {
        get => _baseDay;
        set => SetProperty(ref _baseDay, value);
    }

    /// <summary>
    /// The string properties have no initializer, so they are null until set.
    /// </summary>
    private string _suyPkMain;
    public string SuyPkMain
    {
        get => _suyPkMain;
        set => SetProperty(ref _suyPkMain, value);
    }

    private string _suyPkRm;
    public string SuyPkRm
    {
        get => _suyPkRm;
        set => SetProperty(ref _suyPkRm, value);
    }

    private System.DateTime _dueDate;
    public System.DateTime DueDate
    {
        get => _dueDate;
        set => SetProperty(ref _dueDate, value);
    }

    private string _sendWorkerName;
    public string SendWorkerName
    {
        get => _sendWorkerName;
        set => SetProperty(ref _sendWorkerName, value);
    }

    private string _meteringPeriod;
    public string MeteringPeriod
    {
        get => _meteringPeriod;
        set => SetProperty(ref _meteringPeriod, value);
    }

    /// <summary>
    /// MeteringPeriodDisplay is stored separately from MeteringPeriod, and nothing here derives one
    /// from the other.
    /// </summary>
    private string _meteringPeriodDisplay;
    public string MeteringPeriodDisplay
    {
        get => _meteringPeriodDisplay;
        set => SetProperty(ref _meteringPeriodDisplay, value);
    }

    /// <summary>
    /// ChargeBaseDay is an int and reads 0 until it is assigned.
    /// </summary>
    private int _chargeBaseDay;
    public int ChargeBaseDay
    {
        get => _chargeBaseDay;
        set => SetProperty(ref _chargeBaseDay, value);
    }

    /// <summary>
    /// AbnormalStatus is a string kept apart from the TaxMeteringAbnormalStatus enum below, and the
    /// two are not kept in sync.
    /// </summary>
    private string _abnormalStatus;
    public string AbnormalStatus
    {
        get => _abnormalStatus;
        set => SetProperty(ref _abnormalStatus, value);
    }

    private TaxGumChimSendType _taxMeteringSendType;
    public TaxGumChimSendType TaxMeteringSendType
    {
        get => _taxMeteringSendType;
        set => SetProperty(ref _taxMeteringSendType, value);
    }

    private System.DateTime _beforeMeteringDate;
    public System.DateTime BeforeMeteringDate
    {
        get => _beforeMeteringDate;
        set => SetProperty(ref _beforeMeteringDate, value);
    }

    private string _beforeMeteringCode;
    public string BeforeMeteringCode
    {
        get => _beforeMeteringCode;
        set => SetProperty(ref _beforeMeteringCode, value);
    }

    /// <summary>
    /// The metering values and usages are nullable, so null can mean no reading, which is different
    /// from a reading of 0.
    /// </summary>
    private System.Nullable<double> _beforeMeteringValue;
    public System.Nullable<double> BeforeMeteringValue
    {
        get => _beforeMeteringValue;
        set => SetProperty(ref _beforeMeteringValue, value);

    }

    private System.Nullable<double> _beforeUsage;
    public System.Nullable<double> BeforeUsage
    {
        get => _beforeUsage;
        set => SetProperty(ref _beforeUsage, value);
    }

    private System.DateTime _meteringDate;
    public System.DateTime MeteringDate
    {
        get => _meteringDate;
        set => SetProperty(ref _meteringDate, value);
    }

    private System.Nullable<double> _nowMeteringValue;
    public System.Nullable<double> NowMeteringValue
    {
        get => _nowMeteringValue;
        set => SetProperty(ref _nowMeteringValue, value);
    }

    private System.Nullable<double> _nowUsage;
    public System.Nullable<double> NowUsage
    {
        get => _nowUsage;
        set => SetProperty(ref _nowUsage, value);
    }

    /// <summary>
    /// The enum properties start at the enum value 0 until they are assigned.
    /// </summary>
    private TaxGumChimSendStatus _taxMeteringSendStatus;
    public TaxGumChimSendStatus TaxMeteringSendStatus
    {
        get => _taxMeteringSendStatus;
        set => SetProperty(ref _taxMeteringSendStatus, value);
    }

    private TaxGumChimAbnormalStatus _taxMeteringAbnormalStatus;
    public TaxGumChimAbnormalStatus TaxMeteringAbnormalStatus
    {
        get => _taxMeteringAbnormalStatus;
        set => SetProperty(ref _taxMeteringAbnormalStatus, value);
    }

    private System.DateTime _dataSaveDate;
    public System.DateTime DataSaveDate
    {
        get => _dataSaveDate;
        set => SetProperty(ref _dataSaveDate, value);
    }

    /// <summary>
    /// Passes the caller name through to the base, so the base sees the original calling member.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
