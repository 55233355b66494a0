/*
 * Builds a cascading filter for a GIS progress board: choosing a project rebuilds the company
 * list, choosing a company rebuilds the worker list from a shared worker source, and choosing a
 * worker sets IsWorkerSelect. The constructor takes the worker source and the non-dummy projects
 * from MainVM.QueryFilterByMeterUnitVM. It then selects the first project, which runs the whole
 * cascade before the date fields are set. The worker source must be assigned before that first
 * selection, because the company setter filters it.
 */
using LanvoRix;
using FensaTia;
using System.Collections.ObjectModel;

namespace NorveVio;

/// <summary>
/// 계량기자산관리 작업진행GIS상황판 화면 목록용 조회필터 DTO
/// </summary>
public class QueryFilterByMeterUnitWorkProgressGisBoardViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// MainVM
    /// </summary>
    public required ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 사용자정보
    /// </summary>
    public UserItemInfo? UserInfo { get; set; }

    /// <summary>
    /// 대상프로젝트 목록
    /// </summary>
    private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = [];

    /// <summary>
    /// Replacing this collection does not rebuild CompanyList; only a change of
    /// SelectedTargetProject does.
    /// </summary>
    public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
    {
        get => _targetProjectList;
        set => SetProperty(ref _targetProjectList, value);
    }

    /// <summary>
    /// Dummy 업체 제외 여부
    /// </summary>
    private bool _excludeDummyCompany;
    public bool ExcludeDummyCompany
    {
        get => _excludeDummyCompany;
        set => SetProperty(ref _excludeDummyCompany, value);
    }

    /// <summary>
    /// 프로젝트 선택
    /// </summary>
    private TreeViewItemByProjectInfoViewModel? _selectedTargetProject;
    public TreeViewItemByProjectInfoViewModel? SelectedTargetProject
    {
        get => _selectedTargetProject;
        set
        {
            // The cascade runs only when SetProperty reports a change, so reassigning the current
            // project leaves every list as it is.
            if (SetProperty(ref _selectedTargetProject, value))
            {
                // Both lists are cleared before refilling. Setting SelectedCompany to null resets
                // the worker list to the lone dummy entry until a company is chosen below.
                CompanyList.Clear();
                SelectedCompany = null;

                if (_selectedTargetProject is not null)
                {
                    // 프로젝트가 Dummy 항목이면, 모든 프로젝트와 업체 항목을 미 선택으로 변경
                    if (_selectedTargetProject.IsDummy)
                    {
                        // 모든 항목을 미 선택으로 변경
                        foreach (TreeViewItemByProjectInfoViewModel targetProject in TargetProjectList)
                        {
                            // Picking the dummy project clears IsSelected on every project and on
                            // each of its company children.
                            targetProject.IsSelected = false;

                            // Cast throws InvalidCastException if any child node is not a company
                            // item.
                            var companies = targetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (!companies.IsNullOrEmpty())
                            {
                                // 업체 목록도 미선택
                                companies.ForEach(i => i.IsSelected = false);
                            }
                        }

                        // 프로젝트 목록에서 업체정보 조회
                        if (!TargetProjectList.IsNullOrEmpty())
                        {
                            // 업체 계정인 경우 첫 프로젝트의 업체 목록 사용
                            if (AsCompanyRole)
                            {
                                // A company account sees only the first project's companies, with
                                // no de-duplication.
                                var allCompanies = TargetProjectList.First().ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!allCompanies.IsNullOrEmpty())
                                {
                                    CompanyList.AddRange(allCompanies);
                                    SelectedCompany = CompanyList.First();
                                }
                            }
                            else
                            {
                                // Other accounts see companies flattened from every project. The
                                // same company can appear under several projects.
                                var allCompanies = TargetProjectList
                                    .SelectMany(i => i.ChildrenNodeItems)
                                    .Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!allCompanies.IsNullOrEmpty())
                                {
                                    // DistinctBy keeps the first item for each BuildCompanyId. For
                                    // example, projects with companies {1,2} and {2,3} give 4 in
                                    // all and 3 distinct, and company 2 comes from the first
                                    // project.
                                    var distinctCompanies = allCompanies.DistinctBy(i => i.Payload.BuildCompanyId);
                                    LogUtil.AddLog($"All Company Count = {allCompanies.Count()} / Distinct Company Count = {distinctCompanies.Count()}");

                                    // Dummy 포함 여부에 따라 분기
                                    if (ExcludeDummyCompany)
                                    {
                                        // When dummy companies are excluded, the first company is
                                        // auto-selected. Otherwise the list is filled but
                                        // SelectedCompany stays null, so the worker list keeps
                                        // only the dummy.
                                        CompanyList.AddRange(distinctCompanies);
                                        SelectedCompany = CompanyList.First();
                                    }
                                    else
                                    {
                                        CompanyList.AddRange(distinctCompanies);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Dummy 항목이 아니면, 업체 목록을 선택한 프로젝트에서 조회
                        var projectChildrenCompanies = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                        // A project with no company children leaves CompanyList empty and the
                        // worker list at the dummy entry set by the earlier null assignment.
                        if (!projectChildrenCompanies.IsNullOrEmpty())
                        {
                            // 업체 계정인 경우
                            if (AsCompanyRole)
                            {
                                var distinctCompanies = projectChildrenCompanies.DistinctBy(i => i.Payload.BuildCompanyId);
                                LogUtil.AddLog($"AsCompanyRole Company Count = {projectChildrenCompanies.Count()} / Distinct Company Count = {distinctCompanies.Count()}");

                                CompanyList.AddRange(projectChildrenCompanies);
                                SelectedCompany = CompanyList.First();
                            }
                            else
                            {
                                CompanyList.AddRange(projectChildrenCompanies);
                                SelectedCompany = CompanyList.First();
                            }
                        }
                    }
                }

                // 선택한 대상 프로젝트 이름을 대상 프로젝트 하단 그룹에 표시
                SelectedTargetProjectListDisplayName = SelectedTargetProjectList
                    .Select(i => i.ProjectName)
                    .AggregatedPrint(true, ",", 1, "항목");
            }
        }
    }

    /// <summary>
    /// 업체(검침사) 목록
    /// </summary>
    private ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> _companyList = [];
    public ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
    {
        get => _companyList;
        set => SetProperty(ref _companyList, value);
    }

    /// <summary>
    /// 업체(검침사) 선택
    /// </summary>
    private TreeViewItemByProjectCompanyInfoViewModel? _selectedCompany;
    public TreeViewItemByProjectCompanyInfoViewModel? SelectedCompany
    {
        get => _selectedCompany;
        set
        {
            // The return value of SetProperty is ignored, so the worker list is rebuilt on every
            // assignment, even of the same company or null.
            SetProperty(ref _selectedCompany, value);

            // 검침원 미선택용 Dummy 항목
            TreeViewItemByUserInfoViewModel dummyWorker = new(null, null, "-----", false, false, true, false, null);

            // 검침원 목록
            MeterUnitWorkerList.Clear();
            // In each branch the dummy entry is added first and selected. The dropdown therefore
            // always opens on "-----", with any matching workers after it.
            if (_selectedCompany is not null)
            {
                // A worker matches when its Payload.CompanyID equals the company's BuildCompanyId.
                // For company 7, only workers whose CompanyID is 7 are kept.
                var workers = MeterUnitWorkerListSource
                    .Where(i => i.Payload.CompanyID == _selectedCompany.Payload.BuildCompanyId)
                    .ToList();
                if (!workers.IsNullOrEmpty())
                {
                    MeterUnitWorkerList.Add(dummyWorker);
                    MeterUnitWorkerList.AddRange(workers);
                    SelectedMeterUnitWorker = dummyWorker;
                }
                else
                {
                    MeterUnitWorkerList.Add(dummyWorker);
                    SelectedMeterUnitWorker = dummyWorker;
                }
            }
            else
            {
                MeterUnitWorkerList.Add(dummyWorker);
                SelectedMeterUnitWorker = dummyWorker;
            }
            
        }
    }

    /// <summary>
    /// 검침원(검침효율) 목록
    /// </summary>
    private ObservableCollection<TreeViewItemByUserInfoViewModel> _meterUnitWorkerList = [];
    public ObservableCollection<TreeViewItemByUserInfoViewModel> MeterUnitWorkerList
    {
        get => _meterUnitWorkerList;
        set => SetProperty(ref _meterUnitWorkerList, value);
    }

    /// <summary>
    /// 현재 선택한 검침원(검침효율) 항목 표시
    /// </summary>
    private TreeViewItemByUserInfoViewModel? _selectedMeterUnitWorker;
    public TreeViewItemByUserInfoViewModel? SelectedMeterUnitWorker
    {
        get => _selectedMeterUnitWorker;
        set
        {
            // Selecting the dummy entry resets StartDate to today and clears IsWorkerSelect. Any
            // other value, null included, sets IsWorkerSelect to true.
            if (SetProperty(ref _selectedMeterUnitWorker, value))
            {
                if (_selectedMeterUnitWorker is not null && _selectedMeterUnitWorker.IsDummy)
                {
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

    /// <summary>
    /// 검침원 선택 여부
    /// </summary>
    private bool _IsWorkerSelect;
    public bool IsWorkerSelect
    {
        get => _IsWorkerSelect;
        set => SetProperty(ref _IsWorkerSelect, value);
    }



    /// <summary>
    /// No SetsRequiredMembers here, so callers must set MainVM in an object initializer, and that
    /// init value replaces the one assigned in this constructor.
    /// </summary>
    public QueryFilterByMeterUnitWorkProgressGisBoardViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "작업진행 GIS상황판 VM";
        this.MainVM = ViewModelMain.Instance;

        // QueryFilterByMeterUnitVM 에서 가져온 검침원 목록
        this.MeterUnitWorkerListSource = this.MainVM.QueryFilterByMeterUnitVM.MeterUnitWorkerListSource;

        // 대상 프로젝트 목록, Dummy 항목 제외
        var filterTargetProjectList = this.MainVM.QueryFilterByMeterUnitVM.TargetProjectList
            .Where(i => !i.IsDummy && !i.IsSelectAllDummy);
        // Items flagged IsDummy or IsSelectAllDummy are dropped, so the first project chosen below
        // is a real project. An empty result gives a null selection and only the dummy worker.
        TargetProjectList = new(filterTargetProjectList);

        // This assignment runs the cascade in the SelectedTargetProject setter, which ends by
        // selecting the dummy worker and setting StartDate. The date lines below then set
        // StartDate again.
        SelectedTargetProject = TargetProjectList.FirstOrDefault();

        // 조회조건필터 상단 부가 UI - 시작
        QueryFilterGroupTitle = "조회조건";

        // 날짜 필터 UI - 시작
        var nowDate = DateTime.Today;
        DayRangeMax = 365;
        // The chained assignment gives SelectableDayRangeMaxOrg and SelectableDayRangeMax the same
        // 365 as DayRangeMax.
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;

        // 시작일은 DayRangeMax 만큼 이전 소급
        DateTimeRangeStart = nowDate.AddDays(-SelectableDayRangeMaxOrg);

        // The selectable range ends with today, and the initial selection covers today only.
        DateTimeRangeEnd = nowDate.EndOfDay();
        StartDate = nowDate;
        EndDate = nowDate.EndOfDay();

        UseDateFixed = true;
        
    }
}
