using LanvoRix;

namespace NorveVio;

/// <summary>
/// 설치변경요청관리 - 교체목록 일괄등록 업로드 검증 결과 정보 DTO VM
/// </summary>
public class RemoteUnitChangeUploadRowResultDtoViewModel : RemoteUnitChangeUploadRowDtoViewModel
{
    /// <summary>
    /// 설치변경요청관리 - 교체목록 일괄등록 업로드 검증 결과 정보 DTO VM 생성자
    /// </summary>
    public RemoteUnitChangeUploadRowResultDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // This runs after the base row constructor and replaces the WhoAmI it set with this
        // class's own name.
        this.WhoAmI = VmName;
    }

    #region Field

    /// <summary>
    /// 시퀀스번호
    /// </summary>
    private int _changeUploadRowId = 0;

    /// <summary>
    /// 행 키
    /// </summary>
    private string _changeUploadRowKey;

    /// <summary>
    /// rm_maintenance 테이블 키
    /// </summary>
    private string _rmMaintenanceKey;

    /// <summary>
    /// 업로드 키
    /// </summary>
    private string _changeUploadKey;

    /// <summary>
    /// 업로드 단계
    /// </summary>
    private UploadStep _uploadStep;

    /// <summary>
    /// 행 번호
    /// </summary>
    private int _rowNum = 0;

    /// <summary>
    /// 유효성 상태(교체전)
    /// </summary>
    private ChangeUploadValidStatus _oldValidStatus;

    /// <summary>
    /// 유효성 상태 메모(교체전)
    /// </summary>
    private string _oldValidStatusMemo;

    /// <summary>
    /// 유효성 상태 (교체후)
    /// </summary>
    private ChangeUploadValidStatus _newValidStatus;

    /// <summary>
    /// 유효성 상태 메모(교체후)
    /// </summary>
    private string _newValidStatusMemo;

    #endregion Field

    #region Property

    /// <summary>
    /// 시퀀스번호
    /// </summary>
    public int ChangeUploadRowId
    {
        get => this._changeUploadRowId;
        // Starts at 0 until assigned, so a zero here cannot be told apart from a row that has no
        // sequence value yet.
        set => this.SetProperty(ref this._changeUploadRowId, value);
    }

    /// <summary>
    /// 행 키
    /// </summary>
    public string ChangeUploadRowKey
    {
        get => _changeUploadRowKey;
        set => this.SetProperty(ref this._changeUploadRowKey, value);
    }

    /// <summary>
    /// rm_maintenance 테이블 키
    /// </summary>
    public string RmMaintenanceKey
    {
        get => this._rmMaintenanceKey;
        set => this.SetProperty(ref this._rmMaintenanceKey, value);
    }

    /// <summary>
    /// 업로드 키
    /// </summary>
    public string ChangeUploadKey
    {
        get => this._changeUploadKey;
        // This holds the same kind of key as ChangeUploadKey on the upload result object, but the
        // two are separate fields and nothing here keeps them in sync.
        set => this.SetProperty(ref this._changeUploadKey, value);
    }

    /// <summary>
    /// 업로드 단계
    /// </summary>
    public UploadStep UploadStep
    {
        get => this._uploadStep;
        set => this.SetProperty(ref this._uploadStep, value);
    }

    /// <summary>
    /// 행 번호
    /// </summary>
    public int RowNum
    {
        get => this._rowNum;
        // Defaults to 0 until set, so a row that was never numbered shows as row 0.
        set => this.SetProperty(ref this._rowNum, value);
    }

    /// <summary>
    /// 유효성 상태(교체전)
    /// </summary>
    public ChangeUploadValidStatus OldValidStatus
    {
        get => this._oldValidStatus;
        // The before and after validity statuses are kept apart, so one row can pass on one side
        // and fail on the other; each has its own memo.
        set => this.SetProperty(ref this._oldValidStatus, value);
    }

    /// <summary>
    /// 유효성 상태 메모(교체전)
    /// </summary>
    public string OldValidStatusMemo
    {
        get => this._oldValidStatusMemo;
        set => this.SetProperty(ref this._oldValidStatusMemo, value);
    }

    /// <summary>
    /// 유효성 상태 (교체후)
    /// </summary>
    public ChangeUploadValidStatus NewValidStatus
    {
        get => this._newValidStatus;
        set => this.SetProperty(ref this._newValidStatus, value);
    }

    /// <summary>
    /// 유효성 상태 메모(교체후)
    /// </summary>
    public string NewValidStatusMemo
    {
        get => this._newValidStatusMemo;
        // Same SetProperty as the other setters, written without the this qualifier.
        set => SetProperty(ref this._newValidStatusMemo, value);
    }

    #endregion Property

    #region Method

    /// <summary>
    /// This constant has two spaces before "DTO VM", so its text does not exactly match the summary
    /// comment of the class.
    /// </summary>
    private const string VmName = "설치변경요청관리 - 교체목록 일괄등록 업로드 검증 결과 정보  DTO VM";

    #endregion Method
}
