/*
 * Builds the query side of remote-unit asset management. It takes the shared ViewModelMain
 * instance and creates a QueryFilterViewModel holding one filter item seeded with the current
 * customer site and site name. It also creates an empty toggle-filter VM. The QueryCommand and
 * ExcelExportCommand setters push each new command into QueryFilterVM, so commands assigned after
 * construction reach the filter.
 */
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;

public class RemoteUnitAssetManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    public RemoteUnitAssetManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(
        parentViewModel)
    {
        WhoAmI = "원격단말기 자산관리 조회 파라미터 필터  DTO VM";

        // Assigned here, before the filter item reads MainVM.CustomerInfoVM. An object initializer
        // that sets MainVM runs later and does not reseed the item.
        MainVM = ViewModelMain.Instance;

        QueryFilterVM = new(this);

        var queryFilterItem = new
            QueryFilterByRemoteUnitAssetManagementDtoViewModel(this)
            {
                CustomerSite = MainVM.CustomerInfoVM.CustomerSite,
                CustomerSiteName = MainVM.CustomerInfoVM.CustomerSiteName,
            };
        
        // Copies the command fields as they stand now, which is null in a fresh instance; the
        // setters below handle later forwarding.
        QueryFilterVM.QueryCommand = QueryCommand;
        QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
        QueryFilterVM.QueryFilterItems.Add(queryFilterItem);
        // The item is both added and made current, so the filter starts with exactly one item, and
        // it is selected.
        QueryFilterVM.CurrentQueryFilterItem = queryFilterItem;

        ToggleFilterVM = new(null);

    }
    public ViewModelMain? MainVM { get; init; }

    public UserItemInfo? UserInfo { get; set; }
    
    private QueryFilterViewModel? _queryFilterVM;
    /// <summary>
    /// Replacing this instance does not re-forward the existing commands; only the command setters
    /// copy them across.
    /// </summary>
    public QueryFilterViewModel? QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    private RemoteUnitAssetManagementDtoViewModel? _toggleFilterVM;
    public RemoteUnitAssetManagementDtoViewModel? ToggleFilterVM
    {
        get => _toggleFilterVM;
        set => SetProperty(ref _toggleFilterVM, value);
    }
    
    private ManagementCategoryFillter _ManagementCategoryFillterType;
    public ManagementCategoryFillter ManagementCategoryFillterType
    {
        get => _ManagementCategoryFillterType;
        set => SetProperty(ref _ManagementCategoryFillterType, value);
    }
    
    private FilterStatusInfo? _filterStatusInfo;
    public FilterStatusInfo? FilterStatusInfo
    {
        get => _filterStatusInfo;
        set => SetProperty(ref _filterStatusInfo, value);
    }
    
    private RemoteUniitManagementSidePanelViewModel? _filterSidePanel;
    public RemoteUniitManagementSidePanelViewModel FilterSidePanel
    {
        get => _filterSidePanel;
        set => SetProperty(ref _filterSidePanel, value);
    }
    
    private ICommand? _excelExportCommand;
    public ICommand? ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwarding runs only when SetProperty returns true and QueryFilterVM exists, so
            // assigning the same command again does nothing.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM is not null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }
    
    private ICommand? _queryCommand;
    public ICommand? QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM is not null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }
}
