/*
 * Holds one company's role in one project as a bindable view model, adding project, contract,
 * date, budget, manager and attachment fields to the inherited company data. Most values come as a
 * notifying property plus a matching IsChangedBy flag. A few setters push derived state onward:
 * company names re-raise AggregatedCompanyName, each main date refreshes its Dummy display value,
 * ContractCount is copied into DetailByCompany, and ProjectBudget decides ContractCostType. The
 * constructor creates the child view models and the file manager, From builds an instance out of a
 * plain company DTO, DeepCopy clones the children and re-points them at the copy, and Dispose
 * releases them before the base cleanup runs.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NorveVio
{
    #region  사업별 업체정보
    /// <summary>
    /// Each child view model created here gets this instance as its parent, and DeepCopy later
    /// moves the copies of those children over to the new copy.
    /// </summary>
    public class ProjectCompanyInfoDtoViewModel : CompanyInfoDtoViewModel
    {
        /// <summary>
        /// isFileSizeShrinkDisabled is used only when building the attachment manager;
        /// parentViewModel goes straight to the base constructor.
        /// </summary>
        public ProjectCompanyInfoDtoViewModel(bool isFileSizeShrinkDisabled = false, ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업 업체정보 DTO  VM";

            // Assigning through the property runs its setter, so ContractCostType is derived right
            // away: 무상 unless the new item's BudgetCost is above zero.
            if (ProjectBudget == null) ProjectBudget = new BudgetItemInfo();

            if (ProjectManagerInfo == null) ProjectManagerInfo = new PersonInChargeViewModel(this);
            if (FieldManagerInfo == null) FieldManagerInfo = new PersonInChargeViewModel(this);

            // DetailByCompany must exist before ContractCount is set, because the ContractCount
            // setter skips the sync when it is null.
            if (DetailByCompany == null) DetailByCompany = new ProjectCompanyInfoDetailByCompanyDtoViewModel(this);

            // Reading the clock once keeps the two defaults exactly one day apart. Both are later
            // than UnixEpoch, so the setters copy them into their Dummy fields.
            var now = DateTime.Now;
            ContractDate = now.AddDays(-1);
            CompleteDueDate = now;

            // The manager is always created, whatever the arguments were. isFileSizeShrinkDisabled
            // is passed through, int.MaxValue is passed as one limit, and this instance is its
            // parent. The initializer turns on delete, download and the constraint guide.
            AttatchedFileItemsVM = new FileItemsViewModel(false, false, true, false, int.MaxValue, null, null, false, null, false, isFileSizeShrinkDisabled, this)
            {
                Title = "첨부파일",
                IsConstraintGuideEnabled = true,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = true,
            };
        }

        private int _projectId;
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        /// <summary>
        /// No code in this class ever sets an IsChangedBy flag. Each one is a plain notifying bool,
        /// so the code that edits the paired value decides when to raise it.
        /// </summary>
        private bool _isChangedByProjectId;
        public bool IsChangedByProjectId
        {
            get => _isChangedByProjectId;
            set => SetProperty(ref _isChangedByProjectId, value);
        }

        private int _projectCompanyMapId;
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }

        private bool _isChangedByProjectCompanyMapId;
        public bool IsChangedByProjectCompanyMapId
        {
            get => _isChangedByProjectCompanyMapId;
            set => SetProperty(ref _isChangedByProjectCompanyMapId, value);
        }

        /// <summary>
        /// Each new instance draws its own key here, when it is constructed. From therefore gives a
        /// fresh key, never the source's.
        /// </summary>
        private string _projectCompanyMapKey = Util.CreateUniqueKeyOnUUID();
        public string ProjectCompanyMapKey
        {
            get => _projectCompanyMapKey;
            set => SetProperty(ref _projectCompanyMapKey, value);
        }

        private bool _isChangedByProjectCompanyMapKey;
        public bool IsChangedByProjectCompanyMapKey
        {
            get => _isChangedByProjectCompanyMapKey;
            set => SetProperty(ref _isChangedByProjectCompanyMapKey, value);
        }

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }

        private bool _isChangedByProjectName;
        public bool IsChangedByProjectName
        {
            get => _isChangedByProjectName;
            set => SetProperty(ref _isChangedByProjectName, value);
        }


        // 시공사
        private int _buildCompanyId;
        /// <summary>
        /// Zero means no build company. AggregatedCompanyName relies on that value.
        /// </summary>
        public int BuildCompanyId
        {
            get => _buildCompanyId;
            set => SetProperty(ref _buildCompanyId, value);
        }

        private bool _isChangedByBuildCompanyId;
        public bool IsChangedByBuildCompanyId
        {
            get => _isChangedByBuildCompanyId;
            set => SetProperty(ref _isChangedByBuildCompanyId, value);
        }

        private string _buildCompanyName;
        public string BuildCompanyName
        {
            get => _buildCompanyName;
            set
            {
                // AggregatedCompanyName is raised even when SetProperty found no change, so bound
                // views re-read the combined name on every assignment.
                SetProperty(ref _buildCompanyName, value);
                OnPropertyChanged(nameof(AggregatedCompanyName));
            }
        }

        private bool _isChangedByBuildCompanyName;
        public bool IsChangedByBuildCompanyName
        {
            get => _isChangedByBuildCompanyName;
            set => SetProperty(ref _isChangedByBuildCompanyName, value);
        }


        // 제조사
        private int _manufacturerCompanyId;
        public int ManufacturerCompanyId
        {
            get => _manufacturerCompanyId;
            set => SetProperty(ref _manufacturerCompanyId, value);
        }

        private bool _isChangedByManufacturerCompanyId;
        public bool IsChangedByManufacturerCompanyId
        {
            get => _isChangedByManufacturerCompanyId;
            set => SetProperty(ref _isChangedByManufacturerCompanyId, value);
        }

        private string _manufacturerCompanyName;
        public string ManufacturerCompanyName
        {
            get => _manufacturerCompanyName;
            set
            {
                SetProperty(ref _manufacturerCompanyName, value);
                OnPropertyChanged(nameof(AggregatedCompanyName));
            }
        }

        private bool _isChangedByManufacturerCompanyName;
        public bool IsChangedByManufacturerCompanyName
        {
            get => _isChangedByManufacturerCompanyName;
            set => SetProperty(ref _isChangedByManufacturerCompanyName, value);
        }

        // DB에 반영 X, 관련 뷰에서 조회할때 사용되는 용도로 사용
        private string _aggregatedCompanyName;
        /// <summary>
        /// The getter rebuilds the value from the ids and names on every read, so a value stored
        /// through the setter lasts only until the next read. The id equality test comes before the
        /// zero tests. Ids 4 and 4 give just BuildCompanyName, and the manufacturer name is
        /// ignored. Build 3 "A" with manufacturer 0 gives "A(-----)". Build 0 with manufacturer 5
        /// "B" gives "-----(B)". Only the name setters raise this property's change notice, so
        /// changing an id alone does not refresh bound views.
        /// </summary>
        public string AggregatedCompanyName
        {
            get
            {
                if(BuildCompanyId == 0 && ManufacturerCompanyId == 0)
                {
                    _aggregatedCompanyName = "-----";
                }
                else if (BuildCompanyId == ManufacturerCompanyId)
                {
                    // A null build name becomes empty here. In the later branches interpolation
                    // does the same, so a null name with manufacturer 0 gives "(-----)".
                    _aggregatedCompanyName = $"{BuildCompanyName ?? ""}";
                }
                else if (BuildCompanyId == 0)
                {
                    _aggregatedCompanyName = $"-----({ManufacturerCompanyName})";
                }
                else if (ManufacturerCompanyId == 0)
                {
                    _aggregatedCompanyName = $"{BuildCompanyName}(-----)";
                }

                else
                {
                    _aggregatedCompanyName = $"{BuildCompanyName}({ManufacturerCompanyName})";
                }

                return _aggregatedCompanyName;
            }
            set => SetProperty(ref _aggregatedCompanyName, value);
        }

        private bool _isChangedByAggregatedCompanyName;
        public bool IsChangedByAggregatedCompanyName
        {
            get => _isChangedByAggregatedCompanyName;
            set => SetProperty(ref _isChangedByAggregatedCompanyName, value);
        }

        /// <summary>
        /// Starts as the same "-----" placeholder that AggregatedCompanyName uses.
        /// </summary>
        private string _manufacturerCompanyAddress = "-----";
        public string ManufacturerCompanyAddress
        {
            get => _manufacturerCompanyAddress;
            set => SetProperty(ref _manufacturerCompanyAddress, value);
        }

        private bool _isChangedByManufacturerCompanyAddress;
        public bool IsChangedByManufacturerCompanyAddress
        {
            get => _isChangedByManufacturerCompanyAddress;
            set => SetProperty(ref _isChangedByManufacturerCompanyAddress, value);
        }

        private ProgressStatus _progressStatus;
        public ProgressStatus ProgressStatus
        {
            get => _progressStatus;
            set => SetProperty(ref _progressStatus, value);
        }

        private bool _isChangedByProgressStatus;
        public bool IsChangedByProgressStatus
        {
            get => _isChangedByProgressStatus;
            set => SetProperty(ref _isChangedByProgressStatus, value);
        }

        /// <summary>
        /// ContractDate holds the stored value. ContractDateDummy is what a picker can show when
        /// that value is unset.
        /// </summary>
        private DateTime _contractDate;
        public DateTime ContractDate
        {
            get => _contractDate;
            set
            {
                SetProperty(ref _contractDate, value);
                // Any value at or before UnixEpoch, including default(DateTime), counts as unset
                // and puts the current time into the Dummy. Later values are mirrored as they are.
                // Nothing here copies the Dummy back into ContractDate.
                if (_contractDate <= DateTime.UnixEpoch) ContractDateDummy = DateTime.Now;
                else ContractDateDummy = _contractDate;
            }
        }

        private bool _isChangedByContractDate;
        public bool IsChangedByContractDate
        {
            get => _isChangedByContractDate;
            set => SetProperty(ref _isChangedByContractDate, value);
        }

        /// <summary>
        /// Starts at construction time, so it holds a usable date even before ContractDate is ever
        /// assigned.
        /// </summary>
        private DateTime _contractDateDummy = DateTime.Now;
        public DateTime ContractDateDummy
        {
            get => _contractDateDummy;
            set { SetProperty(ref _contractDateDummy, value); }
        }

        private DateTime _completeDueDate;
        public DateTime CompleteDueDate
        {
            get => _completeDueDate;
            set
            {
                SetProperty(ref _completeDueDate, value);
                // Same rule as ContractDate: an unset or pre-epoch value shows the current time in
                // CompleteDueDateDummy.
                if (_completeDueDate <= DateTime.UnixEpoch) CompleteDueDateDummy = DateTime.Now;
                else CompleteDueDateDummy = _completeDueDate;
            }
        }

        private bool _isChangedByCompleteDueDate;
        public bool IsChangedByCompleteDueDate
        {
            get => _isChangedByCompleteDueDate;
            set => SetProperty(ref _isChangedByCompleteDueDate, value);
        }

        private DateTime _completeDueDateDummy = DateTime.Now;
        public DateTime CompleteDueDateDummy
        {
            get => _completeDueDateDummy;
            set { SetProperty(ref _completeDueDateDummy, value); }
        }

        /// <summary>
        /// Follows the same stored-value and Dummy split as the two dates above.
        /// </summary>
        private DateTime _completeDate;
        public DateTime CompleteDate
        {
            get => _completeDate;
            set
            {
                SetProperty(ref _completeDate, value);
                // 시간이 등록되지 않을 시 현재 시간으로 입력
                if (_completeDate <= DateTime.UnixEpoch) CompleteDateDummy = DateTime.Now;
                else CompleteDateDummy = _completeDate;
            }
        }

        private bool _isChangedByCompleteDate;
        public bool IsChangedByCompleteDate
        {
            get => _isChangedByCompleteDate;
            set => SetProperty(ref _isChangedByCompleteDate, value);
        }

        private DateTime _completeDateDummy = DateTime.Now;
        public DateTime CompleteDateDummy
        {
            get => _completeDateDummy;
            set { SetProperty(ref _completeDateDummy, value); }
        }

        private int _contractCount;
        public int ContractCount
        {
            get { return _contractCount; }
            set
            {
                // The copy into DetailByCompany happens only when the value really changes.
                // Assigning the same count again does not re-sync a detail whose count has
                // drifted.
                if (SetProperty(ref _contractCount, value))
                {
                    if (DetailByCompany != null) DetailByCompany.ContractCount = _contractCount;
                }
            }
        }

        private bool _isChangedByContractCount;
        public bool IsChangedByContractCount
        {
            get => _isChangedByContractCount;
            set => SetProperty(ref _isChangedByContractCount, value);
        }

        private BudgetItemInfo _projectBudget;
        public BudgetItemInfo ProjectBudget
        {
            get => _projectBudget;
            set
            {
                // The cost type is derived only when a different budget object is assigned.
                // Changing BudgetCost on the current object does not re-run this.
                if(SetProperty(ref _projectBudget, value))
                {
                    // Worked cases: null gives 무상, BudgetCost 100 gives 유상, and BudgetCost 0 or
                    // less gives 무상. Dispose assigns null, which leaves 무상.
                    if (_projectBudget == null) ContractCostType = ContractCostType.무상;
                    else if(_projectBudget.BudgetCost > 0) ContractCostType = ContractCostType.유상;
                    else ContractCostType = ContractCostType.무상;
                }                
            }
        }

        private bool _isChangedByProjectBudget;
        public bool IsChangedByProjectBudget
        {
            get => _isChangedByProjectBudget;
            set => SetProperty(ref _isChangedByProjectBudget, value);
        }

        /// <summary>
        /// Can be set on its own, but the next ProjectBudget assignment overwrites it.
        /// </summary>
        private ContractCostType _contractCostType;
        public ContractCostType ContractCostType
        {
            get => _contractCostType;
            set => SetProperty(ref _contractCostType, value);
        }

        /// <summary>
        /// The constructor gives this a default, but it can be set to null, and DeepCopy and
        /// Dispose both handle null.
        /// </summary>
        private PersonInChargeViewModel _projectManagerInfo;
        public PersonInChargeViewModel ProjectManagerInfo
        {
            get { return _projectManagerInfo; }
            set { SetProperty(ref _projectManagerInfo, value); }
        }

        private bool _isChangedByProjectManagerInfo;
        public bool IsChangedByProjectManagerInfo
        {
            get { return _isChangedByProjectManagerInfo; }
            set { SetProperty(ref _isChangedByProjectManagerInfo, value); }
        }


        private PersonInChargeViewModel _fieldManagerInfo;
        public PersonInChargeViewModel FieldManagerInfo
        {
            get => _fieldManagerInfo;
            set => SetProperty(ref _fieldManagerInfo, value);
        }

        private bool _isChangedByFieldManagerInfo;
        public bool IsChangedByFieldManagerInfo
        {
            get => _isChangedByFieldManagerInfo;
            set => SetProperty(ref _isChangedByFieldManagerInfo, value);
        }

        private int _projectMaintenanceMapId;
        public int ProjectMaintenanceMapId
        {
            get => _projectMaintenanceMapId;
            set => SetProperty(ref _projectMaintenanceMapId, value);
        }

        private bool _isChangedByProjectMaintenanceMapId;
        public bool IsChangedByProjectMaintenanceMapId
        {
            get => _isChangedByProjectMaintenanceMapId;
            set => SetProperty(ref _isChangedByProjectMaintenanceMapId, value);
        }

        /// <summary>
        /// A second key, separate from ProjectCompanyMapKey, also drawn fresh for each instance.
        /// </summary>
        private string _projectMaintenanceMapKey = Util.CreateUniqueKeyOnUUID();
        public string ProjectMaintenanceMapKey
        {
            get => _projectMaintenanceMapKey;
            set => SetProperty(ref _projectMaintenanceMapKey, value);
        }

        private bool _isChangedByProjectMaintenanceMapKey;
        public bool IsChangedByProjectMaintenanceMapKey
        {
            get => _isChangedByProjectMaintenanceMapKey;
            set => SetProperty(ref _isChangedByProjectMaintenanceMapKey, value);
        }

        private string _contractInfo;
        public string ContractInfo
        {
            get => _contractInfo;
            set => SetProperty(ref _contractInfo, value);
        }

        private bool _isChangedByContractInfo;
        public bool IsChangedByContractInfo
        {
            get => _isChangedByContractInfo;
            set => SetProperty(ref _isChangedByContractInfo, value);
        }

        private AsProgressStatus _asProgressStatus;
        public AsProgressStatus AsProgressStatus
        {
            get => _asProgressStatus;
            set => SetProperty(ref _asProgressStatus, value);
        }

        private bool _isChangedByAsProgressStatus;
        public bool IsChangedByAsProgressStatus
        {
            get => _isChangedByAsProgressStatus;
            set => SetProperty(ref _isChangedByAsProgressStatus, value);
        }

        private DateTime _startDate;
        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        private bool _isChangedByStartDate;
        public bool IsChangedByStartDate
        {
            get => _isChangedByStartDate;
            set => SetProperty(ref _isChangedByStartDate, value);
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        private bool _isChangedByEndDate;
        public bool IsChangedByEndDate
        {
            get => _isChangedByEndDate;
            set => SetProperty(ref _isChangedByEndDate, value);
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }

        private bool _isChangedByIsActive;
        public bool IsChangedByIsActive
        {
            get => _isChangedByIsActive;
            set => SetProperty(ref _isChangedByIsActive, value);
        }

        private double _objectiveReceiveRate;
        public double ObjectiveReceiveRate
        {
            get { return _objectiveReceiveRate; }
            set { SetProperty(ref _objectiveReceiveRate, value); }
        }

        private bool _isChangedByObjectiveReceiveRate;
        public bool IsChangedByObjectiveReceiveRate
        {
            get => _isChangedByObjectiveReceiveRate;
            set => SetProperty(ref _isChangedByObjectiveReceiveRate, value);
        }

        private string _communicationPlan;
        /// <summary>
        /// The setter does not check length. The 64 limit matters only to code that reads
        /// DataAnnotations attributes.
        /// </summary>
        [MaxLength(64)]
        public string CommunicationPlan
        {
            get => _communicationPlan;
            set => SetProperty(ref _communicationPlan, value);
        }

        private bool _isChangedByCommunicationPlan;
        public bool IsChangedByCommunicationPlan
        {
            get => _isChangedByCommunicationPlan;
            set => SetProperty(ref _isChangedByCommunicationPlan, value);
        }
        /// <summary>
        /// ContractCount copies its value into this object, so replacing it with a new instance
        /// does not carry the current count over.
        /// </summary>
        private ProjectCompanyInfoDetailByCompanyDtoViewModel _detailByCompany;
        public ProjectCompanyInfoDetailByCompanyDtoViewModel DetailByCompany
        {
            get => _detailByCompany;
            set => SetProperty(ref _detailByCompany, value);
        }

        private bool _isChangedByDetailByCompany;
        public bool IsChangedByDetailByCompany
        {
            get => _isChangedByDetailByCompany;
            set => SetProperty(ref _isChangedByDetailByCompany, value);
        }

        private string _jurisdictionArea;
        /// <summary>
        /// As with CommunicationPlan, the limit is not enforced by this setter.
        /// </summary>
        [MaxLength(64)]
        public string JurisdictionArea
        {
            get => _jurisdictionArea;
            set => SetProperty(ref _jurisdictionArea, value);
        }

        private bool _isChangedByJurisdictionArea;
        public bool IsChangedByJurisdictionArea
        {
            get => _isChangedByJurisdictionArea;
            set => SetProperty(ref _isChangedByJurisdictionArea, value);
        }

        /// <summary>
        /// Stored on its own, not counted from AttatchedFileList, so the two can disagree unless
        /// the caller sets both.
        /// </summary>
        private int _attatchedFileCount;
        public int AttatchedFileCount
        {
            get => _attatchedFileCount;
            set => SetProperty(ref _attatchedFileCount, value);
        }

        /// <summary>
        /// Kept apart from AttatchedFileItemsVM. DeepCopy clones this list but does not itself
        /// touch the manager.
        /// </summary>
        private IEnumerable<FileInfoViewModel> _attatchedFileList;
        public IEnumerable<FileInfoViewModel> AttatchedFileList
        {
            get =>_attatchedFileList;
            set => SetProperty(ref _attatchedFileList, value);
        }

        private FileItemsViewModel _attatchedFileItemsVM;
        public FileItemsViewModel AttatchedFileItemsVM
        {
            get => _attatchedFileItemsVM;
            set => SetProperty(ref _attatchedFileItemsVM, value);
        }

        private bool _isAttatchedFileManagerVisible;
        public bool IsAttatchedFileManagerVisible
        {
            get => _isAttatchedFileManagerVisible;
            set => SetProperty(ref _isAttatchedFileManagerVisible, value);
        }

        /// <summary>
        /// Mixes inherited company fields with project fields in one line for display or logging.
        /// Null names print as empty.
        /// </summary>
        public override string ToString()
        {
            return $"CompanyName:{CompanyName} / CompanyId:{CompanyId} / ProjectCompanyMapId:{ProjectCompanyMapId} / ProjectName:{ProjectName} / BuildCompanyName:{BuildCompanyName} / ManufacturerCompanyName:{ManufacturerCompanyName}";
        }

        /// <summary>
        /// Passes caller through explicitly, so the base sees the member that called this override
        /// rather than this override's own name.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Forwards loadParam and the caller name unchanged and returns the base task without
        /// awaiting it.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller="")
        {
            return base.LoadAsync(loadParam, caller);
        }
        public override void Destroyed()
        {
            // Children are released before base teardown runs.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // A repeat call with disposedValue already set skips the child cleanup, but
            // base.Dispose below still runs every time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Goes through the setter, so ContractCostType falls back to 무상.
                    ProjectBudget = null;

                    // The managers are only dropped, not disposed. DetailByCompany and the file
                    // manager are disposed first.
                    ProjectManagerInfo = null;
                    FieldManagerInfo = null;

                    DetailByCompany?.Dispose();
                    DetailByCompany = null;

                    // Only the list reference is dropped; its items are not disposed here.
                    AttatchedFileList = null;
                    if(AttatchedFileItemsVM != null)
                    {
                        AttatchedFileItemsVM.Dispose();
                        AttatchedFileItemsVM = null;
                    }
                }
            }

            // Runs after the children are gone, on every call, whether or not disposing is set.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses the default constructor, so the result gets new keys, default dates, fresh child
        /// view models and a new file manager. Then record, company and company-type fields are
        /// copied over. A null companyInfoDto throws NullReferenceException on the first member
        /// access.
        /// </summary>
        public static ProjectCompanyInfoDtoViewModel From(CompanyInfoDtoViewModel companyInfoDto)
        {
            // Both company names are set to the source CompanyName, but both ids stay 0.
            // AggregatedCompanyName therefore reads "-----" until the ids are assigned.
            return new ProjectCompanyInfoDtoViewModel()
            {
                // Record
                SaveTime = companyInfoDto.SaveTime,
                SaveUserID = companyInfoDto.SaveUserID,
                ModifyTime = companyInfoDto.ModifyTime,
                ModifyUserID = companyInfoDto.ModifyUserID,
                SaveUserInfo = companyInfoDto.SaveUserInfo,
                ModifyUserInfo = companyInfoDto.ModifyUserInfo,

                // CompanyInfoDto
                CompanyId = companyInfoDto.CompanyId,
                CompanyTypeKey = companyInfoDto.CompanyTypeKey,
                CompanyKey = companyInfoDto.CompanyKey,
                CompanyName = companyInfoDto.CompanyName,
                CompanyAddress = companyInfoDto.CompanyAddress,
                CompanyDesc = companyInfoDto.CompanyDesc,

                DeviceType = companyInfoDto.DeviceType,
                Memo = companyInfoDto.Memo,
                IsUse = companyInfoDto.IsUse,

                // CompanyTypeInfoDto
                CompanyTypeId = companyInfoDto.CompanyTypeId,
                CompanyTypeMemo = companyInfoDto.CompanyTypeMemo,
                IspType = companyInfoDto.IspType,
                CommType = companyInfoDto.CommType,
                IspCommType = companyInfoDto.IspCommType,
                ProtocolType = companyInfoDto.ProtocolType,
                CompletionReasonByInstallCount = companyInfoDto.CompletionReasonByInstallCount,
                CompletionReasonByReceiveRate = companyInfoDto.CompletionReasonByReceiveRate,
                CompanyRole = companyInfoDto.CompanyRole,
                ManagerRole = companyInfoDto.ManagerRole,
                ManagerDepartment = companyInfoDto.ManagerDepartment,
                ManagerName = companyInfoDto.ManagerName,
                ManagerPhoneNumber = companyInfoDto.ManagerPhoneNumber,
                ManagerCellPhoneNumber = companyInfoDto.ManagerCellPhoneNumber,
                AffiliationAuthenticationCode = companyInfoDto.AffiliationAuthenticationCode,

                ManufacturerCompanyName = companyInfoDto.CompanyName,
                BuildCompanyName = companyInfoDto.CompanyName
            };
        }

        /// <summary>
        /// Replaces the references that base.DeepCopy left in the copy with cloned children.
        /// Without this, the copy and the original would share budget, managers, detail and
        /// attachment items.
        /// </summary>
        public override ProjectCompanyInfoDtoViewModel DeepCopy()
        {
            var copy = (ProjectCompanyInfoDtoViewModel)base.DeepCopy();

            // Assigning through the setter also derives the copy's ContractCostType from the
            // cloned budget.
            copy.ProjectBudget = ProjectBudget?.DeepCopy();

            copy.ProjectManagerInfo = ProjectManagerInfo?.DeepCopy();
            // Re-points the cloned child at the copy. Otherwise it would still report to the
            // original as its parent. A null child simply stays null.
            copy.ProjectManagerInfo?.ChangeParentViewModel(copy);

            copy.FieldManagerInfo = FieldManagerInfo?.DeepCopy();
            copy.FieldManagerInfo?.ChangeParentViewModel(copy);

            copy.DetailByCompany = DetailByCompany?.DeepCopy();
            copy.DetailByCompany?.ChangeParentViewModel(copy);

            // When the list is null or empty, the copy keeps whatever base.DeepCopy gave it.
            if(!AttatchedFileList.IsNullOrEmpty())
            {
                // ToList makes the clones exactly once. Without it, the lazy Select would build
                // new clones on every enumeration, and the re-parenting below would be lost.
                var attatchedCopy = AttatchedFileList.Select(f => f.DeepCopy()).ToList();
                foreach (var att in attatchedCopy)
                {
                    att.ChangeParentViewModel(copy);
                }
                copy.AttatchedFileList = attatchedCopy;
            }

            return copy;
        }
    }
    #endregion
}
