/*
 * Extends the project view model with meter-level counts: closure and replace job counts plus
 * total, closure-target and non-target meter counts. Each is a plain int starting at zero that
 * raises change notification through SetProperty, and the lifecycle overrides just forward to the
 * base.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class ProjectInfoByMeterUnitDtoViewModel : ProjectInfoDtoViewModel
{
    public ProjectInfoByMeterUnitDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 관련 사업 정보  DTO VM";
    }

    #region 속성


    //마감 계량기 개수 
    private int _clusureJobCnt = 0;
    public int ClusureJobCnt
    {
        get => _clusureJobCnt;
        set => SetProperty(ref _clusureJobCnt, value);
    }

    //교체 계량기 개수 
    private int _replaceJobCnt = 0;
    public int ReplaceJobCnt
    {
        get => _replaceJobCnt;
        set => SetProperty(ref _replaceJobCnt, value);
    }


    //전체 계량기 수
    private int _totalMeterCnt = 0;
    /// <summary>
    /// The three meter counts are set independently; nothing here checks that target plus
    /// non-target equals the total.
    /// </summary>
    public int TotalMeterCnt
    {
        get => _totalMeterCnt;
        set => SetProperty(ref _totalMeterCnt, value);
    }

    //마감 대상 계량기 수
    private int _targetMeterCnt = 0;
    public int TargetMeterCnt
    {
        get => _targetMeterCnt;
        set => SetProperty(ref _targetMeterCnt, value);
    }

    //마감 비대상 계량기 수
    private int _noneTargetMeterCnt = 0;
    public int NoneTargetMeterCnt
    {
        get => _noneTargetMeterCnt;
        set => SetProperty(ref _noneTargetMeterCnt, value);
    }


    #endregion

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }
}
