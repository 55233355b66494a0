/*
 * Holds the bindable state for the result of a batch upload of meter replacement rows: an upload
 * key, the per-row results, two sets of verification counts, and a history list. Each property
 * stores into a private field through SetProperty, so bound views see each new value as it is
 * assigned. None of these types computes, loads or validates anything itself; every value arrives
 * from outside through the setters. MeterUnitChangeUploadRowResultDtoViewModel carries one row's
 * keys, upload step, row number and a separate validation status and memo for the old and new
 * sides. MeterUnitChangeUploadVerificationResultDtoViewModel keeps one counter per outcome for one
 * side. The InitiaizeVM and LoadAsync overrides only pass through to the base class.
 */
using LanvoRix;
using FensaTia;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;


namespace NorveVio;

/// <summary>
/// Top-level result object. ChangeUploadKey identifies the upload, and the row list, the two
/// verification summaries and the history list are filled by whoever builds it; nothing in this
/// class loads them.
/// </summary>
public class MeterInstallChangeManagementByBatchUploadResultDtoViewModel : ServiceBaseViewModel
{
    //========================================    
    #region [ Fields... ]

    private string _changeUploadKey;

    /// <summary>
    /// Starts null, unlike the empty-sequence list fields in the asset view models, so code that
    /// enumerates it must handle null until a list is assigned.
    /// </summary>
    private IEnumerable<MeterUnitChangeUploadRowResultDtoViewModel> _meterUnitChangeUploadRowResultList;

    /// <summary>
    /// Counters for the old side of the upload. The new side uses the same type in
    /// _newVerificationResult, so the two summaries can be compared field by field.
    /// </summary>
    private MeterUnitChangeUploadVerificationResultDtoViewModel _oldVerificationResult;

    private MeterUnitChangeUploadVerificationResultDtoViewModel _newVerificationResult;

    /// <summary>
    /// History entries for the meters involved. It is null until assigned, and nothing here links
    /// it to the row list.
    /// </summary>
    private IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> _meterUnitChangeHistoryList;

    #endregion _Fields

    //========================================

    //========================================    
    #region [ Properties... ]

    // Ctor...
    public MeterInstallChangeManagementByBatchUploadResultDtoViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        // Each class in this file sets its own WhoAmI label in its constructor; the label is plain
        // text and has no effect on the data.
        this.WhoAmI = "계량기 설치변경요청관리 - 교체목록 일괄등록 업로드 결과 정보 DTO VM";
    }
    public string ChangeUploadKey
    {
        get => _changeUploadKey;
        // The result of SetProperty is ignored, so the setter behaves the same whether or not the
        // value actually changed.
        set => SetProperty(ref _changeUploadKey, value);
    }

    public IEnumerable<MeterUnitChangeUploadRowResultDtoViewModel> MeterUnitChangeUploadRowResultList
    {
        get => _meterUnitChangeUploadRowResultList;
        // Only replacing the whole sequence goes through this setter. Adding to or changing items
        // inside an already assigned collection raises nothing here.
        set => SetProperty(ref _meterUnitChangeUploadRowResultList, value);
    }

    public MeterUnitChangeUploadVerificationResultDtoViewModel OldVerificationResult
    {
        get => _oldVerificationResult;
        set => SetProperty(ref _oldVerificationResult, value);
    }

    public MeterUnitChangeUploadVerificationResultDtoViewModel NewVerificationResult
    {
        get => _newVerificationResult;
        set => SetProperty(ref _newVerificationResult, value);
    }

    public IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> MeterUnitChangeHistoryList
    {
        get => _meterUnitChangeHistoryList;
        set => SetProperty(ref _meterUnitChangeHistoryList, value);
    }

    #endregion _Properties
    //========================================

    //========================================
    #region [ Methods... ]

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Adds nothing to the base load: loadParam and the caller name are passed through unchanged.
    /// </summary>
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    #endregion _Methods
    //========================================

}

