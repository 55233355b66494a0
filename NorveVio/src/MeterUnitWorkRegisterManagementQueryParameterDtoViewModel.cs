/*
 * Holds the query parameters for the meter work registration management view and keeps four filter
 * view models on the same project and company. The constructor builds its own meter unit filter
 * from the main view model's project list minus dummy nodes and picks a starting project. It then
 * attaches the Suyongga, project and cancel-registration filters held by ViewModelMain and seeds
 * their project lists and selection. After that, setting SelectedProjectId or
 * SelectedProjectCompanyMapId pushes the matching project or company from the own filter to each
 * shared filter that is not null. The other properties are plain flags and lists for the query.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace NorveVio
{
    public class MeterUnitWorkRegisterManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 필드

        /// <summary>
        /// Defaults to true; of the bool fields here, only this one and
        /// _searchTargetProjectNoTargetSuyongga start as true.
        /// </summary>
        private bool _bySuyongga = true;

        /// <summary>
        /// AsCancelRegistered: 등록취소 계량기작업조회로 
        /// 등록취소 테이블은 JOB_STATUS_CANCAL 인지 확인을 용이 하기 위함
        /// </summary>
        private bool _asCancelRegistered = false;

        private bool _isProjectReRegister = false;

        /// <summary>
        /// Only the meter unit filter is created and owned by this instance. The other three are
        /// references to instances held by ViewModelMain, so changes made through this class reach
        /// every other place that uses those shared filters.
        /// </summary>
        private QueryFilterByMeterUnitDtoViewModel _queryFilterByMeterUnitVM;
        private QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel _queryFilterBySuyonggaVM;
        private QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel _queryFilterByProjectVM;
        private QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel _queryFilterByCancelVM;

        private bool _searchTargetAllSuyongga = false;
        private bool _searchTargetProjectNoTargetSuyongga = true;

        /// <summary>
        /// Backs SelectedProjcetID and is separate from _selectedProjectId below; setting it
        /// updates no filter.
        /// </summary>
        private int _selectedProjcetID;

        #region 수용가 관련 추가 정보

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;
        #endregion

        #region 계량기 내용연수 관련 필터

        private bool _isUseDurabilityFilter = false;
        private MeterRemainingDurabilityItem _durabilityItem;
         private IEnumerable<MeterRemainingDurabilityInfoItemDtoViewModel> _durabilityItemsList;
        private MeterDurability _meterDurabilityItem;
        /// <summary>
        /// Backs SelectedProjectId, whose setter uses it to find the project pushed to the shared
        /// filters.
        /// </summary>
        private int _selectedProjectId;
        private int _selectedProjectCompanyMapId;
        #endregion

        #endregion

        #region ctor

        public MeterUnitWorkRegisterManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "계량기 작업등록관리 조회 파라미터 필터  DTO VM";

            // MainVM.QueryFilterByMeterUnitVM and its TargetProjectList are used below without a
            // null check, so they must exist before this constructor runs.
            this.MainVM = ViewModelMain.Instance;

            // A new filter rather than the shared one, so the dummy exclusions below affect only
            // this instance.
            this.QueryFilterByMeterUnitVM = new QueryFilterByMeterUnitDtoViewModel(this.MainVM.CustomerInfoVM, this);

            this.QueryFilterByMeterUnitVM.ExcludeDummyCompany = true;
            // Copies the main project list into a new collection without dummy and
            // select-all-dummy nodes; the main list itself is left as it is.
            this.QueryFilterByMeterUnitVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy));
            
            // With no non-dummy project, no project is chosen and both ids stay 0.
            if (!this.QueryFilterByMeterUnitVM.TargetProjectList.IsNullOrEmpty())
            {
                var validProjectList = this.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => i.ChildrenNodeItems.Count > 0);
                // Prefers the first project that has child nodes. For example, with A (0 children)
                // and B (2 children), B is chosen; if every project has 0 children, A is chosen.
                this.QueryFilterByMeterUnitVM.SelectedTargetProject = validProjectList.Count() > 0 ? validProjectList.First() : this.QueryFilterByMeterUnitVM.TargetProjectList.First();

                // This runs the propagating setter, but the three shared filters are not assigned
                // yet at this point, so it only stores the id. The project reaches them through
                // the direct assignments below.
                this.SelectedProjectId = this.QueryFilterByMeterUnitVM.SelectedTargetProject.Payload.ProjectId;
                // Reads whichever company the meter unit filter holds as selected after the
                // project choice; as above, nothing is pushed to the shared filters at this point.
                this.SelectedProjectCompanyMapId = this.QueryFilterByMeterUnitVM.SelectedCompany.Payload.ProjectCompanyMapId;
            }

            // The shared filters can be null on the main view model, so each block is guarded.
            this.QueryFilterBySuyonggaVM = this.MainVM.QueryFilterByRegisterMeterUnitWithSuyonggaVM;
            if(this.QueryFilterBySuyonggaVM is not null)
            {
                // This filter and the cancel filter get the full main list, dummy nodes included,
                // unlike the own filter.
                this.QueryFilterBySuyonggaVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.MainVM.QueryFilterByMeterUnitVM.TargetProjectList);
                this.QueryFilterBySuyonggaVM.SelectedTargetProject = this.QueryFilterByMeterUnitVM.SelectedTargetProject;
            }
            
            this.QueryFilterByProjectVM = this.MainVM.QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM;
            if (this.QueryFilterByProjectVM is not null)
            {
                // The project filter's list comes from the main remote unit filter, not from the
                // meter unit filter.
                this.QueryFilterByProjectVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.MainVM.QueryFilterByRemoteUnitVM.TargetProjectList);
                this.QueryFilterByProjectVM.SelectedTargetProject = this.QueryFilterByMeterUnitVM.SelectedTargetProject;
                // Both date conditions start switched off for the project filter, and likewise for
                // the cancel filter below.
                this.QueryFilterByProjectVM.UseDate = false;
                this.QueryFilterByProjectVM.UseDate2 = false;
            }
            this.QueryFilterByCancelVM = this.MainVM.QueryFilterByICancelRegisteredMeterUnitWorkDtoVM;
            if (this.QueryFilterByCancelVM is not null)
            {
                this.QueryFilterByCancelVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.MainVM.QueryFilterByMeterUnitVM.TargetProjectList);
                this.QueryFilterByCancelVM.SelectedTargetProject = this.QueryFilterByMeterUnitVM.SelectedTargetProject;
                this.QueryFilterByCancelVM.UseDate = false;
                this.QueryFilterByCancelVM.UseDate2 = false;
                // The cancel filter starts with every meter status and all three work types
                // selected (new install, change and close).
                this.QueryFilterByCancelVM.SelectedMeterStatus = MeterStatus.전체;
                this.QueryFilterByCancelVM.IsWorkTypeMeterUnitNewInstallSelected = true;
                this.QueryFilterByCancelVM.IsWorkTypeMeterUnitChangeSelected = true;
                this.QueryFilterByCancelVM.IsWorkTypeMeterUnitCloseSelected = true;
            }
        }

        #endregion

        #region 속성

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Stores the id. When SetProperty reports a change, the setter looks the project up in the
        /// own filter's dummy-free list and assigns it to each non-null shared filter. If no
        /// project matches, for example id 0 or a dummy project's id, the id is still stored but no
        /// filter changes.
        /// </summary>
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set
            {   
                if(SetProperty(ref _selectedProjectId, value))
                {
                    var project = this.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => i.Payload.ProjectId == _selectedProjectId).FirstOrDefault();
                    if (project is not null)
                    {
                        if (this.QueryFilterBySuyonggaVM is not null) 
                        {
                            this.QueryFilterBySuyonggaVM.SelectedTargetProject = project;
                        }

                        if (this.QueryFilterByProjectVM is not null)
                        {
                            this.QueryFilterByProjectVM.SelectedTargetProject = project;
                        }

                        if (this.QueryFilterByCancelVM is not null)
                        {
                            this.QueryFilterByCancelVM.SelectedTargetProject = project;
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Same pattern for the company. It is looked up by ProjectCompanyMapId in the own filter's
        /// CompanyList and then assigned to each non-null shared filter; an id with no match is
        /// stored without being passed on.
        /// </summary>
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set
            {
                if(SetProperty(ref _selectedProjectCompanyMapId, value))
                {
                    var company = this.QueryFilterByMeterUnitVM.CompanyList.Where(i => i.Payload.ProjectCompanyMapId == _selectedProjectCompanyMapId).FirstOrDefault();
                    if (company is not null)
                    {
                        if (this.QueryFilterBySuyonggaVM is not null)
                        {
                            this.QueryFilterBySuyonggaVM.SelectedCompany = company;
                        }

                        if (this.QueryFilterByProjectVM is not null)
                        {
                            this.QueryFilterByProjectVM.SelectedCompany = company;
                        }

                        if (this.QueryFilterByCancelVM is not null)
                        {
                            this.QueryFilterByCancelVM.SelectedCompany = company;
                        }
                    }

                }
            }
        }

        public bool AsCancelRegistered
        {
            get => _asCancelRegistered;
            set => SetProperty(ref _asCancelRegistered, value);
        }

        // 수용가별 테그 구분
        public bool BySuyongga
        {
            get => _bySuyongga;
            set => SetProperty(ref _bySuyongga, value);
        }

        public bool IsProjectReRegister
        {
            get => _isProjectReRegister;
            set => SetProperty(ref _isProjectReRegister, value);
        }

        /// <summary>
        /// 계량기 파라미터
        /// </summary>
        public QueryFilterByMeterUnitDtoViewModel QueryFilterByMeterUnitVM
        {
            get => _queryFilterByMeterUnitVM;
            set => SetProperty(ref _queryFilterByMeterUnitVM, value);
        }
        
        /// <summary>
        /// 수용가 파라미터
        /// </summary>
        public QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel QueryFilterBySuyonggaVM
        {
            get => _queryFilterBySuyonggaVM;
            set => SetProperty(ref _queryFilterBySuyonggaVM, value);
        }

        /// <summary>
        /// 프로젝트 파라미터
        /// </summary>
        public QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel QueryFilterByProjectVM
        {
            get => _queryFilterByProjectVM;
            set => SetProperty(ref _queryFilterByProjectVM, value);
        }

        /// <summary>
        /// 등록취소 파라미터
        /// </summary>
        public QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel QueryFilterByCancelVM
        {
            get => _queryFilterByCancelVM;
            set => SetProperty(ref _queryFilterByCancelVM, value);
        }

        /// <summary>
        /// 수용가 탭에서 수용 그리드 필터를 체크 해제 한 상태에서는 수용가가 가져와 지지않도록 하는 전용 필터
        /// </summary>
        public bool SearchTargetAllSuyongga
        {
            get => _searchTargetAllSuyongga;
            set => SetProperty(ref _searchTargetAllSuyongga, value);
        }

        public bool SearchTargetProjectNoTargetSuyongga
        {
            get => _searchTargetProjectNoTargetSuyongga;
            set => SetProperty(ref _searchTargetProjectNoTargetSuyongga, value);
        }
        
        /// <summary>
        /// 특정 프로젝트로 잠시 변경할때 사용
        /// 조회 할때는 해제해서 사용 (프로젝트 필터에서는 SelectedTargetProject 사용)
        /// </summary>
        public int SelectedProjcetID
        { 
            get => _selectedProjcetID;
            set => SetProperty(ref _selectedProjcetID, value);
        }

        #region 수용가 추가 관련 정보 필터 

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
        {
            get => _suyonggaTotalInfoList;
            set => SetProperty(ref _suyonggaTotalInfoList, value);
        }

        #endregion 수용가 추가 관련 정보 필터

        /// <summary>
        /// 계량기 내용연수 사용 여부
        /// </summary>
        public bool IsUseDurabilityFilter
        {
            get => _isUseDurabilityFilter;
            set => SetProperty(ref _isUseDurabilityFilter, value);
        }

        /// <summary>
        /// 내용연수 계산후 남은 기간(연,월,일)
        /// </summary>
        public MeterRemainingDurabilityItem DurabilityItem
        {
            get => _durabilityItem;
            set => SetProperty(ref _durabilityItem, value);
        }

        /// <summary>
        /// 계량기 내용연수 선택 
        /// </summary>
        public IEnumerable<MeterRemainingDurabilityInfoItemDtoViewModel> DurabilityItemsList
        {
            get => _durabilityItemsList;
            set => SetProperty(ref _durabilityItemsList, value);
        }

        public MeterDurability MeterDurabilityItem
        {
            get => _meterDurabilityItem;
            set => SetProperty(ref _meterDurabilityItem, value);
        }

        #endregion

        #region 함수

        /// <summary>
        /// Both overrides only forward to the base class and add no behavior.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion
    }
}
