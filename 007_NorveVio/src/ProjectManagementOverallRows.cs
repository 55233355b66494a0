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
}