/// <summary>
/// One uploaded replacement row as read from the batch. It has four identifying strings for the
/// meter being replaced (the Old… fields) and the same four for its replacement (the New… fields).
/// The values are plain strings, and nothing here checks their format or content.
/// </summary>
public class MeterUnitChangeUploadRowDtoViewModel : ServiceBaseViewModel
{
    //========================================    
    #region [ Fields... ]

    private string _oldSiGunGuCode;

    private string _oldSuyMngNo;

    private string _oldThingNo;

    private string _oldSuJungNo;

    /// <summary>
    /// The new-side fields mirror the old-side four one for one. This class does not require either
    /// group to be filled.
    /// </summary>
    private string _newSiGunGuCode;

    private string _newSuyMngNo;

    private string _newThingNo;

    private string _newSuJungNo;

    #endregion _Fields

    //========================================

    //========================================    
    #region [ Properties... ]

    // Ctor...
    public MeterUnitChangeUploadRowDtoViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "계량기 설치변경요청관리 - 교체목록 일괄등록 업로드 정보 DTO VM";
    }

    public string OldSiGunGuCode
    {
        get => _oldSiGunGuCode;
        set => SetProperty(ref _oldSiGunGuCode, value);
    }

    public string OldSuyMngNo
    {
        get => _oldSuyMngNo;
        set => SetProperty(ref _oldSuyMngNo, value);
    }

    public string OldThingNo
    {
        get => _oldThingNo;
        set => SetProperty(ref _oldThingNo, value);
    }

    public string OldSuJungNo
    {
        get => _oldSuJungNo;
        set => SetProperty(ref _oldSuJungNo, value);
    }

    public string NewSiGunGuCode
    {
        get => _newSiGunGuCode;
        set => SetProperty(ref _newSiGunGuCode, value);
    }

    public string NewSuyMngNo
    {
        get => _newSuyMngNo;
        set => SetProperty(ref _newSuyMngNo, value);
    }

    public string NewThingNo
    {
        get => _newThingNo;
        set => SetProperty(ref _newThingNo, value);
    }

    public string NewSuJungNo
    {
        get => _newSuJungNo;
        set => SetProperty(ref _newSuJungNo, value);
    }

    #endregion _Properties
    //========================================

    //========================================
    #region [ Methods... ]

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    #endregion _Methods
    //========================================

}

/// <summary>
/// Per-row verification result. It extends RemoteUnitChangeUploadRowDtoViewModel rather than the
/// meter row type above, so its inherited members come from that base. Unlike the other classes
/// here it adds no InitiaizeVM or LoadAsync override.
/// </summary>
public class MeterUnitChangeUploadRowResultDtoViewModel : RemoteUnitChangeUploadRowDtoViewModel
{
    //========================================    
    #region [ Fields... ]

    private int _changeUploadRowId;

    /// <summary>
    /// Row identity is kept twice: as the numeric ChangeUploadRowId and as this string key.
    /// </summary>
    private string _changeUploadRowKey;

    /// <summary>
    /// Ties the row back to the parent result, which carries a ChangeUploadKey of the same name.
    /// </summary>
    private string _changeUploadKey;

    private string _meterMaintenanceKey;

    /// <summary>
    /// Records the step the row has reached. As an enum it holds the type's default member until
    /// assigned.
    /// </summary>
    private UploadStep _uploadStep;

    /// <summary>
    /// Defaults to 0 until set. Nothing here keeps it unique or in sequence with other rows.
    /// </summary>
    private int _rowNum;

    private string _oldSuyPkMain;

    private string _newSuyPkMain;

    /// <summary>
    /// Validation outcome for the old side only. The new side has its own status and memo, so one
    /// row can pass on one side and fail on the other.
    /// </summary>
    private MeterChangeUploadValidStatus _oldValidStatus;

    /// <summary>
    /// Free text that goes with _oldValidStatus. It is not cleared or updated when the status
    /// changes.
    /// </summary>
    private string _oldValidStatusMemo;

