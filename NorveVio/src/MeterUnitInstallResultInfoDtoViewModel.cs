/*
 * Holds one meter install result as bindable properties: identifying keys, work and skip flags,
 * test readings, original and last address data, old and new meter details, the verification
 * outcome and building info. Every setter goes through the inherited SetProperty, and the class
 * holds data without rules of its own. The key fields are filled by field initializers, which run
 * for each constructed instance but not for copies made by MemberwiseClone. Clone delegates to
 * DeepCopy, which copies all fields and then replaces the reference-typed members that need their
 * own instances.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic; // List<>
using System.Linq; // , ToList
using System.Runtime.CompilerServices; // [CallerMemberName]
using static LanvoRix.Util;

namespace NorveVio;

/// <summary>
/// 계량기-설치-결과 정보 DTO ViewModel
/// </summary>
public class MeterUnitInstallResultInfoDtoViewModel : ServiceBaseViewModel, ICloneable
{
    /// <summary>
    /// Filled by a field initializer at construction; DeepCopy and ShallowCopy keep the original's
    /// key because MemberwiseClone does not rerun initializers.
    /// </summary>
    private string _maintenanceKey = CreateUniqueKeyOnUUID();
    public string MaintenanceKey { get => _maintenanceKey; set => SetProperty(ref _maintenanceKey, value); }

    /// <summary>
    /// Starts as an empty string, unlike the other string fields here, which stay null until set.
    /// </summary>
    private string _suyPkMain = "";
    public string SuyPkMain { get => _suyPkMain; set => SetProperty(ref _suyPkMain, value); }

    private int _meterUnitInstallResultId;
    public int MeterUnitInstallResultId { get => _meterUnitInstallResultId; set => SetProperty(ref _meterUnitInstallResultId, value); }

    /// <summary>
    /// Each of the key fields below gets its own CreateUniqueKeyOnUUID call at construction instead
    /// of sharing one value with MaintenanceKey.
    /// </summary>
    private string _meterUnitInstallResultKey = CreateUniqueKeyOnUUID();
    public string MeterUnitInstallResultKey { get => _meterUnitInstallResultKey; set => SetProperty(ref _meterUnitInstallResultKey, value); }

    private string _meterUnitKey = CreateUniqueKeyOnUUID();
    public string MeterUnitKey { get => _meterUnitKey; set => SetProperty(ref _meterUnitKey, value); }

    private string _beforeMeterUnitKey = CreateUniqueKeyOnUUID();
    public string BeforeMeterUnitKey { get => _beforeMeterUnitKey; set => SetProperty(ref _beforeMeterUnitKey, value); }

    private string _workMeterType;
    public string WorkMeterType { get => _workMeterType; set => SetProperty(ref _workMeterType, value); }

    private string _workOrder;
    public string WorkOrder { get => _workOrder; set => SetProperty(ref _workOrder, value); }

    private bool _isEnvMeterTypeSkip;
    public bool IsEnvMeterTypeSkip { get => _isEnvMeterTypeSkip; set => SetProperty(ref _isEnvMeterTypeSkip, value); }

    private bool _isEnvCommTestSkip;
    public bool IsEnvCommTestSkip { get => _isEnvCommTestSkip; set => SetProperty(ref _isEnvCommTestSkip, value); }

    private bool _isEnvCommTestSnSkip;
    public bool IsEnvCommTestSnSkip { get => _isEnvCommTestSnSkip; set => SetProperty(ref _isEnvCommTestSnSkip, value); }

    private bool _isCommTest;
    public bool IsCommTest { get => _isCommTest; set => SetProperty(ref _isCommTest, value); }

    private string _rcvTotalData;
    public string RcvTotalData { get => _rcvTotalData; set => SetProperty(ref _rcvTotalData, value); }

    /// <summary>
    /// The three dates are nullable, so an unset date stays null instead of DateTime.MinValue.
    /// </summary>
    private DateTime? _meteringDate;
    public DateTime? MeteringDate { get => _meteringDate; set => SetProperty(ref _meteringDate, value); }

    private DateTime? _receiveDate;
    public DateTime? ReceiveDate { get => _receiveDate; set => SetProperty(ref _receiveDate, value); }

    private DateTime? _testDate;
    public DateTime? TestDate { get => _testDate; set => SetProperty(ref _testDate, value); }

    private double? _testResultMeterValue;
    public double? TestResultMeterValue { get => _testResultMeterValue; set => SetProperty(ref _testResultMeterValue, value); }

    private string _testMeterSerialNo;
    public string TestMeterSerialNo { get => _testMeterSerialNo; set => SetProperty(ref _testMeterSerialNo, value); }

    /// <summary>
    /// The Ori and Last groups each hold an address pair plus X/Y values; they are independent
    /// fields, and nothing in this class keeps them in step.
    /// </summary>
    private string _oriSuyAddr1;
    public string OriSuyAddr1 { get => _oriSuyAddr1; set => SetProperty(ref _oriSuyAddr1, value); }

    private string _oriSuyAddr2;
    public string OriSuyAddr2 { get => _oriSuyAddr2; set => SetProperty(ref _oriSuyAddr2, value); }

    private double? _oriGisX;
    public double? OriGisX { get => _oriGisX; set => SetProperty(ref _oriGisX, value); }

    private double? _oriGisY;
    public double? OriGisY { get => _oriGisY; set => SetProperty(ref _oriGisY, value); }

    private string _lastSuyAddr1;
    public string LastSuyAddr1 { get => _lastSuyAddr1; set => SetProperty(ref _lastSuyAddr1, value); }

    private string _lastSuyAddr2;
    public string LastSuyAddr2 { get => _lastSuyAddr2; set => SetProperty(ref _lastSuyAddr2, value); }

    private double? _lastGisX;
    public double? LastGisX { get => _lastGisX; set => SetProperty(ref _lastGisX, value); }

    private double? _lastGisY;
    public double? LastGisY { get => _lastGisY; set => SetProperty(ref _lastGisY, value); }

    /// <summary>
    /// Each MisMatchType field pairs with the Old/New values after it; this class stores the flag
    /// and both values but does not derive one from the others.
    /// </summary>
    private MisMatchType _meterTypeMismatch;
    public MisMatchType MeterTypeMismatch { get => _meterTypeMismatch; set => SetProperty(ref _meterTypeMismatch, value); }

    private string _oldMeterType;
    public string OldMeterType { get => _oldMeterType; set => SetProperty(ref _oldMeterType, value); }

    private string _newMeterType;
    public string NewMeterType { get => _newMeterType; set => SetProperty(ref _newMeterType, value); }

    private MisMatchType _meterSerialNoMismatch;
    public MisMatchType MeterSerialNoMismatch { get => _meterSerialNoMismatch; set => SetProperty(ref _meterSerialNoMismatch, value); }

    private string _oldMeterSn;
    public string OldMeterSn { get => _oldMeterSn; set => SetProperty(ref _oldMeterSn, value); }

    private string _newMeterSn;
    public string NewMeterSn { get => _newMeterSn; set => SetProperty(ref _newMeterSn, value); }

    private double? _oldMeterValue;
    public double? OldMeterValue { get => _oldMeterValue; set => SetProperty(ref _oldMeterValue, value); }

    private double? _newMeterValue;
    public double? NewMeterValue { get => _newMeterValue; set => SetProperty(ref _newMeterValue, value); }

    private bool _isImpossibleMeterValue;
    public bool IsImpossibleMeterValue { get => _isImpossibleMeterValue; set => SetProperty(ref _isImpossibleMeterValue, value); }

    private string _buildType;
    public string BuildType { get => _buildType; set => SetProperty(ref _buildType, value); }


    private bool _isFrozenBreak;
    public bool IsFrozenBreak { get => _isFrozenBreak; set => SetProperty(ref _isFrozenBreak, value); }

    private string _frozenReason;
    public string FrozenReason { get => _frozenReason; set => SetProperty(ref _frozenReason, value); }

    private string _laggingType;
    public string LaggingType { get => _laggingType; set => SetProperty(ref _laggingType, value); }

    private DateTime? _newMeterExpireDate;
    public DateTime? NewMeterExpireDate { get => _newMeterExpireDate; set => SetProperty(ref _newMeterExpireDate, value); }


    private int _newModelId;
    public int NewModelId { get => _newModelId; set => SetProperty(ref _newModelId, value); }

    private int _newMeterGuNo;
    public int NewMeterGuNo { get => _newMeterGuNo; set => SetProperty(ref _newMeterGuNo, value); }

    private string _newSealngSeCde;
    public string NewSealngSeCde { get => _newSealngSeCde; set => SetProperty(ref _newSealngSeCde, value); }

    private string _newModelName;
    public string NewModelName { get => _newModelName; set => SetProperty(ref _newModelName, value); }


    /// <summary>
    /// Set explicitly to VerificationResult.정상, so a new instance carries that outcome until a
    /// caller assigns another.
    /// </summary>
    private VerificationResult _verificationRst = VerificationResult.정상;
    public VerificationResult VerificationRst { get => _verificationRst; set => SetProperty(ref _verificationRst, value); }

    /// <summary>
    /// No initializer, so the list is null until assigned; DeepCopy gives the clone a new list only
    /// when this one has items.
    /// </summary>
    private List<AbnormalReason> _abnormalReasons;
    public List<AbnormalReason> AbnormalReasons { get => _abnormalReasons; set => SetProperty(ref _abnormalReasons, value); }

    private int _oldMeterGuNo;
    public int OldMeterGuNo { get => _oldMeterGuNo; set => SetProperty(ref _oldMeterGuNo, value); }

    private double? _beforeMeterValue;
    public double? BeforeMeterValue { get => _beforeMeterValue; set => SetProperty(ref _beforeMeterValue, value); }

    private string _beforeGumchimDt;
    public string BeforeGumchimDt { get => _beforeGumchimDt; set => SetProperty(ref _beforeGumchimDt, value); }

    private double? _beforeUsagedValue;
    public double? BeforeUsagedValue { get => _beforeUsagedValue; set => SetProperty(ref _beforeUsagedValue, value); }

    private double? _estimatedUsagedValue;
    public double? EstimatedUsagedValue { get => _estimatedUsagedValue; set => SetProperty(ref _estimatedUsagedValue, value); }


    private string _buildUse;
    public string BuildUse { get => _buildUse; set => SetProperty(ref _buildUse, value); }

    /// <summary>
    /// DeepCopy gives the clone its own copy of this view model and makes the clone its parent.
    /// </summary>
    private CommonCodeInfoDtoViewModel _buildUseCodeInfo;
    public CommonCodeInfoDtoViewModel BuildUseCodeInfo { get => _buildUseCodeInfo; set => SetProperty(ref _buildUseCodeInfo, value); }

    private string _productionCompany;
    public string ProductionCompany { get => _productionCompany; set => SetProperty(ref _productionCompany, value); }

    private string _consCompany;
    public string ConsCompany { get => _consCompany; set => SetProperty(ref _consCompany, value); }


    // Life Cycle
    public MeterUnitInstallResultInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // Set after the base constructor has received parentViewModel, which is null when none is
        // given.
        WhoAmI = "계량기 설치 결과 정보 DTO VM";
    }
    /// <summary>
    /// Adds nothing of its own; CallerMemberName fills caller with the calling member's name when
    /// it is omitted, and that name goes to the base unchanged.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    /// <summary>
    /// Returns the base task as is, passing loadParam and caller through.
    /// </summary>
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    // for ICloneable
    protected virtual MeterUnitInstallResultInfoDtoViewModel ShallowCopy()
    {
        // Copies every field as is, so reference members such as AbnormalReasons, BuildUseCodeInfo
        // and the user infos stay shared with the original, and ResetCloneState is not called.
        return (MeterUnitInstallResultInfoDtoViewModel)this.MemberwiseClone();
    }
    public virtual MeterUnitInstallResultInfoDtoViewModel DeepCopy()
    {
        // Starts from the same field-by-field copy as ShallowCopy; the steps below then replace
        // the shared references one at a time.
        MeterUnitInstallResultInfoDtoViewModel clone = (MeterUnitInstallResultInfoDtoViewModel)this.MemberwiseClone();

        // Runs on the clone before any of its properties are reassigned below.
        clone.ResetCloneState();

        // The null-conditional calls leave a null user info null on the clone instead of throwing.
        clone.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
        clone.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

        // The copied code info is then given the clone as its parent via ChangeParentViewModel;
        // when BuildUseCodeInfo is null, both lines do nothing.
        clone.BuildUseCodeInfo = this.BuildUseCodeInfo?.DeepCopy();
        clone.BuildUseCodeInfo?.ChangeParentViewModel(clone);

        // ToList makes a new list that holds the same elements; otherwise the clone keeps the
        // reference MemberwiseClone copied.
        if (!this.AbnormalReasons.IsNullOrEmpty())
        {
            clone.AbnormalReasons = this.AbnormalReasons.ToList();
        }

        return clone;
    }
    public object Clone()
    {
        // ICloneable.Clone returns the deep variant typed as object, so callers must cast back to
        // MeterUnitInstallResultInfoDtoViewModel.
        return DeepCopy();
    }
}
