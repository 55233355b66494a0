using LanvoRix;

namespace NorveVio;

/// <summary>
/// 설치변경요청관리 - 교체목록 일괄등록 업로드 정보 DTO VM
/// </summary>
public class RemoteUnitChangeUploadRowDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// 설치변경요청관리 - 교체목록 일괄등록 업로드 정보 DTO VM 생성자
    /// </summary>
    public RemoteUnitChangeUploadRowDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // A derived row result view model overwrites this WhoAmI after this constructor runs, so
        // instances of the subclass report the subclass name.
        this.WhoAmI = VmName;
    }

    #region Field

    /// <summary>
    /// 교체 이전 IMEI UUID
    /// </summary>
    private string _oldImeiUuid;

    /// <summary>
    /// 교체 이후 IMEI UUID
    /// </summary>
    private string _newImeiUuid;

    /// <summary>
    /// 시리얼번호
    /// </summary>
    private string _newSerialNumber;

    /// <summary>
    /// 수용가번호
    /// </summary>
    private string _suyonggaNumber;

    /// <summary>
    /// 통신유형
    /// </summary>
    private CommType _commType;

    #endregion Field

    #region Property

    /// <summary>
    /// 교체 이전 IMEI UUID
    /// </summary>
    public string OldImeiUuid
    {
        get => this._oldImeiUuid;
        set => this.SetProperty(ref this._oldImeiUuid, value);
    }

    /// <summary>
    /// 교체 이후 IMEI UUID
    /// </summary>
    public string NewImeiUuid
    {
        get => this._newImeiUuid;
        set => this.SetProperty(ref this._newImeiUuid, value);
    }

    /// <summary>
    /// 시리얼번호
    /// </summary>
    public string NewSerialNumber
    {
        get => this._newSerialNumber;
        set => this.SetProperty(ref this._newSerialNumber, value);
    }

    /// <summary>
    /// 수용가번호
    /// </summary>
    public string SuyonggaNumber
    {
        get => this._suyonggaNumber;
        set => this.SetProperty(ref this._suyonggaNumber, value);
    }

    /// <summary>
    /// 통신유형
    /// </summary>
    public CommType CommType
    {
        get => this._commType;
        // CommType is a value type, so a new row holds the enum's default member until this is
        // assigned.
        set => this.SetProperty(ref this._commType, value);
    }

    #endregion Property

    #region Method

    private const string VmName = "설치변경요청관리 - 교체목록 일괄등록 업로드 정보 DTO VM";

    /// <summary>
    /// VM 초기화
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    ///VM 레코드 로드
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// To String Method
    /// </summary>
    /// <returns>항목별 값 요약 문자열</returns>
    public override string ToString()
    {
        // Null string fields show up as empty text here, so a row with no serial number appears as
        // "NewSerialNumber: " and not as an error.
        return $"OldImeiUuid: {this.OldImeiUuid}, NewImeiUuid: {this.NewImeiUuid}, NewSerialNumber: {this.NewSerialNumber}, SuyonggaNumber: {this.SuyonggaNumber}, CommType: {this.CommType}";
    }

    #endregion Method
}
