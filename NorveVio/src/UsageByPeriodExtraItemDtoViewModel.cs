/*
 * Holds the extra values for a usage comparison across periods: a difference value and start and
 * end times for a base period and two cycles. Each property is nullable and stores only what is
 * assigned to it, so null marks a value that has not been set.
 */
using System;

using FensaTia;

namespace NorveVio;

public class UsageByPeriodExtraItemDtoViewModel : ServiceBaseViewModel
{
    public UsageByPeriodExtraItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "기간별사용량비교 부가 데이터 항목 DTO VM";
    }

    /// <summary>
    /// The value is nullable, so an uncomputed difference reads null rather than 0.
    /// </summary>
    private double? _diffEffectiveRange;
    /// <summary>
    /// 비교하는 " 날짜 " 간의 천치
    /// </summary>
    public double? DiffEffectiveRange
    {
        get => _diffEffectiveRange;
        set
        {
            // The result of SetProperty is ignored, because nothing else depends on whether the
            // value changed.
            SetProperty(ref _diffEffectiveRange, value);
        }
    }

    /// <summary>
    /// Each start and end is stored independently; nothing here keeps a start before its end.
    /// </summary>
    private DateTime? _baseStartDateTime;
    public DateTime?  BaseStartDateTime
    {
        get => _baseStartDateTime;
        set => SetProperty(ref _baseStartDateTime, value);
    }
    private DateTime? _baseEndDateTime;
    public DateTime?  BaseEndDateTime
    {
        get => _baseEndDateTime;
        set => SetProperty(ref _baseEndDateTime, value);
    }

    private DateTime? _firstCycleStartDateTime;
    public DateTime?  FirstCycleStartDateTime
    {
        get => _firstCycleStartDateTime;
        set => SetProperty(ref _firstCycleStartDateTime, value);
    }
    
    private DateTime? _firstCycleEndDateTime;
    public DateTime?  FirstCycleEndDateTime
    {
        get => _firstCycleEndDateTime;
        set => SetProperty(ref _firstCycleEndDateTime, value);
    }

    private DateTime? _secondCycleStartDateTime;
    public DateTime?  SecondCycleStartDateTime
    {
        get => _secondCycleStartDateTime;
        set => SetProperty(ref _secondCycleStartDateTime, value);
    }
    
    private DateTime? _secondCycleEndDateTime;
    public DateTime?  SecondCycleEndDateTime
    {
        get => _secondCycleEndDateTime;
        set => SetProperty(ref _secondCycleEndDateTime, value);
    }

    /// <summary>
    /// Passes the caller name on, so the base sees the member that made the call.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

}
