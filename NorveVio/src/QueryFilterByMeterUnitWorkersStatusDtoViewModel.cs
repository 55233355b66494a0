/*
 * Builds the filter state for a meter-worker work-status query: two date ranges, a project, a
 * company, an authority and the worker list shown for that company. Selection runs down a chain of
 * setters. Choosing a project refills CompanyList and can pick a company, choosing a company
 * starts CompanyWorkManRegistStatusAsync, and that query rebuilds the worker list and picks an
 * authority, whose setter filters the list actually displayed. The constructor starts the chain by
 * copying projects from MainVM.QueryFilterByMeterUnitVM and selecting the first. Queries are
 * started without being awaited, so a version counter lets only the latest company query write
 * results.
 */
using LanvoRix;
using FensaTia;
using MelvaNex;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;


namespace NorveVio
{
    public class QueryFilterByMeterUnitWorkersStatusDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByMeterUnitWorkersStatusDtoViewModel(ViewModelBase parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = $"계량기작업자별작업현황 조회 필터 DTO VM";

            // MainVM is init-only but is set here, before the worker source and project list below
            // are read from it.
            MainVM = ViewModelMain.Instance;

            QueryFilterGroup = QueryFilterGroupType.계량기작업자별작업현황;

            // Every date below is derived from midnight of the current day, so time-of-day never
            // leaks into the ranges.
            var now = DateTime.Now.StartOfDay();

            #region 일자 필터를 위한 값 할당

            DayRangeMax = 365;
            SelectableDayRangeMaxOrg = SelectableDayRangeMax = 365;
            // The first range runs from today to the end of the same calendar day one year later,
            // within the 365-day maximums set just above.
            DateTimeRangeEnd = now.AddYears(1).EndOfDay();
            StartDate = now;
            EndDate = DateTimeRangeEnd;

            // The second range runs from one month before today to the end of today.
            DateTimeRangeEnd2 = now.EndOfDay();
            StartDate2 = now.AddMonths(-1);
            EndDate2 = now.EndOfDay();
            #endregion 일자 필터를 위한 값 할당

            UseDateFixed = true;
            UseDate = true;

            #region 공통 조회 파라미터 값 초기화

            #region 미터기사 리스트 드롭다운 선택 설정 항목들

            // The worker list source is taken from the unit-level filter view model in MainVM
            // rather than loaded here.
            MeterUnitWorkerListSource = MainVM.QueryFilterByMeterUnitVM.MeterUnitWorkerListSource;

            // Dummy and select-all placeholder nodes are filtered out, so the project picked below
            // is a real project and the setter takes its non-dummy branch.
            var tmpTgtProjects = MainVM.QueryFilterByMeterUnitVM.TargetProjectList
                                .Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(tmpTgtProjects);
            // TargetProjectList must be filled first because the SelectedTargetProject setter
            // reads it; this assignment fills CompanyList, selects its first company and so starts
            // the first worker query, while an empty project list leaves the selection null and
            // starts nothing.
            SelectedTargetProject = TargetProjectList.FirstOrDefault();

            SelectedMeterStatus = MeterStatus.전체;

            #endregion 미터기사 리스트 드롭다운 선택 설정 항목들

            #endregion 공통 조회 파라미터 값 초기화
        }

        #region ViewModel Property

        #region 조회필터 - 파라미터 (공통 + 프로젝트 별 조회일 경우)

