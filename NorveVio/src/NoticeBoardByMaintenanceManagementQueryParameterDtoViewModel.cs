/*
 * Builds the query parameters for the maintenance board. After the base constructor creates
 * QueryFilterVM, this constructor registers a maintenance date-range filter as the current item
 * and then appends four filters exposed by MainVM. Query and Excel export commands assigned here
 * are forwarded to QueryFilterVM.
 */
using LanvoRix;

using FensaTia;

using System.Runtime.CompilerServices;
using System.Windows.Input;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 유지관리 -유지관리 게시판 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel
    : NoticeBoardByOverallQueryParameterDtoViewModel
{
    #region Field
    private ICommand _excelExportCommand;
    private ICommand _queryCommand;
    #endregion


    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        :  base(parentViewModel)
    {
        WhoAmI = "유지관리 - 유지관리 게시판 조회  파라미터 필터  DTO VM";

        var queryDate = UtilExtensions.StartOfDay(DateTime.Now);

        // Built with its own defaults, since the initializer sets nothing; QueryFilterVM already
        // exists because the base constructor runs first.
        var maintenanceByMaintenanceDateRangeFilter = new QueryFilterByDateTimeBeginEndWithMaintenanceDtoViewModel(this)
        {
        };
        QueryFilterVM.QueryFilterItems.Add(maintenanceByMaintenanceDateRangeFilter);
        // Made current before the other filters are appended, so it stays the selected item.
        QueryFilterVM.CurrentQueryFilterItem = maintenanceByMaintenanceDateRangeFilter;

        // The filters exposed by MainVM follow in a fixed order: customer info, meter unit, remote
        // unit, charge info.
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);
    }
    #endregion


    /// <summary>
    /// 엑셀 서식 내보내기 명령
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Hides the base property; the command goes to QueryFilterVM only when SetProperty
            // reports a change and QueryFilterVM is not null.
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
