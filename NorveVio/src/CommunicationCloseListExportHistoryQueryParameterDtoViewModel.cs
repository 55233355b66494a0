/*
 * Sets up a one-item query filter for an export-history search. The constructor takes the main
 * view model singleton and creates a QueryFilterViewModel parented to this object. It fills a
 * single filter item with a group title, a title and the current customer site, then makes that
 * item the current one. The query and Excel-export commands are stored here, and their setters
 * push them into the filter view model, which is how real commands reach it after construction.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
///     통신해지목록출력이력  필터 VM
/// </summary>
public class CommunicationCloseListExportHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region Constructor..
    public CommunicationCloseListExportHistoryQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신해지 목록 출력이력 파라미터 필터  DTO VM";

        // Must be assigned before the customer-site lines below, which read through MainVM.
        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new(this);

        var comminicationCloseQueryFilterVm = new QueryFilterByCommunicationCloseListExportHistoryDtoViewModel(this);
        comminicationCloseQueryFilterVm.QueryFilterGroupTitle = "조회조건";
        comminicationCloseQueryFilterVm.Title = "통신해지 출력일";

        comminicationCloseQueryFilterVm.CustomerSite = MainVM.CustomerInfoVM.CustomerSite;
        comminicationCloseQueryFilterVm.CustomerSiteName = MainVM.CustomerInfoVM.CustomerSiteName;

        QueryFilterVM.HasMoreFilters = false;
        // Both backing fields are still null at this point, so these two lines copy null; the
        // command setters below forward the real commands once they are assigned.
        QueryFilterVM.QueryCommand = QueryCommand;
        QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

        QueryFilterVM.QueryFilterItems.Add(comminicationCloseQueryFilterVm);
        QueryFilterVM.CurrentQueryFilterItem = comminicationCloseQueryFilterVm;
    }
    #endregion Constructor..

    #region Property..
    /// <summary>
    ///     메인  VM..
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    ///     사용자 정보..
    /// </summary>
    public UserItemInfo? UserInfo { get; set; }

    /// <summary>
    ///     검색 필터 VM
    /// </summary>
    public QueryFilterViewModel? QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }
    private QueryFilterViewModel? _queryFilterVM;

    /// <summary>
    ///     엑셀내보내기 명령
    ///     - QueryFilterViewModel에 전달되어 사용됨..
    /// </summary>
    public ICommand? ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwards only when SetProperty reports a change, and skips forwarding while
            // QueryFilterVM is null, since that property is nullable and publicly settable.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }
    private ICommand? _excelExportCommand;

    /// <summary>
    ///     검색명령
    ///     - QueryFilterViewModel에 전달되어 사용됨..
    /// </summary>
    public ICommand? QueryCommand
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
    private ICommand? _queryCommand;
    #endregion Property..
}