        /// <summary>
        /// Main Window ViewModel 인스턴스
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 조회 필터 공통 항목 - 사용자 정보 객체
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList  = new ObservableCollection<TreeViewItemByProjectInfoViewModel>();
        /// <summary>
        /// 조회 필터 공통 - [프로젝트_전체(Dummy)], [프로젝트...](Targetlist)
        /// </summary>
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }

        /// <summary>
        /// Read only in the all-projects branch of SelectedTargetProject: true pre-selects the
        /// first merged company, false leaves SelectedCompany null so no worker query starts.
        /// </summary>
        private bool _excludeDummyCompany = false;
        /// <summary>
        /// 업체 선택 드롭다운 리스트에서 TargetProjectList 전체 선택 Dummy 제외
        /// </summary>
        public bool ExcludeDummyCompany
        {
            get => _excludeDummyCompany;
            set => SetProperty(ref _excludeDummyCompany, value);
        }

        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;
        /// <summary>
        /// 조회 필터 공통 - 선택된 프로젝트
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                // Runs only on a real change; CompanyList is emptied and SelectedCompany cleared
                // first, and because the SelectedCompany setter ignores null, this reset starts no
                // query.
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    CompanyList.Clear();
                    SelectedCompany = null;

                    if (_selectedTargetProject != null)
                    {
                        // A dummy project stands for all projects, so every project node and
                        // company node is deselected and companies are gathered across projects.
                        if (_selectedTargetProject.IsDummy)
                        {
                            foreach (var prj in TargetProjectList)
                            {
                                prj.IsSelected = false;

                                var childItems = prj.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!childItems.IsNullOrEmpty())
                                {
                                    childItems.ForEach(i => i.IsSelected = false);
                                }
                            }

                            if (!TargetProjectList.IsNullOrEmpty())
                            {
                                // In the company role only the first project's companies are
                                // offered, and the first is selected.
                                if (AsCompanyRole)
                                {
                                    var childCompanyItems = TargetProjectList.First().ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                    if (!childCompanyItems.IsNullOrEmpty())
                                    {
                                        CompanyList.AddRange(childCompanyItems);
                                        SelectedCompany = CompanyList.First();
                                    }
                                }
                                else
                                {
                                    // Companies from every project are flattened and deduplicated
                                    // by BuildCompanyId, keeping first occurrences; e.g. projects
                                    // {7, 9} and {7} give 3 items and 2 distinct companies, 7 and
                                    // 9, which the log line records.
                                    var allProjectItems = TargetProjectList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                    if (!allProjectItems.IsNullOrEmpty())
                                    {
                                        var distinctItem = allProjectItems.DistinctBy(i => i.Payload.BuildCompanyId);
                                        LogUtil.AddLog($"All Company Count = {allProjectItems.Count()} / Distinct Company Count = {distinctItem.Count()}");

                                        if (this.ExcludeDummyCompany)
                                        {
                                            CompanyList.AddRange(distinctItem);
                                            SelectedCompany = CompanyList.First();
                                        }
                                        else
                                        {
                                            CompanyList.AddRange(distinctItem);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A real project offers its own company nodes, and selecting the first
                            // one starts the worker query for it.
                            var tmpItms = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (!tmpItms.IsNullOrEmpty())
                            {
                                if (AsCompanyRole)
                                {
                                    var distinctTmpItm = tmpItms.DistinctBy(i => i.Payload.BuildCompanyId);
                                    LogUtil.AddLog($"AsCompanyRole Company Count = {tmpItms.Count()} / Distinct Company Count = {distinctTmpItm.Count()}");
                                    CompanyList.AddRange(tmpItms);
                                    SelectedCompany = CompanyList.First();
                                }
                                else
                                {
                                    CompanyList.AddRange(tmpItms);
                                    SelectedCompany = CompanyList.First();
                                }
                            }
                        }
                    }

                    // Refreshed on every change, including a change to null, by joining the
                    // project names of SelectedTargetProjectList with commas.
                    SelectedTargetProjectListDisplayName = SelectedTargetProjectList.Select(i => i.ProjectName)
                        .AggregatedPrint(separator: ",");
                }
            }
        }

        private ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> _companyList  = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>();
        /// <summary>
        /// 조회 필터 공통 - 업체 목록
        /// </summary>
        public ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }

        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;
        /// <summary>
        /// 조회 필터 공통 - 선택된 업체
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                // The result of SetProperty is not checked, so assigning the same non-null company
                // again re-runs the query.
                SetProperty(ref _selectedCompany, value);

                if (_selectedCompany != null)
                {
                    // The task is not awaited, so selecting another company can start a second
                    // query before the first finishes. Only the most recently started query
                    // decides the displayed worker list. Exceptions are caught and logged inside
                    // the method, so they do not surface here.
                    CompanyWorkManRegistStatusAsync(_selectedCompany.Payload);
                }
            }
        }

        #endregion 조회필터 - 파라미터 (공통 + 프로젝트 별 조회일 경우)

        #region 조회필터 - (Only 화면별) 파라미터

        /// <summary>
        /// Offers every ReqDateType value; SelectedReqDateType starts at the enum's default (zero)
        /// value.
        /// </summary>
        private IEnumerable<ReqDateType> _reqDateTypeList = Enum.GetValues<ReqDateType>();
        /// <summary>
        /// 조회 필터 파라미터 - 일자 유형 선택 객체, 검침 작업 일자(PW_DATE) or 프로젝트 적용 일자(PROJ_DATE)
        /// </summary>
        public IEnumerable<ReqDateType> ReqDateTypeList
        {
            get => _reqDateTypeList;
            set => SetProperty(ref _reqDateTypeList, value);
        }

        private ReqDateType _selectedReqDateType;
        /// <summary>
        /// 조회 필터 파라미터 - 선택된 일자 유형
        /// </summary>
        public ReqDateType SelectedReqDateType
        {
            get => _selectedReqDateType;
            set => SetProperty(ref _selectedReqDateType, value);
        }

        /// <summary>
        /// Full list rebuilt by each successful company query: the unassigned entry, the
        /// joint-worker entry, then one entry per worker; it is only copied or filtered from, never
        /// filtered itself.
        /// </summary>
        private ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> _meterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();
        /// <summary>
        /// 조회 필터 - 미터기 작업자 정보 리스트
        /// </summary>
        public ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> MeterJobWorkerStatusInfos
        {
            get => _meterJobWorkerStatusInfos;
            set => SetProperty(ref _meterJobWorkerStatusInfos, value);
        }

        /// <summary>
        /// Replaced rather than modified whenever it is cleared, rebuilt or filtered, so bindings
        /// receive a new collection each time.
        /// </summary>
        private ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> _displayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();
        /// <summary>
        /// 조회 필터 - 화면에 표시될 미터기 작업자 정보 리스트
        /// </summary>
        public ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> DisplayTargetMeterJobWorkerStatusInfos
        {
            get => _displayTargetMeterJobWorkerStatusInfos;
            set => SetProperty(ref _displayTargetMeterJobWorkerStatusInfos, value);
        }

        /// <summary>
        /// Starts as an empty instance so bindings have an object before the first query; the error
        /// path sets it to null.
        /// </summary>
        private MeterUnitWorkManTargetManagementLabelViewModel _selectedDisplayTargetMeterJobWorkerStatusInfos = new MeterUnitWorkManTargetManagementLabelViewModel();
        /// <summary>
        /// 조회 필터 - 선택된 미터기 작업자 정보 (RadioButton Item Source 에 바인딩하기 위한 프로퍼티)
        /// </summary>
        public MeterUnitWorkManTargetManagementLabelViewModel SelectedDisplayTargetMeterJobWorkerStatusInfos
        {
            get => _selectedDisplayTargetMeterJobWorkerStatusInfos;
            set => SetProperty(ref _selectedDisplayTargetMeterJobWorkerStatusInfos, value);
        }

        private MeterUnitWorkerManRegistStatusDtoViewModel _meterUnitWorkerManRegistStatusDtoVM;
        /// <summary>
        /// 조회 필터 - 계량기 작업자 관리 등록 현황 DTO ViewModel
        /// </summary>
        public MeterUnitWorkerManRegistStatusDtoViewModel MeterUnitWorkerManRegistStatusDtoVM
        {
            get => _meterUnitWorkerManRegistStatusDtoVM;
            set => SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value);
        }

        /// <summary>
        /// Matched by name against the authorities after each successful query so an authority
        /// choice carries over; when empty or unmatched, the first entry, named 전체, is used.
        /// </summary>
        private string _filterSelectAuthorityName;
        /// <summary>
        /// 필터 선택된 권한 명
        /// </summary>
        public string FilterSelectAuthorityName
        {
            get => _filterSelectAuthorityName;
            set => SetProperty(ref _filterSelectAuthorityName, value);
        }

        #endregion 조회필터 - (Only 화면별) 파라미터

        #endregion ViewModel Property

        #region ViewModel Command & Method

        /// <summary>
        /// These overrides only forward to the base class together with the caller name.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Incremented at the start of every CompanyWorkManRegistStatusAsync call; a call whose
        /// captured number no longer matches has been superseded by a newer one.
        /// </summary>
        private int _companyWorkManQueryVersion;

        public async Task CompanyWorkManRegistStatusAsync(object loadParam = null)
        {
            // E.g. calls A then B capture versions 1 and 2; if A's query returns after B started,
            // 1 differs from 2 and A discards its result.
            var queryVersion = ++_companyWorkManQueryVersion;
            try
            {
                // Cleared before querying, so the displayed list stays empty when the parameter is
                // not a ProjectCompanyInfoDtoViewModel or the query reports failure.
                DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();

                if (loadParam is ProjectCompanyInfoDtoViewModel selectedProjectCompanyInfo)
                {
                    var qry = await MainVM.DataQueryMeterUnitWorkerManMngRegistStatus(selectedProjectCompanyInfo.ProjectCompanyMapId);
                    // The stale check comes before IsSuccess, so a superseded call changes no
                    // state, even on failure; the finally block still runs.
                    if (queryVersion != _companyWorkManQueryVersion)
                    {
                        return;
                    }
                    if (qry.QueryResult.IsSuccess)
                    {
                        MeterUnitWorkerManRegistStatusDtoVM = qry.ResultData;

                        #region 권한 comboBox

                        // The authority list is cleared and refilled in place, so its setter does
                        // not fire; the selection is made explicitly further down, and entry 0,
                        // 전체, means no authority filter.
                        MeterJobWorkerAuthorityNames.Clear();
                        MeterJobWorkerAuthorityNames.Add(new AuthorityInfo() { AuthorityId = 0, AuthorityName = "전체" });
                        MeterJobWorkerAuthorityNames.AddRange(MeterUnitWorkerManRegistStatusDtoVM.AuthorityInfos);
                        #endregion 권한 comboBox


                        #region Set Target Information

                        ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> targetItemInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();

                        // Two synthetic entries lead the list, UserSeqId -1 for unassigned work
                        // and 0 for joint work; both are IsPublicWorker, so they survive every
                        // authority filter.
                        targetItemInfos.Add(new MeterUnitWorkManTargetManagementLabelViewModel()
                        {
                            IsPublicWorker = true,
                            WorkManInfo = MeterWorkerType.미지정작업자.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                            UserSeqId = -1,
                            AuthorityName = string.Empty
                        });

                        // Joint totals are sums over PublicMeterJobStatusList, e.g. rows with
                        // CompleteCnt 3 and 5 give CompletedCount 8; an empty list gives 0.
                        targetItemInfos.Add(new MeterUnitWorkManTargetManagementLabelViewModel()
                        {
                            IsPublicWorker = true,
                            WorkManInfo = MeterWorkerType.공동작업자.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                            UserSeqId = 0,
                            CompletedCount = MeterUnitWorkerManRegistStatusDtoVM.PublicMeterJobStatusList.Sum(c => c.CompleteCnt),
                            NotCompletedCount = MeterUnitWorkerManRegistStatusDtoVM.PublicMeterJobStatusList.Sum(c => c.InCompleteCnt),
                            AuthorityName = string.Empty
                        });

                        // Each worker keeps its own counts and its authority name, which the
                        // authority filter compares against.
                        var workItemInfos = MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfos.Select(c => new MeterUnitWorkManTargetManagementLabelViewModel()
                        {
                            IsPublicWorker = false,
                            WorkManInfo = c.WorkerInfo.UserId + "(" + c.WorkerInfo.UserName + ")",
                            UserSeqId = c.WorkerInfo.UserSeqId,
                            CompletedCount = c.CompleteCnt,
                            NotCompletedCount = c.InCompleteCnt,
                            AuthorityName = c.WorkerInfo?.AuthorityInfo?.AuthorityName
                        });
                        targetItemInfos.AddRange(workItemInfos);
                        #endregion Set Target Information

                        #region Work Man List Set
                        //미터 기사
                        MeterJobWorkerStatusInfos = targetItemInfos;
                        // The display briefly shares the full list instance; setting
                        // SelectedMeterJobWorkerAuthority below replaces it with a new collection
                        // and reselects its first item.
                        DisplayTargetMeterJobWorkerStatusInfos = MeterJobWorkerStatusInfos;
                        if (!DisplayTargetMeterJobWorkerStatusInfos.IsNullOrEmpty())
                        {
                            SelectedDisplayTargetMeterJobWorkerStatusInfos = DisplayTargetMeterJobWorkerStatusInfos.First();
                        }

                        // A previously chosen authority is restored only if the new company still
                        // has an authority with that exact name; otherwise the filter falls back
                        // to 전체.
                        if (!FilterSelectAuthorityName.IsNullOrEmpty())
                        {
                            var get_filterSelectAuthority = MeterJobWorkerAuthorityNames.Where(c => c.AuthorityName == FilterSelectAuthorityName).FirstOrDefault();
                            if (get_filterSelectAuthority != null)
                            {
                                SelectedMeterJobWorkerAuthority = get_filterSelectAuthority;
                            }
                            else
                            {
                                SelectedMeterJobWorkerAuthority = MeterJobWorkerAuthorityNames.First();
                            }
                        }
                        else
                        {
                            SelectedMeterJobWorkerAuthority = MeterJobWorkerAuthorityNames.First();
                        }
                        #endregion Work Man List Set
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the current call clears the display on error, so a failing superseded call
                // cannot wipe a newer call's results; the exception is logged either way.
                if (queryVersion == _companyWorkManQueryVersion)
                {
                    DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();
                    SelectedDisplayTargetMeterJobWorkerStatusInfos = null;
                }

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // LogStr is cleared on every exit, including stale returns and failures.
                LogStr = string.Empty;
            }
        }

        private ObservableCollection<AuthorityInfo> _meterJobWorkerAuthorityNames  = new ObservableCollection<AuthorityInfo>();
        public ObservableCollection<AuthorityInfo> MeterJobWorkerAuthorityNames
        {
            get => _meterJobWorkerAuthorityNames;
            set
            {
                if (SetProperty(ref _meterJobWorkerAuthorityNames, value))
                {
                    // Replacing the whole collection selects its first entry, which filters the
                    // displayed list through the setter below.
                    SelectedMeterJobWorkerAuthority = _meterJobWorkerAuthorityNames.First();
                }
            }
        }

        private AuthorityInfo _selectedMeterJobWorkerAuthority = default;
        public AuthorityInfo SelectedMeterJobWorkerAuthority
        {
            get => _selectedMeterJobWorkerAuthority;
            set
            {
                // The filter runs on every assignment, even of the same value, because the result
                // of SetProperty is not checked.
                SetProperty(ref _selectedMeterJobWorkerAuthority, value);
                // Any authority other than 전체 keeps public entries plus workers whose
                // AuthorityName matches exactly; e.g. workers A(X) and B(Y) with X selected show
                // unassigned, joint and A, while 전체 copies the full list.
                if (_selectedMeterJobWorkerAuthority?.AuthorityName != "전체")
                {
                    DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(MeterJobWorkerStatusInfos.Where(c => c.AuthorityName == _selectedMeterJobWorkerAuthority?.AuthorityName || c.IsPublicWorker));
                }
                else
                {
                    DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(MeterJobWorkerStatusInfos);
                }

                if (!DisplayTargetMeterJobWorkerStatusInfos.IsNullOrEmpty())
                {
                    // Public entries stay first after filtering, so with a list built by the
                    // company query this selects the unassigned entry.
                    SelectedDisplayTargetMeterJobWorkerStatusInfos = DisplayTargetMeterJobWorkerStatusInfos.First();
                }
            }
        }

        #endregion ViewModel Command & Method
    }
}