    private MeterChangeUploadValidStatus _newValidStatus;

    private string _newValidStatusMemo;

    #endregion _Fields

    //========================================

    //========================================    
    #region [ Properties... ]

    // Ctor...
    public MeterUnitChangeUploadRowResultDtoViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "계량기 설치변경요청관리 - 교체목록 일괄등록 업로드 검증 결과 정보  DTO VM";
    }
    public int ChangeUploadRowId
    {
        get => _changeUploadRowId;
        set => SetProperty(ref _changeUploadRowId, value);
    }

    public string ChangeUploadRowKey
    {
        get => _changeUploadRowKey;
        set => SetProperty(ref _changeUploadRowKey, value);
    }

    public string ChangeUploadKey
    {
        get => _changeUploadKey;
        set => SetProperty(ref _changeUploadKey, value);
    }

    public string MeterMaintenanceKey
    {
        get => _meterMaintenanceKey;
        set => SetProperty(ref _meterMaintenanceKey, value);
    }

    public UploadStep UploadStep
    {
        get => _uploadStep;
        set => SetProperty(ref _uploadStep, value);
    }

    public int RowNum
    {
        get => _rowNum;
        set => SetProperty(ref _rowNum, value);
    }

    public string OldSuyPkMain
    {
        get => _oldSuyPkMain;
        set => SetProperty(ref _oldSuyPkMain, value);
    }

    public string NewSuyPkMain
    {
        get => _newSuyPkMain;
        set => SetProperty(ref _newSuyPkMain, value);
    }

    public MeterChangeUploadValidStatus OldValidStatus
    {
        get => _oldValidStatus;
        set => SetProperty(ref _oldValidStatus, value);
    }

    public string OldValidStatusMemo
    {
        get => _oldValidStatusMemo;
        set => SetProperty(ref _oldValidStatusMemo, value);
    }

    public MeterChangeUploadValidStatus NewValidStatus
    {
        get => _newValidStatus;
        set => SetProperty(ref _newValidStatus, value);
    }

    public string NewValidStatusMemo
    {
        get => _newValidStatusMemo;
        set => SetProperty(ref _newValidStatusMemo, value);
    }

    #endregion _Properties
    //========================================
}
/// <summary>
/// Five independent counters for one side of the verification. They start at zero and are never
/// summed or cross-checked here, so any total has to be computed by the caller.
/// </summary>
public class MeterUnitChangeUploadVerificationResultDtoViewModel : ServiceBaseViewModel
{
    //========================================    
    #region [ Fields... ]

    private int _duplicateListCount;

    private int _noneTargetCount;

    private int _joJungErrorCount;

    private int _otherErrorsCount;

    private int _verificationSuccessCount;

    #endregion _Fields

    //========================================

    public MeterUnitChangeUploadVerificationResultDtoViewModel(ViewModelBase parentViewModel = null)
      : base(parentViewModel)
    {
        this.WhoAmI = "계량기 설치변경요청관리 - 교체목록 일괄등록 업로드 검증결과 정보 DTO VM";
    }

    //========================================    
    #region [ Properties... ]

    public int DuplicateListCount
    {
        get => _duplicateListCount;
        // The setter accepts any int, including negative values. No range is enforced.
        set => SetProperty(ref _duplicateListCount, value);
    }

    public int NoneTargetCount
    {
        get => _noneTargetCount;
        set => SetProperty(ref _noneTargetCount, value);
    }

    public int JoJungErrorCount
    {
        get => _joJungErrorCount;
        set => SetProperty(ref _joJungErrorCount, value);
    }

    public int OtherErrorsCount
    {
        get => _otherErrorsCount;
        set => SetProperty(ref _otherErrorsCount, value);
    }

    public int VerificationSuccessCount
    {
        get => _verificationSuccessCount;
        set => SetProperty(ref _verificationSuccessCount, value);
    }

    #endregion _Properties
    //========================================

    //========================================
    #region [ Methods... ]

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    #endregion _Methods
    //========================================
}
