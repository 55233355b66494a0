using LanvoRix;
using FensaTia;

namespace NorveVio;
/// <summary>
/// 유수율 연계분석 상세항목 DTO 뷰모델
/// </summary>
public class LinkedAnalysisRevenueWaterRateDetailDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    /// <summary>
    /// UserInfo is captured once from AppConfig at construction. A later login change is not
    /// reflected here.
    /// </summary>
    public LinkedAnalysisRevenueWaterRateDetailDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "유수율분석 상세항목 DTO VM";
        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;
    }
    #endregion


    #region << Property >>
    /// <summary> 메인 뷰모델 </summary>
    public ViewModelMain MainVM { get; init; }
    
    /// <summary> 사용자 정보 (로그인 정보)</summary>
    public UserItemInfo UserInfo { get; set; }



    private PeriodType _periodType;
    /// <summary> 조회 기준 </summary>
    public PeriodType PeriodType
    {
        get => _periodType;
        set => this.SetProperty(ref _periodType, value);
    }
    
    private string _blockName;
    /// <summary> 가로관코드 </summary>
    public string BlockName
    {
        get => _blockName;
        set => this.SetProperty(ref _blockName, value);
    }

    private string _baseDt;
    /// <summary> 기준일자 (월 - 'yyyMM', 일 - 'yyyyMMdd', 시간 - 'yyyyMMddHH') </summary>
    public string BaseDt
    {
        get => _baseDt;
        set => this.SetProperty(ref _baseDt, value);
    }

    /// <summary> 선택된 단위에 맞게 변환된 기준 일자 </summary>
    public DateTime ConvertDate 
    {
        get
        {
            // UnixEpoch is the result only when PeriodType is none of Month, Day or Hour.
            // DisplayDate relies on this as its fallback marker.
            DateTime date = DateTime.UnixEpoch;

            if (PeriodType == PeriodType.연별)
            {
                // If BaseDt does not parse, GetValueOrDefault yields default(DateTime), not
                // UnixEpoch. A parse failure is therefore not treated as the fallback case.
                date = BaseDt.TryParseExtractWithFormat("yyyyMM").GetValueOrDefault();
            }
            else if (PeriodType == PeriodType.월별)
            {
                // Day expects all eight digits. For example, "20240615" becomes the 15th at 00:00.
                date = BaseDt.TryParseExtractWithFormat("yyyyMMdd").GetValueOrDefault();
            }
            else if (PeriodType == PeriodType.일별)
            {
                // Hour adds two hour digits. For example, "2024061513" becomes 13:00 on that day.
                date = BaseDt.TryParseExtractWithFormat("yyyyMMddHH").GetValueOrDefault();
            }
            
            return date;
        }
    }

    /// <summary> 그리드 컬럼 표시에 사용할 기준 일자 </summary>
    public String DisplayDate
    {
        get
        {
            // The raw BaseDt is shown only for an unmatched PeriodType. A parse failure instead
            // formats default(DateTime), for example "0001-01" for Month.
            if (ConvertDate == DateTime.UnixEpoch)
            {
                return this.BaseDt;
            }

            // ConvertDate is recomputed on every read and raises no change notification. A binding
            // sees a new value only when it re-reads, not when BaseDt or PeriodType changes.
            switch(PeriodType)
            {
                case PeriodType.연별:
                    return this.ConvertDate.ToString("yyyy-MM");
                case PeriodType.월별:
                    return this.ConvertDate.ToString("yyyy-MM-dd");
                case PeriodType.일별:
                    // For example, "2024061513" in Hour mode is shown as "2024-06-15 13시".
                    return this.ConvertDate.ToString("yyyy-MM-dd HH시");
                default:
                    return this.BaseDt;
            }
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
    /// The value is supplied from outside and not computed from the counts here. For example, 45
    /// received out of 50 would be 90.
    /// </summary>
    private double? _usagedPer; 
    /// <summary> 수용률 (원격 검침 수신 개소 수/전체 수용 개소 수)*100 </summary>
    public double? UsagedPer
    {
        get => _usagedPer;
        set => this.SetProperty(ref _usagedPer, value);
    }

    private int _remoteSuccessCount;
    /// <summary> 원격 수신에 성공한 수량</summary>
    public int RemoteSuccessCount
    {
        get => _remoteSuccessCount;
        set => this.SetProperty(ref _remoteSuccessCount, value);
    }
    #endregion



    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.InitiaizeVM(caller);

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
