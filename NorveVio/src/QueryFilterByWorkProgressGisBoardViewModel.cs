/*
 * Drives a cascading project, company and worker filter for a GIS work-progress board. Choosing a
 * project rebuilds CompanyList. For the dummy project, this either takes the first project's
 * companies or merges all projects' companies by BuildCompanyId. Choosing a company rebuilds
 * RemoteUnitWorkerList from RemoteUnitWorkerListSource, with a "-----" placeholder node first.
 * Choosing the placeholder resets StartDate and clears IsWorkerSelect. The constructor loads real
 * projects, selects the one with the latest start date, and sets a 365-day window ending today.
 */
using LanvoRix;
using FensaTia;
using System.Collections.ObjectModel;

namespace NorveVio;

/// <summary>
/// 작업진행 GIS상황판 조회 필터 VM
/// </summary>
public class QueryFilterByWorkProgressGisBoardViewModel : QueryFilterBaseDtoViewModel
{
    #region 의존성 주입

    public ViewModelMain MainVM { get; init; }

    #endregion

    /// <summary>
    /// 조회조건
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    #region Field

    private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = [];

    private ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> _companyList = [];

    private ObservableCollection<TreeViewItemByUserInfoViewModel> _remoteUnitWorkerList = [];

    /// <summary>
    /// peldabex 옵션 필드
    /// </summary>
    private bool _excludeDummyCompany;

    private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

    private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;

    private TreeViewItemByUserInfoViewModel _selectedRemoteUnitWorker;

    /// <summary>
    /// Becomes true when a non-placeholder worker is chosen and false when the placeholder is
    /// chosen; views can bind to it.
    /// </summary>
    private bool _IsWorkerSelect;

    #endregion

    #region Property

    public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
    {
        get { return _targetProjectList; }
        set { SetProperty(ref _targetProjectList, value); }
    }

    /// <summary>
    /// peldabex 옵션 프로퍼티
    /// </summary>
    public bool ExcludeDummyCompany
    {
        get { return _excludeDummyCompany; }
        set { SetProperty(ref _excludeDummyCompany, value); }
    }

