namespace NorveVio;

/// <summary>
/// 설치변경요청관리 - 교체목록 일괄등록 업로드 결과 정보 DTO VM
/// </summary>
public class InstallChangeManagementByBatchUploadResultDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// 설치변경요청관리 - 교체목록 일괄등록 업로드 결과 정보 DTO VM 생성자
    /// </summary>
    public InstallChangeManagementByBatchUploadResultDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // WhoAmI is set from the class's own name constant; a subclass that sets WhoAmI again
        // after calling this base constructor replaces this value.
        this.WhoAmI = VmName;
    }

    #region Field

    /// <summary>
    /// 변경요청관리 교체요청 업로드 키
    /// </summary>
    private string _changeUploadKey;

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 행 결과
    /// </summary>
    private IEnumerable<RemoteUnitChangeUploadRowResultDtoViewModel> _remoteUnitChangeUploadRowResultList;

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 검증 결과(교체전)
    /// </summary>
    private RemoteUnitChangeUploadVerificationResultDtoViewModel _oldVerificationResult;

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 검증 결과(교체후)
    /// </summary>
    private RemoteUnitChangeUploadVerificationResultDtoViewModel _newVerificationResult;

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 건별 유지보수이력 결과
    /// </summary>
    private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _remoteUnitChangeHistoryList;

    #endregion Field

    #region Property
    /// <summary>
    /// 변경요청관리 교체요청 업로드 키
    /// </summary>
    public string ChangeUploadKey
    {
        get => this._changeUploadKey;
        // SetProperty raises change notification only when the value differs, so setting the same
        // key again does not notify bindings.
        set => this.SetProperty(ref this._changeUploadKey, value);
    }

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 행 결과
    /// </summary>
    public IEnumerable<RemoteUnitChangeUploadRowResultDtoViewModel> RemoteUnitChangeUploadRowResultList
    {
        get => this._remoteUnitChangeUploadRowResultList;
        // A new notification is raised only when a different enumerable instance is assigned;
        // changes made inside the current sequence do not notify bindings, so it has to be
        // reassigned.
        set => this.SetProperty(ref this._remoteUnitChangeUploadRowResultList, value);
    }

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 검증 결과(교체전)
    /// </summary>
    public RemoteUnitChangeUploadVerificationResultDtoViewModel OldVerificationResult
    {
        get => this._oldVerificationResult;
        // The before-replacement and after-replacement counts are kept as two separate objects, so
        // each side must be replaced or updated on its own.
        set => this.SetProperty(ref this._oldVerificationResult, value);
    }

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 검증 결과(교체후)
    /// </summary>
    public RemoteUnitChangeUploadVerificationResultDtoViewModel NewVerificationResult
    {
        get => this._newVerificationResult;
        set => this.SetProperty(ref this._newVerificationResult, value);
    }

    /// <summary>
    /// 리모트유닛 변경요청관리 교체요청 업로드 건별 유지보수이력 결과
    /// </summary>
    public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> RemoteUnitChangeHistoryList
    {
        get => this._remoteUnitChangeHistoryList;
        // As with the row list, adding to or removing from this sequence does not refresh bindings
        // unless a new instance is assigned.
        set => this.SetProperty(ref this._remoteUnitChangeHistoryList, value);
    }

    #endregion Property

    #region Method

    private const string VmName = "설치변경요청관리 - 교체목록 일괄등록 업로드 결과 정보 DTO VM";

    /// <summary>
    /// override InitiaizeVM
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// override LoadAsync
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // This only forwards to the base load and adds no loading of its own; the properties are
        // filled from outside.
        return base.LoadAsync(loadParam, caller);
    }

    #endregion Method
}
