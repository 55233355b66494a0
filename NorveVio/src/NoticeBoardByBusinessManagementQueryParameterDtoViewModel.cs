/*
 * Builds the query parameters for the business-management board on top of
 * NoticeBoardByOverallQueryParameterDtoViewModel. The base constructor creates MainVM and
 * QueryFilterVM. This constructor then registers a request-management date-range filter as the
 * current item and attaches a toggle filter bound to this instance. Query and Excel export
 * commands assigned here are passed on to QueryFilterVM.
 */
using LanvoRix;

using FensaTia;

using System.Runtime.CompilerServices;
using System.Windows.Input;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 유지관리 - 업무관리 게시판 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class NoticeBoardByBusinessManagementQueryParameterDtoViewModel
    : NoticeBoardByOverallQueryParameterDtoViewModel
{
    #region Field
    private BusinessManagementNoticeBoardToggleFilterDtoViewModel _toggleFilterVM;

    private ICommand _excelExportCommand;
    private ICommand _queryCommand;
    #endregion


    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public NoticeBoardByBusinessManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        :  base(parentViewModel)
    {
        WhoAmI = "유지관리 - 업무관리 게시판 조회  파라미터 필터  DTO VM";

        var queryDate = UtilExtensions.StartOfDay(DateTime.Now);

        // The base constructor has already created QueryFilterVM, so its item list can be filled
        // here; this filter is built with its own defaults, as the initializer sets nothing.
        var requestManagementWorkDateRangeFilter = new QueryFilterByDateTimeBeginEndWithRequestManagementWorkDtoViewModel(this)
        {
        };
        QueryFilterVM.QueryFilterItems.Add(requestManagementWorkDateRangeFilter);
        QueryFilterVM.CurrentQueryFilterItem = requestManagementWorkDateRangeFilter;
        // No shared MainVM filters are added here, unlike the other boards, and HasMoreFilters is
        // set to false after the date filter is registered.
        QueryFilterVM.HasMoreFilters         = false;

        // Created after the filter list is set up, with this instance as its parent.
        ToggleFilterVM = new BusinessManagementNoticeBoardToggleFilterDtoViewModel(this)
        {
        };
    }
    #endregion


    /// <summary>
    /// 토글 필터 뷰모델
    /// </summary>
    public BusinessManagementNoticeBoardToggleFilterDtoViewModel ToggleFilterVM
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
        // This property hides the base class property of the same name, so which backing field is
        // set depends on the static type of the reference. Either way, the value reaches
        // QueryFilterVM only when SetProperty reports a change and QueryFilterVM is not null, as
        // it is after disposal.
        set
        {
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
            // Same rule as the export command: an unchanged value or a null QueryFilterVM skips
            // the forward.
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
