using LanvoRix;
using FensaTia;
using JalbeNex;

namespace NorveVio;
/// <summary>
/// 수기검침 업로드 데이터 리스트 DTO 뷰모델
/// </summary>
public class ManualMeterExcelRowInfoDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    /// <summary>
    /// UserInfo is captured once from AppConfig at construction.
    /// </summary>
    public ManualMeterExcelRowInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "수기검침 업로드 데이터 항목 DTO VM";
        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;
    }
    #endregion


    #region << Property >>
    /// <summary> 메인 뷰모델 </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary> 사용자 정보 (로그인 정보)</summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// This key combines UploadKey with the sheet row number, so it stays distinct across rows of
    /// one upload. It is set from outside and not built from UploadKey here.
    /// </summary>
    private string _uploadKRowKey;
    /// <summary> 업로드키 + 엑셀 행 번호 </summary>
    public string UploadKRowKey
    {
        get => _uploadKRowKey;
        set => this.SetProperty(ref _uploadKRowKey, value);
    }

    private string _uploadKey;
    /// <summary> 업로드키  </summary>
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

    private ValidStatus _validStatus;
    /// <summary> 유효성 상태 </summary>
    public ValidStatus ValidStatus
    {
        get => _validStatus;
        set => this.SetProperty(ref _validStatus, value);
    }

    /// <summary>
    /// These text fields start as "" rather than null, so bindings and exports see empty text until
    /// a value is set.
    /// </summary>
    private string _motificationMonth = "";
    /// <summary> 통보월 </summary>
    public string NotificationMonth
    {
        get => _motificationMonth;
        set => this.SetProperty(ref _motificationMonth, value);
    }

    private string _regularDay = "";
    /// <summary> 정기일 </summary>
    public string RegularDay
    {
        get => _regularDay;
        set => this.SetProperty(ref _regularDay, value);
    }

    private string _siGunGuCode = "";
    /// <summary> 지정본 코드 </summary>
    public string SiGunGuCode
    {
        get => _siGunGuCode;
        set => this.SetProperty(ref _siGunGuCode, value);
    }

    private string _suyonggaManagementNumber = "";
    /// <summary> 기존 원격 구좌 번호 </summary>
    public string SuyonggaManagementNumber
    {
        get => _suyonggaManagementNumber;
        set => this.SetProperty(ref _suyonggaManagementNumber, value);
    }

    /// <summary>
    /// FaucetNumber, SuyPk4 and Bungu have no initializer and stay null until set, unlike the
    /// fields above.
    /// </summary>
    private string _faucetNumber;
    /// <summary> 계량기 구좌 번호 </summary>
    public string FaucetNumber
    {
        get => _faucetNumber;
        set => this.SetProperty(ref _faucetNumber, value);
    }

    private string _suyPk4;
    /// <summary> 계량기 구좌 구분 코드 </summary>
    public string SuyPk4
    {
        get => _suyPk4;
        set => this.SetProperty(ref _suyPk4, value);
    }

    private string _bungu;
    /// <summary> 계량기 구좌 구분 명 </summary>
    public string Bungu
    {
        get => _bungu;
        set => this.SetProperty(ref _bungu, value);
    }
    private string _suyName = "";
    /// <summary> 납부인 명 (=수용가 명) </summary>
    public string SuyName
    {
        get => _suyName;
        set => this.SetProperty(ref _suyName, value);
    }

    private double? _meterValue;
    /// <summary> 지침값 </summary>
    public double? MeterValue
    {
        get => _meterValue;
        set => this.SetProperty(ref _meterValue, value);
    }

    private double? _usagedValue;
    /// <summary> 사용량 </summary>
    public double? UsagedValue
    {
        get => _usagedValue;
        set => this.SetProperty(ref _usagedValue, value);
    }

    private string _gumchimCd = ""; 
    /// <summary> 검침구분 코드 </summary>
    public string GumchimCd
    {
        get => _gumchimCd;
        set => this.SetProperty(ref _gumchimCd, value);
    }

    private CommonCodeInfoDtoViewModel _gumchimCodeInfo;
    /// <summary> 검침구분 공통코드 정보 </summary>
    public CommonCodeInfoDtoViewModel GumchimCodeInfo
    {
        get => _gumchimCodeInfo;
        set => this.SetProperty(ref _gumchimCodeInfo, value);
    }

    /// <summary>
    /// ImgData and StrImgData are set independently. Nothing here keeps the byte array and its
    /// Base64 text in step.
    /// </summary>
    private byte[] _imgData;
    /// <summary> 검침이미지 </summary>
    public byte[] ImgData
    {
        get => this._imgData;
        set => this.SetProperty(ref _imgData, value);
    }

    /// <summary>
    /// The Base64 text is the stored form of the image. Setting ImgData alone does not fill it.
    /// </summary>
    private string _strImgData;
    /// <summary> 검침이미지 Base64 (DB저장용) </summary>
    public string StrImgData
    {
        get => this._strImgData;
        set => this.SetProperty(ref _strImgData, value);
    }

    private string _gumchimDt = "";
    /// <summary> 검침일시 </summary>
    public string GumchimDt
    {
        get => _gumchimDt;
        set => this.SetProperty(ref _gumchimDt, value);
    }

    private string _note = "";
    /// <summary> 특기사항 </summary>
    public string Note
    {
        get => _note;
        set => this.SetProperty(ref _note, value);
    }

    private string _meterManName = "";
    /// <summary> 검침원명 </summary>
    public string MeterManName
    {
        get => _meterManName;
        set => this.SetProperty(ref _meterManName, value);
    }

    /// <summary>
    /// The memo is set apart from ValidStatus. Changing the status leaves the old memo in place.
    /// </summary>
    private string _validStatusMemo = "";
    /// <summary> 유효성 상태 메모 </summary>
    public string ValidStatusMemo
    {
        get => _validStatusMemo;
        set => this.SetProperty(ref _validStatusMemo, value);
    }
    #endregion


    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.InitiaizeVM(caller);

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
