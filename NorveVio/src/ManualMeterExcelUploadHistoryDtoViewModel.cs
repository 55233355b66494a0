using LanvoRix;
using FensaTia;

namespace NorveVio;
/// <summary>
/// 수기검침 업로드 이력관리 DTO 뷰모델
/// </summary>
public class ManualMeterExcelUploadHistoryDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    /// <summary>
    /// UserInfo is captured once from AppConfig at construction.
    /// </summary>
    public ManualMeterExcelUploadHistoryDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "수기검침 업로드 이력 데이터 항목 DTO VM";
        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;
    }
    #endregion


    #region << Property >>
    /// <summary> 메인 뷰모델 </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary> 사용자 정보 (로그인 정보)</summary>
    public UserItemInfo UserInfo { get; set; }

    private string _uploadKey;
    /// <summary> 업로드 키 </summary>
    public string UploadKey
    {
        get => _uploadKey;
        set => this.SetProperty(ref _uploadKey, value);
    }

    private UploadStep _uploadStep;
    /// <summary> 업로드 단계 </summary>
    public UploadStep UploadStep
    {
        get => _uploadStep;
        set => this.SetProperty(ref _uploadStep, value);
    }

    private UploadStatus _uploadStatus;
    /// <summary> 업로드 상태 </summary>
    public UploadStatus UploadStatus
    {
        get => _uploadStatus;
        set => this.SetProperty(ref _uploadStatus, value);
    }

    /// <summary>
    /// The three row counts are set separately. Nothing here enforces that success plus fail equals
    /// the total.
    /// </summary>
    private int _totalRowCount;
    /// <summary> 엑셀 내 전체 행 개수 </summary>
    public int TotalRowCount
    {
        get => _totalRowCount;
        set => this.SetProperty(ref _totalRowCount, value);
    }

    private int _uploadSuccessCount;
    /// <summary> 업로드 완료 행 개수 </summary>
    public int UploadSuccessCount
    {
        get => _uploadSuccessCount;
        set => this.SetProperty(ref _uploadSuccessCount, value);
    }

    private int _uploadFailCount;
    /// <summary> 업로드 실패 행 개수 </summary>
    public int UploadFailCount
    {
        get => _uploadFailCount;
        set => this.SetProperty(ref _uploadFailCount, value);
    }

    private int _totalImgCount;
    /// <summary> 전체 이미지 개수 </summary>
    public int TotalImgCount
    {
        get => _totalImgCount;
        set => this.SetProperty(ref _totalImgCount, value);
    }

    /// <summary>
    /// SuccessImgCount is derived from this value, so it must not exceed TotalImgCount or the
    /// result goes negative.
    /// </summary>
    private int _imageExcludeCount;
    /// <summary> 이미지 업로드 제외 개수</summary>
    public int ImageExcludeCount
    {
        get => _imageExcludeCount;
        set => this.SetProperty(ref _imageExcludeCount, value);
    }

    private int _successImgCount;
    /// <summary> 업로드 완료된 이미지 개수 </summary>
    public int SuccessImgCount
    {
        // The value is derived on each read, for example 10 images minus 3 excluded gives 7. It
        // raises no change notification when TotalImgCount or ImageExcludeCount change.
        get => this.TotalImgCount - this.ImageExcludeCount;
    }

    private string _uploadFileName;
    /// <summary> 파일 정보</summary>
    public string UploadFileName
    {
        get => _uploadFileName;
        set => this.SetProperty(ref _uploadFileName, value);
    }

    /// <summary>
    /// The memo is independent of UploadStatus and is not cleared when the status changes.
    /// </summary>
    private string _uploadMemo;
    /// <summary> 업로드 상태 메모 </summary>
    public string UploadMemo
    {
        get => _uploadMemo;
        set => this.SetProperty(ref _uploadMemo, value);
    }
    #endregion


    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.InitiaizeVM(caller);

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
