/*
 * Holds the filter for the remote-terminal registration list. The constructor seeds its company
 * and ISP communication-type choices from MainVM.QueryFilterByRemoteUnitVM and selects the first
 * of each. It also sets an initial window running from one month before today through the end of
 * today. The display-type choices leave out the 전체 member.
 */
using LanvoRix;
using FensaTia;
using System.Collections.ObjectModel;

namespace NorveVio;

/// <summary>
/// 단말기자산관리 관리필요 - 원격단말기 등록관리 화면 목록용 조회필터 DTO
/// </summary>
public class QueryFilterByRemoteUnitRegistManagementDtoViewModel : QueryFilterBaseDtoViewModel
{
    private string? _workerName;
    /// <summary>
    /// 작업자
    /// </summary>
    public string? WorkerName
    { 
        get => _workerName;
        set => SetProperty(ref _workerName, value);
    }
    
    /// <summary>
    /// Where is deferred, so the 전체 filter runs again on each enumeration. The selection below
    /// starts at the enum's default value.
    /// </summary>
    private IEnumerable<DisplayType> _displayTypeList = Enum.GetValues<DisplayType>().Where(c => c != DisplayType.전체);
    /// <summary>
    /// 표출 유무
    /// </summary>
    public IEnumerable<DisplayType> DisplayTypeList
    {
        get => _displayTypeList;
        set => SetProperty(ref _displayTypeList, value);
    }

    private DisplayType _selectedDisplayType;
    /// <summary>
    /// 표출 유무
    /// </summary>
    public DisplayType SelectedDisplayType
    {
        get => _selectedDisplayType;
        set => SetProperty(ref _selectedDisplayType, value);
    }

    /// <summary>
    /// The constructor assigns MainVM, so callers need no object initializer.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public QueryFilterByRemoteUnitRegistManagementDtoViewModel(ViewModelBase? parentViewModel = null) :
        base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "원격단말기 등록관리 조회필터 DTO  VM";
        MainVM = ViewModelMain.Instance;

        QueryFilterGroup = QueryFilterGroupType.원격단말기등록현황;

        DateTitle = "등록기간";

        var now = DateTime.Now.StartOfDay();

        DayRangeMax = 186;
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
        
        // AddMonths clamps the day, so a start on day 31 lands on the last day of a shorter
        // previous month.
        StartDate = now.AddMonths(-1);
        EndDate = now.EndOfDay();

        var vmCompanyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>(MainVM.QueryFilterByRemoteUnitVM.CompanyList);
        // Companies are appended to the inherited CompanyList, so anything the base class put
        // there stays ahead of them.
        CompanyList.AddRange(vmCompanyList);

        // FirstOrDefault leaves the selection null when the source list is empty.
        SelectedCompany = CompanyList.FirstOrDefault();

        var vmIspCommTypeList = new ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel>(MainVM.QueryFilterByRemoteUnitVM.IspCommTypeList);
        // Unlike CompanyList, the ISP list is replaced by a new collection rather than appended
        // to.
        IspCommTypeList = vmIspCommTypeList;

        SelectedIspCommType = IspCommTypeList.FirstOrDefault();
    }

    /// <summary>
    /// MainVM
    /// </summary>
    public required ViewModelMain MainVM { get; init; }
}
