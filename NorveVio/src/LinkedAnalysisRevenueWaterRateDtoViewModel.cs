using LanvoRix;
using FensaTia;

namespace NorveVio;
/// <summary>
/// 유수율 연계분석 리스트 DTO 뷰모델
/// </summary>
public class LinkedAnalysisRevenueWaterRateDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    /// <summary>
    /// UserInfo is captured once from AppConfig at construction.
    /// </summary>
    public LinkedAnalysisRevenueWaterRateDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "유수율분석 항목 DTO VM";
        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;
    }
    #endregion


    #region << Property >>
    /// <summary> 메인 뷰모델 </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary> 사용자 정보 (로그인 정보)</summary>
    public UserItemInfo UserInfo { get; set; }


    private BlockInfoDtoViewModel _blockInfoDtoVM;
    /// <summary> 가로관 정보 </summary>
    public BlockInfoDtoViewModel BlockInfoDtoVM
    {
        get => _blockInfoDtoVM;
        set => this.SetProperty(ref _blockInfoDtoVM, value);
    }

    private int _blockID;
    /// <summary> 가로관 ID </summary>
    public int BlockID
    {
        get => _blockID;
        set => this.SetProperty(ref _blockID, value); 
    }

    private string _blockName;
    /// <summary> 가로관코드 </summary>
    public string BlockName
    {
        get => _blockName;
        set => this.SetProperty(ref _blockName, value);
    }

    private string _baseDt;
    /// <summary> ((기준년) 년월(YYYYMM), 년월일 (YYYYMMDD), 월일 (MMDD) ) </summary>
    public string BaseDt
    {
        get => _baseDt;
        set => this.SetProperty(ref _baseDt, value);
    }

    /// <summary> 코드 날짜형 변환 </summary>
    public DateTime ConvertDate 
    {
        get
        {
            // The UnixEpoch start value is always overwritten, because the two branches below
            // cover every PeriodType.
            DateTime date = DateTime.UnixEpoch;

            // Only the default PeriodType parses as yyyyMMdd. Every other value, whatever its
            // unit, parses as yyyyMM.
            if (PeriodType == default(PeriodType))
            {
                // A BaseDt that does not fit the chosen format yields default(DateTime), not
                // UnixEpoch.
                date = BaseDt.TryParseExtractWithFormat("yyyyMMdd").GetValueOrDefault();
            }
            else 
            {
                // For example, "202406" becomes the first of that month at 00:00.
                date = BaseDt.TryParseExtractWithFormat("yyyyMM").GetValueOrDefault();
            }
            
            return date;
        }
    }

    private double? _flowMeterValue;    
    /// <summary> 유량계 검침값 </summary>
    public double? FlowMeterValue
    {
        get => _flowMeterValue;
        set => this.SetProperty(ref _flowMeterValue, value);
    }

    private double? _flowUsagedValue;
    /// <summary> 유량계 사용량 </summary>
    public double? FlowUsagedValue
    {
        get => _flowUsagedValue;
        set => this.SetProperty(ref _flowUsagedValue, value);
    }

    private double? _suyonggaUsagedValue;
    /// <summary> 수용가별 총 사용량 </summary>
    public double? SuyonggaUsagedValue
    {
        get => _suyonggaUsagedValue;
        set => this.SetProperty(ref _suyonggaUsagedValue, value);
    }

    private double? _aMRCustomerPer;
    /// <summary> 유효 원격검침 사용자 비율 </summary>
    public double? AMRCustomerPer
    {
        get => _aMRCustomerPer;
        set => this.SetProperty(ref _aMRCustomerPer, value);
    }

    private int _suyonggaCount;
    /// <summary> 수용가 수 </summary>
    public int SuyonggaCount
    {
        get => _suyonggaCount;
        set => this.SetProperty(ref _suyonggaCount, value);
    }

    private int _allSuyonggaCount;
    /// <summary> 가로관별 총 수용가 수 </summary>
    public int AllSuyonggaCount
    {
        get => _allSuyonggaCount;
        set => this.SetProperty(ref _allSuyonggaCount, value);
    }

    /// <summary>
    /// This value is stored as given. It is not derived from RemoteSuccessCount and
    /// AllSuyonggaCount here.
    /// </summary>
    private double? _usagedPer; 
    /// <summary> 수용률 (원격 검침 수신 개소 수/전체 수용 개소 수)*100 </summary>
    public double? UsagedPer
    {
        get => _usagedPer;
        set => this.SetProperty(ref _usagedPer, value);
    }

    private PeriodType _periodType;
    /// <summary> 조회 기준 </summary>
    public PeriodType PeriodType
    {
        get => _periodType;
        set => this.SetProperty(ref _periodType, value);
    }

    private int _remoteSuccessCount;
    /// <summary> 원격 수신에 성공한 수량</summary>
    public int RemoteSuccessCount
    {
        get => _remoteSuccessCount;
        set => this.SetProperty(ref _remoteSuccessCount, value);
    }

    private string _periodFromDt;
    /// <summary> 기간 조회 시작 일자 </summary>
    public string PeriodFromDt
    {
        get => _periodFromDt;
        set => this.SetProperty(ref _periodFromDt, value);
    }

    private string _periodToDt;
    /// <summary> 기간 조회 종료일자 </summary>
    public string PeriodToDt
    {
        get => _periodToDt;
        set => this.SetProperty(ref _periodToDt, value);
    }

    /// <summary> 조회 기간 </summary>
    public string DisplayPeriod
    {
        // A null part concatenates as an empty string, so with neither date set this reads " ~ ".
        // It is computed on each read and is not notified when PeriodFromDt or PeriodToDt change.
        get => PeriodFromDt + " ~ " + PeriodToDt;
    }
    #endregion



    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.InitiaizeVM(caller);

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
