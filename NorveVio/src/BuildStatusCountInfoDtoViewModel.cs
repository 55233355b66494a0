using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 설치 현황 정보(수량) ViewModel
/// </summary>
public class BuildStatusCountInfoDtoViewModel : FensaTia.ServiceBaseViewModel
{
    #region  Fields
    /// <summary>
    /// The counts below are plain stage totals with no cross-check. Nothing forces them to add up
    /// to RegisteredCount.
    /// </summary>
    private DateTime _workDateTime;

    /// <summary>
    /// This is the total registered. It is kept apart from the per-stage counts, which may not sum
    /// to it.
    /// </summary>
    private int _registeredCount;

    private int _replaceReadyCount;

    private int _installPossibleCount;

    private int _installHoldCount;

    private int _installedCount;

    /// <summary>
    /// This count holds units that are installed and also being checked. Whether they are also
    /// counted in InstalledCount is not decided here.
    /// </summary>
    private int _checkingCount;

    private int _excludedCount;

    /// <summary>
    /// HeadCount is a separate figure, not one of the installation stages. Never add it into stage
    /// totals.
    /// </summary>
    private int _headCount;

    #endregion Fields

    #region Public Properties

    /// <summary>
    /// 작업 일시
    /// </summary>
    public DateTime WorkDateTime
    {
        get => _workDateTime;
        // Each setter raises notification only on a real change. Rewriting the same snapshot
        // values updates nothing.
        set => SetProperty(ref _workDateTime, value);
    }
    /// <summary>
    /// 등록 수량
    /// </summary>
    public int RegisteredCount
    {
        get => _registeredCount;
        set => SetProperty(ref _registeredCount, value);
    }

    /// <summary>
    /// 교체 대기 수량
    /// </summary>
    public int ReplaceReadyCount
    {
        get => _replaceReadyCount;
        set => SetProperty(ref _replaceReadyCount, value);
    }
    /// <summary>
    /// 설치 가능 수량
    /// </summary>
    public int InstallPossibleCount
    {
        get => _installPossibleCount;
        set => SetProperty(ref _installPossibleCount, value);
    }
    /// <summary>
    /// 설치 보류 수량
    /// </summary>
    public int InstallHoldCount
    {
        get => _installHoldCount;
        set => SetProperty(ref _installHoldCount, value);
    }
    /// <summary>
    /// 설치 완료 수량
    /// </summary>
    public int InstalledCount
    {
        get => _installedCount;
        set => SetProperty(ref _installedCount, value);
    }
    /// <summary>
    /// 설치 완료 및 점검 수량
    /// </summary>
    public int CheckingCount
    {
        get => _checkingCount;
        set => SetProperty(ref _checkingCount, value);
    }
    /// <summary>
    /// 사업 제외 수량
    /// </summary>
    public int ExcludedCount
    {
        get => _excludedCount;
        set => SetProperty(ref _excludedCount, value);
    }
    /// <summary>
    /// 세대원 수량
    /// </summary>
    public int HeadCount
    {
        get => _headCount;
        set => SetProperty(ref _headCount, value);
    }
    #endregion Public Properties


    /// <summary>
    /// 구성자
    /// </summary>
    /// <param name="parentViewModel">상위 ViewModel</param>
    public BuildStatusCountInfoDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // This is a fixed diagnostic label for the instance.
        WhoAmI = "설치 현황  정보(수량)  DTO VM";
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
