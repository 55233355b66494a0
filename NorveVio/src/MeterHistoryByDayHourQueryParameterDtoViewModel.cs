/*
 * Extends the overall meter history query parameters for screens that show day and hour data
 * together, by day, or by hour. The constructor adds a date-range item with an abnormal-sign
 * option and makes it current. It then adds the suyongga and meter-unit filters taken from MainVM.
 * The class also holds a target time and two string lists for callers to fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class MeterHistoryByDayHourQueryParameterDtoViewModel : MeterHistoryByOverallQueryParameterDtoViewModel
{
    public MeterHistoryByDayHourQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(
        parentViewModel)
    {
        WhoAmI = "검침관리  종합정보 일/시단위 통합 , 일단위 , 시단위 조회  파라미터 필터  DTO VM";

        var now = DateTime.Now.StartOfDay();
        // 31 * 3 evaluates to 93, and this is used both as the item's maximum and as the distance
        // back for the range start.
        var rangeDayMax = 31 * 3;

        //검침일자
        var queryByDateTimeBeginEndWidthAbnormalSign = new QueryFilterByDateTimeBeginEndWithAbnormalSignDtoViewModel(this);
        // This must be set before the next line, which reads it back to compute the range start.
        queryByDateTimeBeginEndWidthAbnormalSign.DayRangeMax = rangeDayMax;
        // With now at 1 June 00:00 in a non-leap year, going back 93 days gives 28 February.
        queryByDateTimeBeginEndWidthAbnormalSign.DateTimeRangeStart = now.AddDays(-queryByDateTimeBeginEndWidthAbnormalSign.DayRangeMax);
        // The range end and EndDate are both the end of today, so the default end
        // sits inside the range.
        queryByDateTimeBeginEndWidthAbnormalSign.DateTimeRangeEnd = now.EndOfDay();
        // From 1 June this gives 1 May, which lies inside the 93-day range computed above.
        queryByDateTimeBeginEndWidthAbnormalSign.StartDate = now.AddMonths(-1);
        queryByDateTimeBeginEndWidthAbnormalSign.EndDate = now.EndOfDay();
        queryByDateTimeBeginEndWidthAbnormalSign.DateTitle = Res.common_QueryPeriod;
        queryByDateTimeBeginEndWidthAbnormalSign.QueryFilterGroupTitle = Res.common_QueryFilter;
        QueryFilterVM.QueryFilterItems.Add(queryByDateTimeBeginEndWidthAbnormalSign);
        QueryFilterVM.Height = 105;
        QueryFilterVM.NormalHeight = 105;
        QueryFilterVM.CurrentQueryFilterItem = queryByDateTimeBeginEndWidthAbnormalSign;

        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);

    }

    private DateTime _targetDateTime;
    public DateTime TargetDateTime
    {
        get => _targetDateTime;
        set  => SetProperty(ref _targetDateTime, value);
    }

    /// <summary>
    /// This list has no initializer, so it stays null until assigned. The base class's
    /// TargetIdList, by contrast, starts empty.
    /// </summary>
    private IEnumerable<string> _suyPkRmList;
    public IEnumerable<string> SuyPkRmList
    {
        get => _suyPkRmList;
        set => SetProperty(ref _suyPkRmList, value);
    }

    private IEnumerable<string> _suyNameList;
    public IEnumerable<string> SuyNameList
    {
        get => _suyNameList;
        set => SetProperty(ref _suyNameList, value);
    }

    private ICommand _excelExportCommand;
    /// <summary>
    /// This property hides the base property of the same name, so a base-typed reference uses a
    /// separate field. Both versions forward to the same QueryFilterVM.
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }

    private ICommand _queryCommand;
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
