/*
 * Holds query parameter state for a search and keeps four filter view models aligned on the same
 * project and company. The constructor builds a private remote-unit filter from the main view
 * model's project list with dummy entries removed, then picks a default project. It hands that
 * project to the suyongga, project and cancel filters taken from the main view model. After
 * construction, the SelectedProjectId and SelectedProjectCompanyMapId setters look the id up in
 * the remote-unit filter's lists and push the match to the other three filters. The remaining
 * properties are change-notifying storage for search options, selections, expiration dates and
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;

namespace NorveVio
{
    /// <summary>
    /// Every property setter in this class goes through the inherited SetProperty, so assignments
    /// raise change notification for bound views.
    /// </summary>
    public class SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel : FensaTia.ServiceBaseViewModel
    {
        /// <summary>
        /// parentViewModel defaults to null and is only passed to the base constructor; MainVM
        /// comes from the ViewModelMain singleton, not from the parent.
        /// </summary>
        public SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업별수용가등록관리 조회 파라미터 필터  DTO VM";

            // Must be assigned before anything else in the constructor, because every later step
            // reads filter state from MainVM.
            MainVM = ViewModelMain.Instance;
            // Unlike the other three filters, the remote-unit filter is a new instance with this
            // view model as its parent, so its project list can be narrowed without changing the
            // main view model's filter.
            QueryFilterByRemoteUnitVM = new QueryFilterByRemoteUnitDtoViewModel(this);
            QueryFilterByRemoteUnitVM.ExcludeDummyCompany = true;
            // Dummy and select-all dummy entries are dropped so that the default choice below and
            // the lookup in SelectedProjectId can only land on a real project; the next line
            // builds a new collection from this query.
            var targetTeSelectableProjectList = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            QueryFilterByRemoteUnitVM.TargetProjectList = new(targetTeSelectableProjectList);
            // With an empty filtered list, SelectedTargetProject is left as it was, and the three
            // filters below receive that same value.
            if (QueryFilterByRemoteUnitVM.TargetProjectList.IsNullOrEmpty() == false)
            {
                var hasChildProject = QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => i.ChildrenNodeItems.Count > 0);
                // A project with child nodes is preferred, otherwise the first one. Example: for A
                // (no children), B (2 children), C (1 child), B is chosen; for A and D, both
                // without children, A is chosen.
                QueryFilterByRemoteUnitVM.SelectedTargetProject = hasChildProject.Count() > 0 ? hasChildProject.First() : QueryFilterByRemoteUnitVM.TargetProjectList.First();
            }
            // The suyongga, project and cancel filters are taken from MainVM and not created here,
            // so the settings below are applied to whatever objects MainVM returns; any of them
            // may be null, and every later use checks for that.
            QueryFilterBySuyonggaVM = MainVM.QueryFilterByRegisterSuyonggaWithSuyonggaVM;
            if (QueryFilterBySuyonggaVM != null)
            {
                // These filters get a new collection built from the main remote-unit filter's full
                // project list, dummy entries included, while their selection comes from the
                // filtered list; the selection must be read only after the default above has been
                // chosen.
                QueryFilterBySuyonggaVM.TargetProjectList = new(MainVM.QueryFilterByRemoteUnitVM.TargetProjectList);
                QueryFilterBySuyonggaVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;
                // Smart-meter-only filtering is switched off on this filter whatever value it held
                // before.
                QueryFilterBySuyonggaVM.IsSmartMeterUnitTypeOnly = false;
            }
            QueryFilterByProjectVM = MainVM.QueryFilterByIRegisterSuyonggaWithProjectVM;
            if (QueryFilterByProjectVM != null)
            {
                QueryFilterByProjectVM.TargetProjectList = new(MainVM.QueryFilterByRemoteUnitVM.TargetProjectList);
                QueryFilterByProjectVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;
                // Both date conditions are switched off on the project filter, and the cancel
                // filter below receives the same two settings.
                QueryFilterByProjectVM.UseDate = false;
                QueryFilterByProjectVM.UseDate2 = false;
            }
            QueryFilterByCancelVM = MainVM.QueryFilterByICancelRegisteredSuyonggaVM;
            if (QueryFilterByCancelVM != null)
            {
                QueryFilterByCancelVM.TargetProjectList = new(MainVM.QueryFilterByRemoteUnitVM.TargetProjectList);
                QueryFilterByCancelVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;
                QueryFilterByCancelVM.UseDate = false;
                QueryFilterByCancelVM.UseDate2 = false;
            }
        }
        public ViewModelMain MainVM
        {
            // Init-only, so once construction and any object initializer finish, the main view
            // model reference cannot be replaced.
            get; init;
        }

        /// <summary>
        /// Starts at 0, and the constructor never sets it, so it does not reflect the default
        /// project chosen there until something assigns it.
        /// </summary>
        int _selectedProjectId;
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set
            {
                // Propagation runs only when the id actually changes, so setting the same id again
                // does not resync the other filters. The id is looked up in the filtered
                // remote-unit list; if there is no match, for example with 0 or a dummy project's
                // id, none of the other filters change. The suyongga, project and cancel filters are
                // all updated here.
                if (SetProperty(ref _selectedProjectId, value))
                {
                    // 프로젝트목록에서 선택된 프로젝트로 필터 정보를 모두 설정
                    var findedItem = QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => i.Payload.ProjectId == _selectedProjectId).FirstOrDefault();
                    // Only the three shared filters are updated; the remote-unit filter's own
                    // SelectedTargetProject is not changed by this setter.
                    if (findedItem != null)
                    {
                        if (QueryFilterBySuyonggaVM != null)
                            QueryFilterBySuyonggaVM.SelectedTargetProject = findedItem;
                        if (QueryFilterByProjectVM != null)
                            QueryFilterByProjectVM.SelectedTargetProject = findedItem;
                        if (QueryFilterByCancelVM != null)
                            QueryFilterByCancelVM.SelectedTargetProject = findedItem;
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 0, and the constructor does not set it from any company selection.
        /// </summary>
        int _selectedProjectCompanyMapId;
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set
            {
                // The map id is looked up in the remote-unit filter's company list. If several
                // entries share the id, FirstOrDefault takes the first one. If there is no match,
                // all three filters keep their current company. Like the project setter, this
                // one also updates the project filter.
                if (SetProperty(ref _selectedProjectCompanyMapId, value))
                {
                    // 회사목록에서 선택된 항목으로 필터 정보를 모두 설정
                    var findedItem = QueryFilterByRemoteUnitVM.CompanyList.Where(i => i.Payload.ProjectCompanyMapId == _selectedProjectCompanyMapId).FirstOrDefault();
                    // The remote-unit filter's SelectedCompany is not set here; the matched
                    // company item is assigned as it stands to each of the three other filters.
                    if (findedItem != null)
                    {
                        if (QueryFilterBySuyonggaVM != null)
                            QueryFilterBySuyonggaVM.SelectedCompany = findedItem;
                        if (QueryFilterByProjectVM != null)
                            QueryFilterByProjectVM.SelectedCompany = findedItem;
                        if (QueryFilterByCancelVM != null)
                            QueryFilterByCancelVM.SelectedCompany = findedItem;
                    }
                }
            }
        }

        /// <summary>
        /// AsCancelRegistered, BySuyongga and IsProjectReRegister are only stored here; nothing in
        /// this class reads them.
        /// </summary>
        bool _asCancelRegistered;
        public bool AsCancelRegistered
        {
            get => _asCancelRegistered;
            set => SetProperty(ref _asCancelRegistered, value);
        }

        /// <summary>
        /// BySuyongga starts true, while every other flag in this class starts false.
        /// </summary>
        bool _bySuyongga = true;
        public bool BySuyongga
        {
            get => _bySuyongga;
            set => SetProperty(ref _bySuyongga, value);
        }


        bool _isProjectReRegister;
        public bool IsProjectReRegister
        {
            get => _isProjectReRegister;
            set => SetProperty(ref _isProjectReRegister, value);
        }

        QueryFilterByRemoteUnitDtoViewModel _queryFilterByRemoteUnitVM;
        public QueryFilterByRemoteUnitDtoViewModel QueryFilterByRemoteUnitVM
        {
            get => _queryFilterByRemoteUnitVM;
            set => SetProperty(ref _queryFilterByRemoteUnitVM, value);
        }
        /// <summary>
        /// The smart-meter-only and exclude-disposed-faucet flags exist once per filter, but
        /// nothing in this class copies them onto the filter objects, and the constructor's
        /// IsSmartMeterUnitTypeOnly = false on the suyongga filter does not change these fields.
        /// </summary>
        bool _isSmartMeterUnitTypeOnlyByRemoteUnitVM;

        public bool IsSmartMeterUnitTypeOnlyByRemoteUnitVM
        {
            get => _isSmartMeterUnitTypeOnlyByRemoteUnitVM;
            set => SetProperty(ref _isSmartMeterUnitTypeOnlyByRemoteUnitVM, value);
        }

        bool _isExcludeDisposedFaucetByRemoteUnitVM;
        public bool IsExcludeDisposedFaucetByRemoteUnitVM
        {
            get => _isExcludeDisposedFaucetByRemoteUnitVM;
            set => SetProperty(ref _isExcludeDisposedFaucetByRemoteUnitVM, value);
        }

        /// <summary>
        /// Assigning a different filter object after construction only replaces the reference held
        /// here; later id changes then push selections to the new object, and the old one keeps its
        /// last selection.
        /// </summary>
        QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel _queryFilterBySuyonggaVM;
        public QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel QueryFilterBySuyonggaVM
        {
            get => _queryFilterBySuyonggaVM;
            set => SetProperty(ref _queryFilterBySuyonggaVM, value);
        }

        bool _isSmartMeterUnitTypeOnlyBySuyongga;
        public bool IsSmartMeterUnitTypeOnlyBySuyongga
        {
            get => _isSmartMeterUnitTypeOnlyBySuyongga;
            set => SetProperty(ref _isSmartMeterUnitTypeOnlyBySuyongga, value);
        }

        bool _isExcludeDisposedFaucetBySuyongga;
        public bool IsExcludeDisposedFaucetBySuyongga
        {
            get => _isExcludeDisposedFaucetBySuyongga;
            set => SetProperty(ref _isExcludeDisposedFaucetBySuyongga, value);
        }

        QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel _queryFilterByProjectVM;
        public QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel QueryFilterByProjectVM
        {
            get => _queryFilterByProjectVM;
            set => SetProperty(ref _queryFilterByProjectVM, value);
        }

        bool _isSmartMeterUnitTypeOnlyByProject;
        public bool IsSmartMeterUnitTypeOnlyByProject
        {
            get => _isSmartMeterUnitTypeOnlyByProject;
            set => SetProperty(ref _isSmartMeterUnitTypeOnlyByProject, value);
        }

        bool _isExcludeDisposedFaucetByProject;
        public bool IsExcludeDisposedFaucetByProject
        {
            get => _isExcludeDisposedFaucetByProject;
            set => SetProperty(ref _isExcludeDisposedFaucetByProject, value);
        }

        QueryFilterByICancelRegisteredSuyonggaDtoViewModel _queryFilterByCancelVM;
        public QueryFilterByICancelRegisteredSuyonggaDtoViewModel QueryFilterByCancelVM
        {
            get => _queryFilterByCancelVM;
            set => SetProperty(ref _queryFilterByCancelVM, value);
        }

        bool _isSmartMeterUnitTypeOnlyByCancel;
        public bool IsSmartMeterUnitTypeOnlyByCancel
        {
            get => _isSmartMeterUnitTypeOnlyByCancel;
            set => SetProperty(ref _isSmartMeterUnitTypeOnlyByCancel, value);
        }

        bool _isExcludeDisposedFaucetByCancel;
        public bool IsExcludeDisposedFaucetByCancel
        {
            get => _isExcludeDisposedFaucetByCancel;
            set => SetProperty(ref _isExcludeDisposedFaucetByCancel, value);
        }

        /// <summary>
        /// Defaults to the 사업대상 member of SuyonggaProjectSearchOption.
        /// </summary>
        SuyonggaProjectSearchOption _searchTargetSuyonggaRange = SuyonggaProjectSearchOption.사업대상;
        public SuyonggaProjectSearchOption SearchTargetSuyonggaRange
        {
            get => _searchTargetSuyonggaRange;
            set => SetProperty(ref _searchTargetSuyonggaRange, value);
        }

        CommonCodeInfoDtoViewModel _selectedFaucetStatus;

        public CommonCodeInfoDtoViewModel SelectedFaucetStatus
        {
            get => _selectedFaucetStatus;
            set => SetProperty(ref _selectedFaucetStatus, value);
        }

        /// <summary>
        /// Each list and its single selected item are stored independently; setting a list neither
        /// clears nor checks the selected item, so the item may not belong to the current list.
        /// </summary>
        IEnumerable<DivisionInfoDtoViewModel> _selectedDivisionList;
        public IEnumerable<DivisionInfoDtoViewModel> SelectedDivisionList
        {
            get => _selectedDivisionList;
            set => SetProperty(ref _selectedDivisionList, value);
        }

        DivisionInfoDtoViewModel _selectedDivision;
        public DivisionInfoDtoViewModel SelectedDivision
        {
            get => _selectedDivision;
            set => SetProperty(ref _selectedDivision, value);
        }

        IEnumerable<BlockInfoDtoViewModel> _selectedBlockList;
        public IEnumerable<BlockInfoDtoViewModel> SelectedBlockList
        {
            get => _selectedBlockList;
            set => SetProperty(ref _selectedBlockList, value);
        }

        BlockInfoDtoViewModel _selectedBlock;
        public BlockInfoDtoViewModel SelectedBlock
        {
            get => _selectedBlock;
            set => SetProperty(ref _selectedBlock, value);
        }

        IEnumerable<MeterManInfoDtoViewModel> _selectedMeterManList;
        public IEnumerable<MeterManInfoDtoViewModel> SelectedMeterManList
        {
            get => _selectedMeterManList;
            set => SetProperty(ref _selectedMeterManList, value);
        }

        MeterManInfoDtoViewModel _selectedMeterMan;
        public MeterManInfoDtoViewModel SelectedMeterMan
        {
            get => _selectedMeterMan;
            set => SetProperty(ref _selectedMeterMan, value);
        }

        /// <summary>
        /// The district selections come in legal and administrative variants, each with an upper
        /// and a lower level, giving four list-and-item pairs of the same
        /// LocGovCodeInfoDtoViewModel type.
        /// </summary>
        IEnumerable<LocGovCodeInfoDtoViewModel> _selectedDistrictByLegalUpperList;
        public IEnumerable<LocGovCodeInfoDtoViewModel> SelectedDistrictByLegalUpperList
        {
            get => _selectedDistrictByLegalUpperList;
            set => SetProperty(ref _selectedDistrictByLegalUpperList, value);
        }

        LocGovCodeInfoDtoViewModel _selectedDistrictByLegalUpper;
        public LocGovCodeInfoDtoViewModel SelectedDistrictByLegalUpper
        {
            get => _selectedDistrictByLegalUpper;
            set => SetProperty(ref _selectedDistrictByLegalUpper, value);
        }

        IEnumerable<LocGovCodeInfoDtoViewModel> _selectedDistrictByLegalLowerList;
        public IEnumerable<LocGovCodeInfoDtoViewModel> SelectedDistrictByLegalLowerList
        {
            get => _selectedDistrictByLegalLowerList;
            set => SetProperty(ref _selectedDistrictByLegalLowerList, value);
        }

        LocGovCodeInfoDtoViewModel _selectedDistrictByLegalLower;
        public LocGovCodeInfoDtoViewModel SelectedDistrictByLegalLower
        {
            get => _selectedDistrictByLegalLower;
            set => SetProperty(ref _selectedDistrictByLegalLower, value);
        }

        IEnumerable<LocGovCodeInfoDtoViewModel> _selectedDistrictByAdminUpperList;
        public IEnumerable<LocGovCodeInfoDtoViewModel> SelectedDistrictByAdminUpperList
        {
            get => _selectedDistrictByAdminUpperList;
            set => SetProperty(ref _selectedDistrictByAdminUpperList, value);
        }

        LocGovCodeInfoDtoViewModel _selectedDistrictByAdminUpper;
        public LocGovCodeInfoDtoViewModel SelectedDistrictByAdminUpper
        {
            get => _selectedDistrictByAdminUpper;
            set => SetProperty(ref _selectedDistrictByAdminUpper, value);
        }

        IEnumerable<LocGovCodeInfoDtoViewModel> _selectedDistrictByAdminLowerList;
        public IEnumerable<LocGovCodeInfoDtoViewModel> SelectedDistrictByAdminLowerList
        {
            get => _selectedDistrictByAdminLowerList;
            set => SetProperty(ref _selectedDistrictByAdminLowerList, value);
        }

        LocGovCodeInfoDtoViewModel _selectedDistrictByAdminLower;
        public LocGovCodeInfoDtoViewModel SelectedDistrictByAdminLower
        {
            get => _selectedDistrictByAdminLower;
            set => SetProperty(ref _selectedDistrictByAdminLower, value);
        }

        IEnumerable<MeterCaliberInfoDtoViewModel> _selectedCaliberTypeList;
        public IEnumerable<MeterCaliberInfoDtoViewModel> SelectedCaliberTypeList
        {
            get => _selectedCaliberTypeList;
            set => SetProperty(ref _selectedCaliberTypeList, value);
        }

        MeterCaliberInfoDtoViewModel _selectedCaliberType;
        public MeterCaliberInfoDtoViewModel SelectedCaliberType
        {
            get => _selectedCaliberType;
            set => SetProperty(ref _selectedCaliberType, value);
        }

        IEnumerable<CommonCodeInfoDtoViewModel> _selectedBusinessSectorList;
        public IEnumerable<CommonCodeInfoDtoViewModel> SelectedBusinessSectorList
        {
            get => _selectedBusinessSectorList;
            set => SetProperty(ref _selectedBusinessSectorList, value);
        }

        CommonCodeInfoDtoViewModel _selectedBusinessSector;
        public CommonCodeInfoDtoViewModel SelectedBusinessSector
        {
            get => _selectedBusinessSector;
            set => SetProperty(ref _selectedBusinessSector, value);
        }

        IEnumerable<CommonCodeInfoDtoViewModel> _selectedMeterUnitTypeList;
        public IEnumerable<CommonCodeInfoDtoViewModel> SelectedMeterUnitTypeList
        {
            get => _selectedMeterUnitTypeList;
            set => SetProperty(ref _selectedMeterUnitTypeList, value);
        }

        CommonCodeInfoDtoViewModel _selectedMeterUnitType;
        public CommonCodeInfoDtoViewModel SelectedMeterUnitType
        {
            get => _selectedMeterUnitType;
            set => SetProperty(ref _selectedMeterUnitType, value);
        }

        /// <summary>
        /// The expiration dates keep their values while UseExpirationDate is false, and nothing in
        /// this class requires the start date to come before the end date.
        /// </summary>
        bool _useExpirationDate;
        public bool UseExpirationDate
        {
            get => _useExpirationDate;
            set => SetProperty(ref _useExpirationDate, value);
        }

        DateTime _startDateByExpiration;
        /// <summary>
        /// Holds DateTime.MinValue, the default for DateTime, until a date is assigned; the end
        /// date below behaves the same way.
        /// </summary>
        public DateTime StartDateByExpiration
        {
            get => _startDateByExpiration;
            set => SetProperty(ref _startDateByExpiration, value);
        }

        DateTime _endDateByExpiration;
        public DateTime EndDateByExpiration
        {
            get => _endDateByExpiration;
            set => SetProperty(ref _endDateByExpiration, value);
        }

        #region 수용가집계항목
        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;
        /// <summary>
        /// Notification is raised only when a new sequence is assigned; changes to items inside the
        /// sequence already held go unnoticed by this class.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
        {
            get => _suyonggaTotalInfoList;
            set => SetProperty(ref _suyonggaTotalInfoList, value);
        }
        #endregion // 수용가집계항목

        /// <summary>
        /// The caller name received here is passed on explicitly, so the base sees whoever called
        /// this override instead of the compiler filling in InitiaizeVM.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base class's task directly without awaiting it and forwards loadParam
            // and caller unchanged; no loading is added here.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
