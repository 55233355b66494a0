using LanvoRix;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 설치 상태  항목 정보 ViewModel
/// </summary>
public class BuildStatusItemInfoDtoViewModel : FensaTia.ServiceBaseViewModel
{
    #region  Fields
    /// <summary>
    /// One item stands for one stage. TotalCount, Count and Ratio are stored as given, and Ratio is
    /// never worked out from Count and TotalCount here.
    /// </summary>
    private BuildStatus _buildStatus;
    private int _totalCount;
    private int _count;
    /// <summary>
    /// Ratio is a percentage in the range 0 to 100, as the labels add a "%" unit. The filler must
    /// compute it, for example Count 25 of TotalCount 200 gives 12.5.
    /// </summary>
    private double _ratio;

    #endregion Fields

    #region Public Properties

    /// <summary>
    /// 설치 상태
    /// </summary>
    public BuildStatus BuildStatus
    {
        get => _buildStatus;
        set => SetProperty(ref _buildStatus, value);
    }

    /// <summary>
    /// 총 수량
    /// </summary>
    public int TotalCount
    {
        get => _totalCount;
        set => SetProperty(ref _totalCount, value);
    }

    /// <summary>
    /// 수량
    /// </summary>
    public int Count
    {
        get => _count;
        set => SetProperty(ref _count, value);
    }

    /// <summary>
    /// 백분율
    /// </summary>
    public double Ratio
    {
        get => _ratio;
        set => SetProperty(ref _ratio, value);
    }
    #endregion Public Properties


    /// <summary>
    /// 구성자
    /// </summary>
    /// <param name="parentViewModel">상위 ViewModel</param>
    public BuildStatusItemInfoDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "설치 상태  항목 정보 DTO  VM";
    }

    /// <summary>
    /// 문자열 변환
    /// </summary>
    public override string ToString()
    {
        // This text is for logs and debugging. It prints Ratio unrounded.
        return $"{BuildStatus} / TotalCount: {TotalCount} / Count:{Count} / Ratio:{Ratio}";
    }
    /// <summary>
    /// VM을 초기화한다.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// View 초기화및 데이터 Load 후에 실행할 처리
    /// </summary>
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
