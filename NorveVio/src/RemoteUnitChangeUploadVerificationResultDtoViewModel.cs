namespace NorveVio;

/// <summary>
/// 설치변경요청관리 - 교체목록 일괄등록 업로드 검증결과 정보 DTO VM
/// </summary>
public class RemoteUnitChangeUploadVerificationResultDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// 설치변경요청관리 - 교체목록 일괄등록 업로드 검증결과 정보 DTO VM 생성자
    /// </summary>
    public RemoteUnitChangeUploadVerificationResultDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // WhoAmI takes the name constant declared further down in this class.
        this.WhoAmI = VmName;
    }

    #region Field

    /// <summary>
    /// UUID 중복 리스트 수
    /// </summary>
    private int _duplicateListCount = 0;

    /// <summary>
    /// 자산운영테이블 미존재 수
    /// </summary>
    private int _notAssetCount = 0;

    /// <summary>
    /// 미사용(재고) 장비 수
    /// </summary>
    private int _unusedDeviceCount = 0;

    /// <summary>
    /// 폐기/인계사업장 장비 수
    /// </summary>
    private int _disposedOrTerminatedDeviceCount = 0;

    /// <summary>
    /// 기타 오류 수
    /// </summary>
    private int _otherErrorsCount = 0;

    /// <summary>
    /// 검증 성공 수
    /// </summary>
    private int _verificationSuccessCount = 0;

    #endregion Field

    #region Property

    /// <summary>
    /// UUID 중복 리스트 수
    /// </summary>
    public int DuplicateListCount
    {
        get => this._duplicateListCount;
        // Each counter notifies on its own; setting all six raises up to six separate change
        // notifications.
        set => this.SetProperty(ref this._duplicateListCount, value);
    }

    /// <summary>
    /// 자산운영테이블 미존재 수
    /// </summary>
    public int NotAssetCount
    {
        get => this._notAssetCount;
        set => this.SetProperty(ref this._notAssetCount, value);
    }

    /// <summary>
    /// 미사용(재고) 장비 수
    /// </summary>
    public int UnusedDeviceCount
    {
        get => this._unusedDeviceCount;
        set => this.SetProperty(ref this._unusedDeviceCount, value);
    }

    /// <summary>
    /// 폐기/인계사업장 장비 수
    /// </summary>
    public int DisposedOrTerminatedDeviceCount
    {
        get => this._disposedOrTerminatedDeviceCount;
        set => this.SetProperty(ref this._disposedOrTerminatedDeviceCount, value);
    }

    /// <summary>
    /// 기타 오류 수
    /// </summary>
    public int OtherErrorsCount
    {
        get => this._otherErrorsCount;
        set => this.SetProperty(ref this._otherErrorsCount, value);
    }

    /// <summary>
    /// 검증 성공 수
    /// </summary>
    public int VerificationSuccessCount
    {
        get => this._verificationSuccessCount;
        // The success count is stored separately and is not worked out from the error counters, so
        // it can disagree with them if they are set inconsistently.
        set => this.SetProperty(ref this._verificationSuccessCount, value);
    }

    #endregion Property

    #region Method

    private const string VmName = "설치변경요청관리 - 교체목록 일괄등록 업로드 검증결과 정보 DTO VM";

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
        return base.LoadAsync(loadParam, caller);
    }

    #endregion Method
}
