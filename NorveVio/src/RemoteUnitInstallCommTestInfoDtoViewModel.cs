/*
 * Holds one remote unit's install communication test as bindable properties: its keys, the result
 * code, the metering, test and receive times, measured and manual readings, the meter serial, raw
 * received data, link and protocol types and an error message. Every setter goes through the
 * inherited SetProperty. It implements no ICloneable and has no copy methods, and its life-cycle
 * overrides only forward to the base with the caller name.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices; // [CallerMemberName]
using static LanvoRix.Util;
using ResultCode = LanvoRix.ResultCode; // the app-level result (EldaVio.ResultCode is the wire form)

namespace NorveVio;

/// <summary>
/// 원격단말기-설치-통신-테스트 정보 DTO ViewModel
/// </summary>
public class RemoteUnitInstallCommTestInfoDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// Both keys are set by field initializers, with one CreateUniqueKeyOnUUID call each, when the
    /// object is constructed.
    /// </summary>
    private string _maintenanceKey = CreateUniqueKeyOnUUID();
    public string MaintenanceKey { get => _maintenanceKey; set => SetProperty(ref _maintenanceKey, value); }

    private string _commKey = CreateUniqueKeyOnUUID();
    public string CommKey { get => _commKey; set => SetProperty(ref _commKey, value); }

    /// <summary>
    /// The field type resolves through the ResultCode alias even though the property shares its
    /// name; it starts at the enum's default value until assigned.
    /// </summary>
    private ResultCode _resultCode;
    public ResultCode ResultCode { get => _resultCode; set => SetProperty(ref _resultCode, value); }

    private DateTime? _meteringDateTime;
    public DateTime? MeteringDateTime { get => _meteringDateTime; set => SetProperty(ref _meteringDateTime, value); }

    private DateTime? _testDateTime;
    public DateTime? TestDateTime { get => _testDateTime; set => SetProperty(ref _testDateTime, value); }

    private DateTime? _receiveDateTime;
    public DateTime? ReceiveDateTime { get => _receiveDateTime; set => SetProperty(ref _receiveDateTime, value); }

    private double? _meteringValue;
    public double? MeteringValue { get => _meteringValue; set => SetProperty(ref _meteringValue, value); }

    /// <summary>
    /// Kept apart from MeteringValue; this class stores both alongside IsManualUse but leaves the
    /// choice between them to its users.
    /// </summary>
    private double? _meteringValueByManual;
    public double? MeteringValueByManual { get => _meteringValueByManual; set => SetProperty(ref _meteringValueByManual, value); }

    private bool _isManualUse;
    public bool IsManualUse { get => _isManualUse; set => SetProperty(ref _isManualUse, value); }

    private string _meterSerialNo;
    public string MeterSerialNo { get => _meterSerialNo; set => SetProperty(ref _meterSerialNo, value); }

    private string _rcvTotalData;
    public string RcvTotalData { get => _rcvTotalData; set => SetProperty(ref _rcvTotalData, value); }

    /// <summary>
    /// Both enum fields start at their default value until assigned.
    /// </summary>
    private CommType _commType;
    public CommType CommType { get => _commType; set => SetProperty(ref _commType, value); }

    private ProtocolType _protocolType;
    public ProtocolType ProtocolType { get => _protocolType; set => SetProperty(ref _protocolType, value); }

    private string _errMsg;
    public string ErrMsg { get => _errMsg; set => SetProperty(ref _errMsg, value); }


    // Life Cycle
    public RemoteUnitInstallCommTestInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // Set after base construction with parentViewModel, which defaults to null.
        WhoAmI = "원격단말기 설치 통신 테스트 정보 DTO VM";
    }
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
