/*
 * Holds one project's table columns for binding, each beside an IsChangedBy flag that only callers
 * set. ProjectName and Memo also raise IsDirty when they change, and assigning BudgetItems
 * recomputes TotalBudgetCost. CompanyList is created lazily and keeps a quick-search index keyed
 * by each company's ProjectCompanyMapId as items arrive. Destroyed calls Dispose, which drops the
 * manager info, empties the budget items and disposes each company before the base class disposes.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class ProjectInfoDtoViewModel : ServiceBaseViewModel
{
    public ProjectInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업정보 DTO  VM";
    }


    #region 테이블 컬럼
    /// <summary>
    /// Each column property has a matching IsChangedBy flag; setting the column never sets the
    /// flag, so change tracking is up to the caller.
    /// </summary>
    private int _projectId = 0;
    public int ProjectId
    {
        get => _projectId;
        set => SetProperty(ref _projectId, value);
    }

    private bool _isChangedByProjectId = false;
    public bool IsChangedByProjectId
    {
        get => _isChangedByProjectId;
        set => SetProperty(ref _isChangedByProjectId, value);
    }

    /// <summary>
    /// The field initializer runs for each new instance, so every project starts with its own
    /// generated key until a loaded value replaces it.
    /// </summary>
    private string _projectKey = Util.CreateUniqueKeyOnUUID();
    public string ProjectKey
    {
        get => _projectKey;
        set => SetProperty(ref _projectKey, value);
    }

    private bool _isChangedByProjectKey = false;
    public bool IsChangedByProjectKey
    {
        get => _isChangedByProjectKey;
        set => SetProperty(ref _isChangedByProjectKey, value);
    }

    private string _projectName = default(string);
    public string ProjectName
    {
        get => _projectName;
        set
        {
            // IsDirty is raised only when SetProperty reports a change, so assigning the same name
            // again leaves it alone; nothing in this class sets it back to false.
            if (SetProperty(ref _projectName, value))
            {
                IsDirty = true;
            }
        }
    }

    private bool _isChangedByProjectName = false;
    public bool IsChangedByProjectName
    {
        get => _isChangedByProjectName;
        set => SetProperty(ref _isChangedByProjectName, value);
    }

    private string _projectDesc = default(string);
    public string ProjectDesc
    {
        get => _projectDesc;
        set => SetProperty(ref _projectDesc, value);
    }

    private bool _isChangedByProjectDesc = false;
    public bool IsChangedByProjectDesc
    {
        get => _isChangedByProjectDesc;
        set => SetProperty(ref _isChangedByProjectDesc, value);
    }

    private ProjectType _projectType = default;
    public ProjectType ProjectType
    {
        get => _projectType;
        set => SetProperty(ref _projectType, value);
    }

    private bool _isChangedByProjectType = false;
    public bool IsChangedByProjectType
    {
        get => _isChangedByProjectType;
        set => SetProperty(ref _isChangedByProjectType, value);
    }

    private ProgressStatus _progressStatus = default;
    public ProgressStatus ProgressStatus
    {
        get => _progressStatus;
        set => SetProperty(ref _progressStatus, value);
    }

    private bool _isChangedByProgressStatus = false;
    public bool IsChangedByProgressStatus
    {
        get => _isChangedByProgressStatus;
        set => SetProperty(ref _isChangedByProgressStatus, value);
    }

    private string _contractInfo = default(string);
    public string ContractInfo
    {
        get => _contractInfo;
        set => SetProperty(ref _contractInfo, value);
    }

    private bool _isChangedByContractInfo = false;
    public bool IsChangedByContractInfo
    {
        get => _isChangedByContractInfo;
        set => SetProperty(ref _isChangedByContractInfo, value);
    }

    /// <summary>
    /// Dates start at DateTime's default, MinValue, until assigned.
    /// </summary>
    private DateTime _startDate = default;
    public DateTime StartDate
    {
        get => _startDate;
        set => SetProperty(ref _startDate, value);
    }

    private bool _isChangedByStartDate = false;
    public bool IsChangedByStartDate
    {
        get => _isChangedByStartDate;
        set => SetProperty(ref _isChangedByStartDate, value);
    }

    private DateTime _endDate = default;
    public DateTime EndDate
    {
        get => _endDate;
        set => SetProperty(ref _endDate, value);
    }

    private bool _isChangedByEndDate = false;
    public bool IsChangedByEndDate
    {
        get => _isChangedByEndDate;
        set => SetProperty(ref _isChangedByEndDate, value);
    }

    private DateTime _contractDate = default;
    public DateTime ContractDate
    {
        get => _contractDate;
        set => SetProperty(ref _contractDate, value);
    }

    private bool _isChangedByContractDate = false;
    public bool IsChangedByContractDate
    {
        get => _isChangedByContractDate;
        set => SetProperty(ref _isChangedByContractDate, value);
    }

    private DateTime _completeDueDate = default;
    public DateTime CompleteDueDate
    {
        get => _completeDueDate;
        set => SetProperty(ref _completeDueDate, value);
    }

    private bool _isChangedByCompleteDueDate = false;
    public bool IsChangedByCompleteDueDate
    {
        get => _isChangedByCompleteDueDate;
        set => SetProperty(ref _isChangedByCompleteDueDate, value);
    }

    private DateTime _completeDate = default;
    public DateTime CompleteDate
    {
        get => _completeDate;
        set => SetProperty(ref _completeDate, value);
    }

    private bool _isChangedByCompleteDate = false;
    public bool IsChangedByCompleteDate
    {
        get => _isChangedByCompleteDate;
        set => SetProperty(ref _isChangedByCompleteDate, value);
    }

    private IEnumerable<BudgetItemInfo> _budgetItems;
    public IEnumerable<BudgetItemInfo> BudgetItems
    {
        get => _budgetItems;
        set
        {
            // The total is recomputed only when SetProperty accepts a new value. Null or empty
            // sets it to 0; otherwise it sums BudgetCost, e.g. costs 100 and 250.5 give 350.5.
            // Items added to or edited inside the current collection are not counted until the
            // property is assigned again.
            if (SetProperty(ref _budgetItems, value))
            {
                if (_budgetItems.IsNullOrEmpty())
                {
                    TotalBudgetCost = 0;
                    return;
                }
                TotalBudgetCost = _budgetItems.Sum(i => i.BudgetCost);
            }
        }
    }

    private bool _isChangedByBudgetItems = false;
    public bool IsChangedByBudgetItems
    {
        get => _isChangedByBudgetItems;
        set => SetProperty(ref _isChangedByBudgetItems, value);
    }

    /// <summary>
    /// TotalBudgetCost also has a public setter, so a direct assignment is overwritten the next
    /// time BudgetItems changes.
    /// </summary>
    private double _totalBudgetCost = 0.0;
    public double TotalBudgetCost
    {
        get => _totalBudgetCost;
        set => SetProperty(ref _totalBudgetCost, value);
    }

    private bool _isChangedByTotalBudgetCost = false;
    public bool IsChangedByTotalBudgetCost
    {
        get => _isChangedByTotalBudgetCost;
        set => SetProperty(ref _isChangedByTotalBudgetCost, value);
    }

    private int _suyonggaCount = default;
    public int SuyonggaCount
    {
        get => _suyonggaCount;
        set => SetProperty(ref _suyonggaCount, value);
    }

    private bool _isChangedBySuyonggaCount = false;
    public bool IsChangedBySuyonggaCount
    {
        get => _isChangedBySuyonggaCount;
        set => SetProperty(ref _isChangedBySuyonggaCount, value);
    }

    private int _contractCount = default;
    public int ContractCount
    {
        get => _contractCount;
        set => SetProperty(ref _contractCount, value);
    }

    private bool _isChangedByContractCount = false;
    public bool IsChangedByContractCount
    {
        get => _isChangedByContractCount;
        set => SetProperty(ref _isChangedByContractCount, value);
    }

    private int _installCount = default;
    public int InstallCount
    {
        get => _installCount;
        set => SetProperty(ref _installCount, value);
    }

    private bool _isChangedByInstallCount = false;
    public bool IsChangedByInstallCount
    {
        get => _isChangedByInstallCount;
        set => SetProperty(ref _isChangedByInstallCount, value);
    }

    private int _registeredCount = default;
    public int RegisteredCount
    {
        get => _registeredCount;
        set => SetProperty(ref _registeredCount, value);
    }

    private bool _isChangedByRegisteredCount = false;
    public bool IsChangedByRegisteredCount
    {
        get => _isChangedByRegisteredCount;
        set => SetProperty(ref _isChangedByRegisteredCount, value);
    }

    private string _areaDesc = default;
    /// <summary>
    /// 사업 지역명
    /// </summary>
    public string AreaDesc
    {
        get => _areaDesc;
        set => SetProperty(ref _areaDesc, value);
    }

    private bool _isChangedByAreaDesc = false;
    public bool IsChangedByAreaDesc
    {
        get => _isChangedByAreaDesc;
        set => SetProperty(ref _isChangedByAreaDesc, value);
    }

    /// <summary>
    /// Starts as a new PersonInChargeViewModel, so it is non-null until Dispose sets it to null.
    /// </summary>
    private PersonInChargeViewModel _projectManagerInfo = new PersonInChargeViewModel();
    public PersonInChargeViewModel ProjectManagerInfo
    {
        get => _projectManagerInfo;
        set => SetProperty(ref _projectManagerInfo, value);
    }

    private bool _isChangedByProjectManagerInfo = false;
    public bool IsChangedByProjectManagerInfo
    {
        get => _isChangedByProjectManagerInfo;
        set => SetProperty(ref _isChangedByProjectManagerInfo, value);
    }

    private string _memo = default(string);
    public string Memo
    {
        get => _memo;
        set
        {
            if (SetProperty(ref _memo, value))
            {
                IsDirty = true;
            }
        }
    }

    private bool _isChangedByMemo = false;
    public bool IsChangedByMemo
    {
        get => _isChangedByMemo;
        set => SetProperty(ref _isChangedByMemo, value);
    }


    private QuarelixObservableCollection<ProjectCompanyInfoDtoViewModel> _companyList;
    public QuarelixObservableCollection<ProjectCompanyInfoDtoViewModel> CompanyList
    {
        // There is no setter: the collection is built on first read and the same instance is
        // returned afterward, so bindings can hold on to it.
        get
        {
            if (_companyList == null)
            {
                _companyList = new QuarelixObservableCollection<ProjectCompanyInfoDtoViewModel>()
                {
                    IsKeyHashEnabled = true
                };
                _companyList.CollectionChanged += (sender, e) =>
                {
                    // Only events that carry NewItems update the index; each new company is paired
                    // with its ProjectCompanyMapId as read at that moment, so a map id changed
                    // later is not re-keyed here.
                    if (e.NewItems != null)
                    {
                        //변경 발생시 업체 ProjectCompanyMapId 기준으로 업체 리스트 수정
                        var changedItems = e.NewItems.Cast<ProjectCompanyInfoDtoViewModel>().Select(i => (i.ProjectCompanyMapId, i));
                        _companyList.UpdateQuickSearchDictionary(e.Action, changedItems);
                    }
                };
            }
            return _companyList;
        }
    }
    #endregion


    /// <summary>
    /// Lifecycle overrides forward to the base, passing on the original caller's name.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// Runs this class's Dispose before base.Destroyed, so the companies and budget items are
    /// released first.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    #region Disposable

    protected override void Dispose(bool disposing)
    {
        // Guarded by disposedValue so a second call skips the clean-up; base.Dispose is called
        // either way.
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Dispose managed state (managed objects)
                ProjectManagerInfo = null;
                // Assigning null goes through the BudgetItems setter, which also resets
                // TotalBudgetCost to 0.
                if (BudgetItems.IsNullOrEmpty() == false)
                {
                    (BudgetItems as IList)?.Clear();
                    BudgetItems = null;
                }

                // Reading CompanyList here creates the collection if it was never touched. Each
                // company is disposed before the list is emptied, and null entries are skipped.
                if (CompanyList.IsNullOrEmpty() == false)
                {
                    foreach (var item in CompanyList)
                    {
                        item?.Dispose();
                    }
                    (CompanyList as IList)?.Clear();
                }
            }
        }
        base.Dispose(disposing);
    }

    #endregion
}
