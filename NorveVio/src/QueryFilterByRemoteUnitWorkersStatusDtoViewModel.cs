/*
 * Holds the filter state for a per-worker job-status query. The constructor sets up two date
 * windows and copies the worker source and the project list from the main view model's remote-unit
 * filter, leaving out dummy and select-all project entries. It then selects the first project.
 * Changing the project clears the company list and company selection and rebuilds a comma-joined
 * display name. Both async status methods act only when given a company DTO: they query that
 * company's worker status, log any exception, and clear LogStr on every exit path.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.ObjectModel;

namespace NorveVio;

/// <summary>
/// 계량기작업자별작업현황 조회 필터 DTO VM
/// </summary>
public class QueryFilterByRemoteUnitWorkersStatusDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region 의존성 주입

    /// <summary>
    /// Set by the constructor to the shared ViewModelMain.Instance; an object initializer runs
    /// after the constructor, so it could replace that value.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    #endregion

    /// <summary>
    /// 조회조건
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    #region Field

    /// <summary>
    /// Starts empty so bindings have a collection before the constructor assigns the filtered
    /// project list.
    /// </summary>
    private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = [];

    /// <summary>
    /// peldabex 옵션 필드
    /// </summary>
    private bool _excludeDummyCompany;

    private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

    /// <summary>
    /// Enum.GetValues returns every ReqDateType member, ordered by underlying value.
    /// </summary>
    private IEnumerable<ReqDateType> _reqDateTypeList = Enum.GetValues<ReqDateType>();

    private ReqDateType _selectedReqDateType;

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
            // The body runs only when SetProperty reports a real change, so reassigning the same
            // project keeps the current company selection.
            if (SetProperty(ref _selectedTargetProject, value))
            {
                // The list is cleared before SelectedCompany is nulled, so companies from the
                // previous project stay out of the list.
                CompanyList.Clear();
                SelectedCompany = null;

                // The display name comes from SelectedTargetProjectList, not from the single
                // selected project; names are joined with commas.
                SelectedTargetProjectListDisplayName =
                    SelectedTargetProjectList
                    .Select(i => i.ProjectName)
                    .AggregatedPrint(true, ",");
            }
        }
    }

    public IEnumerable<ReqDateType> ReqDateTypeList
    {
        get { return _reqDateTypeList; }
        set { SetProperty(ref _reqDateTypeList, value); }
    }

    public ReqDateType SelectedReqDateType
    {
        get { return _selectedReqDateType; }
        set { SetProperty(ref _selectedReqDateType, value); }
    }

    #endregion

    public QueryFilterByRemoteUnitWorkersStatusDtoViewModel(ViewModelBase parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "계량기작업자별작업현황 조회 필터 DTO VM";

        MainVM = ViewModelMain.Instance;

        QueryFilterGroup =
            QueryFilterGroupType.DATETIME_BEGIN_END_WITH_WORKTYPE_DATE_AND_WORKER |
            QueryFilterGroupType.DATETIME_BEGIN_END_WITH_WORKTYPE_DATE_AND_WORKER |
            QueryFilterGroupType.DATETIME_BEGIN_END_WITH_WORKTYPE_DATE_AND_WORKER;

        // Both date windows are measured from the start of today: the first runs to the end of the
        // day one year ahead, the second from one month back to the end of today.
        var now = DateTime.Now.StartOfDay();

        DayRangeMax = 365;
        // Both selectable limits start equal at 365.
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = 365;

        DateTimeRangeEnd = now.AddYears(1).EndOfDay();

        StartDate = now;
        EndDate = DateTimeRangeEnd;

        DateTimeRangeEnd2 = now.EndOfDay();

        StartDate2 = now.AddMonths(-1);
        EndDate2 = now.EndOfDay();

        UseDate = true;

        RemoteUnitWorkerListSource = MainVM.QueryFilterByRemoteUnitVM.RemoteUnitWorkerListSource;

        // Where is deferred; the ObservableCollection constructor below enumerates it once, which
        // fixes the project set at construction time.
        var source = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);

        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(source);

        // FirstOrDefault gives null when every source project was a dummy or select-all entry.
        SelectedTargetProject = TargetProjectList.FirstOrDefault();
    }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    #region 작업 관리 현황

    public async Task ProjectTeamStatusAsync(object loadParam = null)
    {
        try
        {
            // A null loadParam or any other type skips the query, and the method completes without
            // work.
            if (loadParam is ProjectCompanyInfoDtoViewModel selectedCompany)
            {
                var workManStatusResult = await MainVM.DataQueryMeterUnitWorkerManMngRegistStatus(selectedCompany.ProjectCompanyMapId);

                if (workManStatusResult.QueryResult.IsSuccess)
                {
                    // Each worker becomes a label whose text is "UserId(UserName)", for example id
                    // w01 and name Alpha give "w01(Alpha)".
                    workManStatusResult.ResultData.MeterJobWorkerStatusInfos.Select(c => new MeterUnitWorkManTargetManagementLabelViewModel
                    {
                        IsPublicWorker = false,

                        WorkManInfo = $"{c.WorkerInfo.UserId}({c.WorkerInfo.UserName})",
                        UserSeqId = c.WorkerInfo.UserSeqId,

                        #region 임시
                        CompletedCount = c.CompleteCnt,
                        NotCompletedCount = c.InCompleteCnt,
                        #endregion
                    });
                }
            }
        }
        catch (Exception ex)
        {
            // The exception is logged with its type, message and stack trace but not rethrown, so
            // awaiting callers see normal completion.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            // Runs after success, failure or an early skip alike.
            LogStr = "";
        }
    }

    /// <summary>
    /// Issues the same query, with the same keying and mapping, as ProjectTeamStatusAsync.
    /// </summary>
    public async Task TeamWorkManStatusAsync(object loadParam = null)
    {
        try
        {
            if (loadParam is ProjectCompanyInfoDtoViewModel selectedCompany)
            {
                var workManStatusResult = await MainVM.DataQueryMeterUnitWorkerManMngRegistStatus(selectedCompany.ProjectCompanyMapId);

                if (workManStatusResult.QueryResult.IsSuccess)
                {
                    workManStatusResult.ResultData.MeterJobWorkerStatusInfos.Select(c => new MeterUnitWorkManTargetManagementLabelViewModel
                    {
                        IsPublicWorker = false,

                        WorkManInfo = $"{c.WorkerInfo.UserId}({c.WorkerInfo.UserName})",
                        UserSeqId = c.WorkerInfo.UserSeqId,

                        #region 임시
                        CompletedCount = c.CompleteCnt,
                        NotCompletedCount = c.InCompleteCnt,
                        #endregion
                    });
                }
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            LogStr = "";
        }
    }
    #endregion
}
