/*
 * Query filter state for the period analysis grouped by project and terminal company. It shares
 * the main view model singleton and copies a subset of the main filter's project list at
 * construction. It also holds two display checkboxes for completion and operation counts.
 */
using LanvoRix;
using FensaTia;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace NorveVio;

#region 통신현황 기간별 분석 표보기 조회필터 조건: 사업/단말기기준업체
public class QueryFilterByCommunicationStatusPeriodAnalyzeByProjectCompanyDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region Constructor
    public QueryFilterByCommunicationStatusPeriodAnalyzeByProjectCompanyDtoViewModel(
        ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "통신현황 기간별 분석 사업/단말기기준업체  Base DTO  VM";

        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;

        QueryFilterGroup = QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석 | QueryFilterGroupType.통신현황분석;

        // Keeps items that are IsDummy or not IsSelectAllDummy. Dummy entries therefore stay, and
        // a select-all entry is dropped unless it is also IsDummy; this differs from the
        // grid-window filter, which drops both kinds.
        var projectlist = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => i.IsDummy || !i.IsSelectAllDummy);
        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(projectlist);
        // First remaining project, or null if the filtered list is empty.
        SelectedTargetProject = TargetProjectList.FirstOrDefault();
    }
    #endregion Constructor

    #region Properties
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    #region 완결건수 표시
    private bool _isCompletionCountChecked = true;
    public bool IsCompletionCountChecked
    {
        get => _isCompletionCountChecked;
        set => SetProperty(ref _isCompletionCountChecked, value);
    }
    #endregion

    #region 가동건수 표시
    private bool _isOperationCountChecked = false;
    public bool IsOperationCountChecked
    {
        get => _isOperationCountChecked;
        set => SetProperty(ref _isOperationCountChecked, value);
    }
    #endregion

    #endregion Properties
}
#endregion
