/*
 * Bindable holder for a project info object and an enumerable of per-company info objects, with no
 * derivation between them. The constructor only sets the WhoAmI label, and both lifecycle
 * overrides just forward to the base.
 */
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 사업정보 상세현황 정보 DTO  VM
/// </summary>
public class ProjectInfoDetailByCompanyDtoViewModel : ServiceBaseViewModel
{

    #region Constructor..
    public ProjectInfoDetailByCompanyDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업정보 상세현황 정보 DTO  VM";
    }
    #endregion Constructor..

    #region Property..
    /// <summary>
    /// 전체 사투업 정보
    /// </summary>
    public ProjectInfoDtoViewModel? ProjectInfo
    {
        get => _projectInfo;
        set => SetProperty(ref _projectInfo, value);
    }
    private ProjectInfoDtoViewModel? _projectInfo = default;

    /// <summary>
    /// 사업관리 회사  목록..
    /// </summary>
    public IEnumerable<ProjectCompanyInfoDtoViewModel>? ProjectCompayInfoList
    {
        get => _projectCompanyInfoList;
        set => SetProperty(ref _projectCompanyInfoList, value);
    }
    private IEnumerable<ProjectCompanyInfoDtoViewModel>? _projectCompanyInfoList;
    #endregion Property..

    #region Public Methods..
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Returns the base task directly rather than awaiting it, so whoever awaits the result sees
    /// the base task's completion and any exception it carries.
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    #endregion Public Methods..
}
