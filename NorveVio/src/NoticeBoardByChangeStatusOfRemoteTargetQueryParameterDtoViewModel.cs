/*
 * Sets up the query parameters for the remote-target change-status board. After the base
 * constructor creates QueryFilterVM, this constructor adds a change-period date filter as the
 * current item, then four filters exposed by MainVM, and finally a toggle filter bound to this
 * instance. The date filter defaults to the past seven days through the end of today and is capped
 * by a 31-day maximum. Assigned commands are forwarded to QueryFilterVM.
 */
using LanvoRix;

using FensaTia;

using DorleZo;

using System.Runtime.CompilerServices;
using System.Windows.Input;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 유지관리 원격대상 변동현황 게시판 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel
    : NoticeBoardByOverallQueryParameterDtoViewModel
{
    #region Field
    private ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel _toggleFilterVM;

    private ICommand _excelExportCommand;
    private ICommand _queryCommand;
    #endregion


    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        :  base(parentViewModel)
    {
        WhoAmI = "유지관리 원격대상 변동현황 게시판 조회  파라미터 필터  DTO VM";

        // Start of the current day; both ends of the default range derive from it, so the range
        // does not shift with the time of day the view model is created.
        var nowDate  = UtilExtensions.StartOfDay(DateTime.Now);

        // Passed to the filter as DayRangeMax; the default range set below stays well inside it.
        int dayRangeMax = 31;
        // Example: created at 15:20, StartDate becomes 00:00 seven days earlier and EndDate the
        // end of today as EndOfDay returns it, about eight calendar days, under the 31-day cap.
        var changedDateRangeFilter = new QueryFilterByDateTimeBeginEndDtoViewModel(this)
        {
            DayRangeMax         = dayRangeMax,
            StartDate           = nowDate - TimeSpan.FromDays(7),
            EndDate             = nowDate.EndOfDay(),
            DateTitle           = "변동기간",
            QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter,
            UseDateFixed        = true,
        };
        QueryFilterVM.QueryFilterItems.Add(changedDateRangeFilter);
        QueryFilterVM.CurrentQueryFilterItem = changedDateRangeFilter;

        // The filters exposed by MainVM are added after the date filter, in this fixed order; they
        // come from MainVM rather than being created for this board.
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);

        // Created last, once the filter list is complete.
        ToggleFilterVM = new ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel(this)
        {
        };
    }
    #endregion


    /// <summary>
    /// 토글 필터 뷰모델
    /// </summary>
    public ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel ToggleFilterVM
    {
        get => _toggleFilterVM;
        set => SetProperty(ref _toggleFilterVM, value);
    }

    /// <summary>
    /// 엑셀 서식 내보내기 명령
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Hides the base property of the same name; forwards to QueryFilterVM only on an
            // actual change and only while QueryFilterVM exists.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }

    /// <summary>
    /// 조회 명령
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            // Same forwarding rule as the export command.
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
            {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }

    /// <inheritdoc/>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <inheritdoc/>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
#pragma warning restore CS1591 // pragma warning disable CS1591
