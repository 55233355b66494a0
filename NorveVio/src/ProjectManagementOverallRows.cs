using LanvoRix;
using DorleZo;
using ObvoTo;
using PellaRen;

namespace NorveVio;

/// <summary>
/// The rows of the project status overview (0x1393) of a category (project, company, communication type, protocol),
/// as the list the category screens show (install-count trend, comm-termination targets), each with the count the
/// screen is about; the row's overview is its payload, for which the screens' links open what the project status
/// overview's same-named links open (ProjectManagementOverallViewModel).
/// </summary>
public static class ProjectManagementOverallRows
{
    public static async Task<IEnumerable<SelectableItemViewModel>> QueryAsync(ManagementCategoryFillter? category, Func<ProjectManagementOverallBaseDtoViewModel, int> count)
    {
        var target = category switch
        {
            ManagementCategoryFillter.ByCompany => ProjectStatusOverviewTarget.단말기업체,
            ManagementCategoryFillter.ByCommunicationType => ProjectStatusOverviewTarget.통신타입,
            ManagementCategoryFillter.ByProtocol => ProjectStatusOverviewTarget.프로토콜,
            _ => ProjectStatusOverviewTarget.사업구분,
        };
        var result = await ViewModelMain.Instance.OverallDataQueryProjectManagement(target, showMessagePopup: true);
        if (!result.QueryResult.IsSuccess)
        {
            return [];
        }
        var data = result.ResultData;
        IEnumerable<(string Name, ProjectManagementOverallBaseDtoViewModel Row)> rows = target switch
        {
            ProjectStatusOverviewTarget.단말기업체 => data.DataByRemoteUnitCompany.Select(i => (i.CompanyName, (ProjectManagementOverallBaseDtoViewModel)i)),
            ProjectStatusOverviewTarget.통신타입 => data.DataByCommunicationType.Select(i => (i.IspCommType.GetDisplayAttributeInfo(), (ProjectManagementOverallBaseDtoViewModel)i)),
            ProjectStatusOverviewTarget.프로토콜 => data.DataByProtocolType.Select(i => (i.ProtocolType.GetDisplayAttributeInfo(), (ProjectManagementOverallBaseDtoViewModel)i)),
            _ => data.DataByProject.Select(i => (i.ProjectName, (ProjectManagementOverallBaseDtoViewModel)i)),
        };
        return rows.Select(r => new SelectableItemViewModel<ProjectManagementOverallBaseDtoViewModel>(r.Name, false, r.Row, itemValue: count(r.Row), unit: "건")).ToList();
    }
    /// <summary>The rows' overviews to the project status overview's Excel sheet of the category.</summary>
    public static void ExcelExport(ManagementCategoryFillter? category, IEnumerable<SelectableItemViewModel>? rows)
        => UtilExcel.ProjectManagementExcelExport(category ?? ManagementCategoryFillter.ByProject, (rows ?? []).OfType<SelectableItemViewModel<ProjectManagementOverallBaseDtoViewModel>>().Select(r => r.Payload).ToList());

    // What the project status overview's same-named links open for a row of its category, opened through the screen's
    // own overlay; a row of another category opens nothing.
    public static async Task InstallStatusLinkAsync(IOverlay overlay, object? row)
    {
        if (row is ProjectManagementOverallByProjectDtoViewModel overallByProject)
            await overlay.RequestMenu(MenuType.설치현황상세내역, loadParam: new InstallStatusDetailHistoryQueryParameterDtoViewModel(null) { SelectedProjectId = overallByProject.ProjectId });
    }
    /// <summary>Users in the company role get no work board, as on the overview.</summary>
    public static async Task WorkBoardLinkAsync(IOverlay overlay, object? row)
    {
        if (row is ProjectManagementOverallByProjectDtoViewModel overallByProject && !ViewModelMain.Instance.AppConfig.UserInfo.AsCompanyRole)
            await overlay.RequestMenu(MenuType.사업관리업무게시판, loadParam: overallByProject.ProjectId);
    }
    /// <summary>The asset screen filtered to the row's company (by its id as ItemCode), communication type or protocol.</summary>
    public static async Task AssetManagementLinkAsync(IOverlay overlay, object? row)
    {
        (FilterStatusInfo Filter, ManagementCategoryFillter Category)? link = row switch
        {
            ProjectManagementOverallByCompanyDtoViewModel c => (new FilterStatusInfo { ItemName = c.CompanyName, ItemCode = c.BuildCompanyId.ToString(), IsChecked = true }, ManagementCategoryFillter.ByCompany),
            ProjectManagementOverallByCommunicationTypeDtoViewModel t => (new FilterStatusInfo { ItemName = t.IspCommType.GetDisplayAttributeInfo<IspCommType>(), ItemId = (int)t.IspCommType, IsChecked = true }, ManagementCategoryFillter.ByCommunicationType),
            ProjectManagementOverallByProtocolDtoViewModel p => (new FilterStatusInfo { ItemName = p.ProtocolType.GetDisplayAttributeInfo<ProtocolType>(), ItemId = (int)p.ProtocolType, IsChecked = true }, ManagementCategoryFillter.ByProtocol),
            _ => null,
        };
        if (link is { } l)
            await overlay.RequestMenu(MenuType.원격단말기자산관리, loadParam: new RemoteUnitAssetManagementQueryParameterDtoViewModel(null) { FilterStatusInfo = l.Filter, ManagementCategoryFillterType = l.Category });
    }
    public static async Task UnitCostManagementLinkAsync(IOverlay overlay, object? row)
    {
        if (row is ProjectManagementOverallByCommunicationTypeDtoViewModel overallByCommType)
            await overlay.RequestMenu(MenuType.통신비단가관리, loadParam: new List<object> { overallByCommType.IspCommType });
    }
    public static async Task UnsubscribeManagementLinkAsync(IOverlay overlay, object? row)
    {
        if (row is ProjectManagementOverallByCommunicationTypeDtoViewModel overallByCommType)
            await overlay.RequestMenu(MenuType.관리필요단말기현황, loadParam: new Tuple<MenuType, IspCommType>(MenuType.관리필요단말기현황, overallByCommType.IspCommType));
    }
    /// <summary>The utility, owned by the screen, set to the row's protocol and its communication types (the first one chosen).</summary>
    public static async Task ParsingUtilLinkAsync(IOverlay overlay, ViewModelBase owner, object? row)
    {
        if (row is ProjectManagementOverallByProtocolDtoViewModel overallByProtocol)
        {
            var ispCommTypeList = overallByProtocol.IspCommTypeList;
            OriginalCommunicationVerificationUtilViewModel parameter = new(owner) { SelectedProotocolTypes = overallByProtocol.ProtocolType };
            if (!ispCommTypeList.IsNullOrEmpty())
            {
                if (ispCommTypeList.Count() > 1)
                    parameter.IspCommTypes = ispCommTypeList;
                parameter.SelectedIspCommTypes = ispCommTypeList.FirstOrDefault();
            }
            await overlay.RequestMenu(MenuType.통신원본검증유틸, parameter);
        }
    }
}