    public TreeViewItemByProjectInfoViewModel SelectedTargetProject
    {
        get { return _selectedTargetProject; }
        set
        {
            // Nulling SelectedCompany next also resets the worker list to just the placeholder,
            // through that property's setter.
            if (SetProperty(ref _selectedTargetProject, value))
            {
                CompanyList.Clear();
                SelectedCompany = null;

                if (_selectedTargetProject is not null)
                {
                    // For the dummy project, every project node and its company children are first
                    // deselected, so no earlier tree ticks carry over.
                    if (_selectedTargetProject.IsDummy)
                    {
                        foreach (var targetNode in TargetProjectList)
                        {
                            targetNode.IsSelected = false;

                            // Cast throws InvalidCastException if any child is not a company node.
                            var companyNodes = targetNode.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!companyNodes.IsNullOrEmpty())
                            {
                                companyNodes.ForEach((i) => i.IsSelected = false);
                            }
                        }

                        if (!TargetProjectList.IsNullOrEmpty())
                        {
                            // In company-role mode, only the first project's companies are
                            // offered, and the first one is selected.
                            if (AsCompanyRole)
                            {
                                var source =
                                    TargetProjectList.First()
                                    .ChildrenNodeItems
                                    .Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                                if (!source.IsNullOrEmpty())
                                {
                                    CompanyList.AddRange(source);

                                    SelectedCompany = CompanyList.First();
                                }
                            }
                            else
                            {
                                // Otherwise companies are flattened across all projects.
                                // DistinctBy keeps the first node for each BuildCompanyId, so two
                                // projects that share company 7 yield one entry.
                                var source =
                                    TargetProjectList.SelectMany(i => i.ChildrenNodeItems)
                                    .Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                                if (!source.IsNullOrEmpty())
                                {
                                    var distinctedList = source.DistinctBy(i => i.Payload.BuildCompanyId);

                                    // Count() enumerates both sequences, which is why this log
                                    // line costs a full pass over the children.
                                    LogUtil.AddLog($"All Company Count = {source.Count()} / Distinct Company Count = {distinctedList.Count()}");

                                    // Only with ExcludeDummyCompany set is a company preselected;
                                    // otherwise SelectedCompany stays null and the worker list
                                    // holds only the placeholder.
                                    if (ExcludeDummyCompany)
                                    {
                                        CompanyList.AddRange(distinctedList);

                                        SelectedCompany = CompanyList.First();
                                    }
                                    else
                                    {
                                        CompanyList.AddRange(distinctedList);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        var source = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                        if (!source.IsNullOrEmpty())
                        {
                            if (AsCompanyRole)
                            {
                                // The distinct list here feeds only the log line; CompanyList
                                // receives source as is.
                                var list = source.DistinctBy(i => i.Payload.BuildCompanyId);

                                LogUtil.AddLog($"AsCompanyRole Company Count = {source.Count()} / Distinct Company Count = {list.Count()}");

                                CompanyList.AddRange(source);

                                SelectedCompany = CompanyList.First();
                            }
                            else
                            {
                                // Both branches select the first company, which triggers the
                                // worker-list rebuild.
                                CompanyList.AddRange(source);

                                SelectedCompany = CompanyList.First();
                            }
                        }
                    }
                }

                SelectedTargetProjectListDisplayName =
                    SelectedTargetProjectList
                    .Select(i => i.ProjectName)
                    .AggregatedPrint(true, ",");
            }
        }
    }

    public ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
    {
        get { return _companyList; }
        set { SetProperty(ref _companyList, value); }
    }

    public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
    {
        get { return _selectedCompany; }
        set
        {
            // The rebuild below runs on every assignment, even the same company, so reassigning
            // resets the worker selection to the placeholder.
            SetProperty(ref _selectedCompany, value);

            // A new placeholder node is created per call and becomes the list's first entry and
            // default selection.
            TreeViewItemByUserInfoViewModel dummyNode = new(null, null, "-----", false, false, true);

            RemoteUnitWorkerList.Clear();

            if (_selectedCompany is not null)
            {
                // Workers match when their Payload.CompanyID equals the company's BuildCompanyId;
                // ToList materialises the match once.
                var source =
                    RemoteUnitWorkerListSource
                    .Where(i => i.Payload.CompanyID == _selectedCompany.Payload.BuildCompanyId)
                    .ToList();

                // Every path adds and selects the placeholder; only a non-empty match also appends
                // the workers.
                if (!source.IsNullOrEmpty())
                {
                    RemoteUnitWorkerList.Add(dummyNode);
                    RemoteUnitWorkerList.AddRange(source);

                    SelectedRemoteUnitWorker = dummyNode;
                }
                else
                {
                    RemoteUnitWorkerList.Add(dummyNode);

                    SelectedRemoteUnitWorker = dummyNode;
                }
            }
            else
            {
                RemoteUnitWorkerList.Add(dummyNode);

                SelectedRemoteUnitWorker = dummyNode;
            }
        }
    }

    public ObservableCollection<TreeViewItemByUserInfoViewModel> RemoteUnitWorkerList
    {
        get { return _remoteUnitWorkerList; }
        set { SetProperty(ref _remoteUnitWorkerList, value); }
    }

    public TreeViewItemByUserInfoViewModel SelectedRemoteUnitWorker
    {
        get { return _selectedRemoteUnitWorker; }
        set
        {
            if (SetProperty(ref _selectedRemoteUnitWorker, value))
            {
                // A null selection falls to the else branch and sets IsWorkerSelect to true.
                if (_selectedRemoteUnitWorker != null && _selectedRemoteUnitWorker.IsDummy)
                {
                    // StartDate returns to the start of today whenever the placeholder is chosen.
                    StartDate = DateTime.Today;

                    IsWorkerSelect = false;
                }
                else
                {
                    IsWorkerSelect = true;
                }
            }
        }
    }

    public bool IsWorkerSelect
    {
        get { return _IsWorkerSelect; }
        set { SetProperty(ref _IsWorkerSelect, value); }
    }
    #endregion

    public QueryFilterByWorkProgressGisBoardViewModel(ViewModelBase parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "작업진행 GIS상황판 VM";

        MainVM = ViewModelMain.Instance;

        var source = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);

        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(source);

        // Picks the project with the latest Payload.StartDate; an empty list yields null.
        SelectedTargetProject = TargetProjectList.OrderByDescending(c => c.Payload.StartDate).FirstOrDefault();

        // Worker data is taken from the install-status detail filter, not the remote-unit filter
        // used for projects.
        RemoteUnitWorkerListSource = MainVM.QueryFilterByInstallStatusDetailVM.RemoteUnitWorkerListSource;

        QueryFilterGroupTitle = "조회조건";

        var now = DateTime.Today;

        DayRangeMax = 365;
        // Both selectable limits copy DayRangeMax, so they start at 365.
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;

        // The allowed range spans 365 days back from today to the end of today, and the initial
        // selection is just today.
        DateTimeRangeStart = now.AddDays(-SelectableDayRangeMaxOrg);
        DateTimeRangeEnd = now.EndOfDay();

        StartDate = now;
        EndDate = now.EndOfDay();
    }
}
