/*
 * Builds the query parameters for the customer memo board. After the base constructor creates
 * QueryFilterVM, this constructor adds a memo write-date filter, which also carries author and
 * memo-text fields, as the current item. It then appends four filters exposed by MainVM. The date
 * filter defaults to the past seven days through the end of today, within a 31-day maximum.
 * Assigned commands are forwarded to QueryFilterVM.
 */
using LanvoRix;

using FensaTia;

using System.Runtime.CompilerServices;
using System.Windows.Input;

#pragma warning disable CS1591

namespace NorveVio;

/// <summary>
/// 유지관리 수용가 메모관리 게시판 조회 파라미터 필터 DTO 뷰모델
/// </summary>
public class NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel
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
    public NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
        :  base(parentViewModel)
    {
        WhoAmI = "유지관리 수용가 메모관리 게시판 조회  파라미터 필터  DTO VM";

        // Start of the current day; both range ends derive from it, so the default range does not
        // depend on the time of creation.
        var nowDate  = UtilExtensions.StartOfDay(DateTime.Now);

        int dayRangeMax = 31;
        // Example: created at 09:10, StartDate is 00:00 seven days earlier and EndDate the end of
        // today as EndOfDay returns it, about eight calendar days against a DayRangeMax of 31. The
        // author and memo titles label this filter's extra text inputs.
        var suyonggaByMemoWriteDateRangeFilter = new QueryFilterByDateTimeBeginEndWithRegisterUserAndMemoDtoViewModel(this)
        {
            DayRangeMax = dayRangeMax,
            StartDate = nowDate - TimeSpan.FromDays(7),
            EndDate = nowDate.EndOfDay(),
            QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter,
            AuthorTitle = "등록자",
            MemoTitle = "메모 내용",
        };
        QueryFilterVM.QueryFilterItems.Add(suyonggaByMemoWriteDateRangeFilter);
        // Made current before the other filters are appended, so it stays the selected item.
        QueryFilterVM.CurrentQueryFilterItem = suyonggaByMemoWriteDateRangeFilter;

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
