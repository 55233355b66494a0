/*
 * Holds one remote-unit maintenance history record as bindable properties for a view. The record
 * pairs original and target sides (the Ori/Tgt keys and the two SuyonggaTotalInfo view models)
 * with requester and approver details. Each settable property stores into its backing field
 * through SetProperty and passes only its own name. ApprovalDateDisplay is the one derived value:
 * its getter builds a label from TaskStatus, IsAutoApproval and ApprovalDate on each read.
 * InitiaizeVM and LoadAsync add no logic and pass straight through to ServiceBaseViewModel.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class HistoryByRmUnitMaintenanceDtoViewModel : ServiceBaseViewModel
    {
        private int _rmMaintenanceId;
        public int RmMaintenanceId 
        { 
            get => _rmMaintenanceId;
            set => SetProperty(ref _rmMaintenanceId, value, nameof(RmMaintenanceId)); 
        }

        /// <summary>
        /// Seeded per instance by its own call to Util.CreateUniqueKeyOnUUID. The field therefore
        /// holds that call's result rather than null before any record data is assigned.
        /// OriMaintenanceKey and TgtMaintenanceKey are seeded the same way, each by a separate
        /// call.
        /// </summary>
        private string _rmMaintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string RmMaintenanceKey 
        { 
            get => _rmMaintenanceKey;
            set => SetProperty(ref _rmMaintenanceKey, value, nameof(RmMaintenanceKey)); 
        }

        private TransferFlag _transferFlag;
        public TransferFlag TransferFlag 
        { 
            get => _transferFlag;
            set => SetProperty(ref _transferFlag, value, nameof(TransferFlag)); 
        }

        private TaskType _taskType;
        public TaskType TaskType 
        { 
            get => _taskType;
            set => SetProperty(ref _taskType, value, nameof(TaskType)); 
        }

        private ReqTaskStatus _taskStatus;
        public ReqTaskStatus TaskStatus 
        { 
            get => _taskStatus;
            set => SetProperty(ref _taskStatus, value, nameof(TaskStatus)); 
        }

        private string? _taskFailLog;
        public string? TaskFailLog 
        { 
            get => _taskFailLog;
            set => SetProperty(ref _taskFailLog, value, nameof(TaskFailLog)); 
        }

        private string? _oriSuyPkMain;
        public string? OriSuyPkMain 
        { 
            get => _oriSuyPkMain;
            set => SetProperty(ref _oriSuyPkMain, value, nameof(OriSuyPkMain)); 
        }

        private string? _tgtSuyPkMain;
        public string? TgtSuyPkMain 
        { 
            get => _tgtSuyPkMain;
            set => SetProperty(ref _tgtSuyPkMain, value, nameof(TgtSuyPkMain)); 
        }

        /// <summary>
        /// _oriRmUnitKey and _tgtRmUnitKey have no initializer, so unlike the maintenance keys they
        /// read as null until a value is assigned.
        /// </summary>
        private string _oriRmUnitKey;
        public string OriRmUnitKey 
        { 
            get => _oriRmUnitKey;
            set => SetProperty(ref _oriRmUnitKey, value, nameof(OriRmUnitKey)); 
        }

        private string _tgtRmUnitKey;
        public string TgtRmUnitKey 
        { 
            get => _tgtRmUnitKey;
            set => SetProperty(ref _tgtRmUnitKey, value, nameof(TgtRmUnitKey)); 
        }

        private DateTime _reqDate;
        public DateTime ReqDate 
        { 
            get => _reqDate;
            set => SetProperty(ref _reqDate, value, nameof(ReqDate)); 
        }

        private int _reqUserSeqId;
        public int ReqUserSeqId 
        { 
            get => _reqUserSeqId;
            set => SetProperty(ref _reqUserSeqId, value, nameof(ReqUserSeqId)); 
        }

        private string? _reqNote;
        public string? ReqNote 
        { 
            get => _reqNote;
            set => SetProperty(ref _reqNote, value, nameof(ReqNote)); 
        }

        /// <summary>
        /// Stays at DateTime's default until assigned. ApprovalDateDisplay formats it whenever
        /// TaskStatus is not 요청, so an unassigned date would appear in the label as that default
        /// value.
        /// </summary>
        private DateTime _approvalDate;
        public DateTime ApprovalDate 
        { 
            get => _approvalDate;
            set => SetProperty(ref _approvalDate, value, nameof(ApprovalDate)); 
        }

        private string? _approvalDateDisplay;

        /// <summary>
        /// 승인일/반려일 화면 등 표시용 
        /// Ex) 승인 (2025-01-01 12:24)
        /// </summary>
        public string? ApprovalDateDisplay
        {
            // Recomputed on every read and written into _approvalDateDisplay directly, without
            // SetProperty. A value assigned through the setter therefore lasts only until the next
            // read.
            get 
            {
                // A record still in the 요청 state has no decision to show, so the label is null.
                if (TaskStatus == ReqTaskStatus.요청 || TaskStatus == ReqTaskStatus.요청)
                {
                    _approvalDateDisplay = null;
                }
                else
                {
                    // Gives year-month-day then 24-hour hours and minutes; seconds are dropped.
                    string apprDate = ApprovalDate.ToString("yyyy-MM-dd HH:mm");
                    // Automatic approval takes precedence over the status text. For any non-요청
                    // status the label then reads 자동승인 followed by the date in parentheses.
                    if(IsAutoApproval)
                    {
                        _approvalDateDisplay = $"자동승인 ({apprDate})";
                    }
                    else
                    {
                        // Otherwise the status's display text from GetDisplayAttributeInfo leads
                        // the label, giving the "status (date)" shape shown in the summary.
                        string aprrStr = TaskStatus.GetDisplayAttributeInfo();
                        _approvalDateDisplay = $"{aprrStr} ({apprDate})";
                    }
                }
                
                return _approvalDateDisplay;
            }
            set => SetProperty(ref _approvalDateDisplay, value, nameof(ApprovalDateDisplay));
        }

        private int _approvalUserSeqId;
        public int ApprovalUserSeqId 
        { 
            get => _approvalUserSeqId;
            set => SetProperty(ref _approvalUserSeqId, value, nameof(ApprovalUserSeqId)); 
        }

        private string? _approvalNote;
        public string? ApprovalNote 
        { 
            get => _approvalNote;
            set => SetProperty(ref _approvalNote, value, nameof(ApprovalNote)); 
        }

        private string? _oriApprovalKey;
        public string? OriApprovalKey 
        { 
            get => _oriApprovalKey;
            set => SetProperty(ref _oriApprovalKey, value, nameof(OriApprovalKey)); 
        }

        private string? _tgtApprovalKey;
        public string? TgtApprovalKey 
        { 
            get => _tgtApprovalKey;
            set => SetProperty(ref _tgtApprovalKey, value, nameof(TgtApprovalKey)); 
        }

        private string _oriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string OriMaintenanceKey 
        { 
            get => _oriMaintenanceKey;
            set => SetProperty(ref _oriMaintenanceKey, value, nameof(OriMaintenanceKey)); 
        }

        private string _tgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string TgtMaintenanceKey 
        { 
            get => _tgtMaintenanceKey;
            set => SetProperty(ref _tgtMaintenanceKey, value, nameof(TgtMaintenanceKey)); 
        }

        /// <summary>
        /// Plain flags with no logic here; nothing in this class reads IsTransImg, IsTransRm,
        /// IsTransGumchim, IsTransProject or IsRestoreRm.
        /// </summary>
        private bool _isTransImg;
        public bool IsTransImg 
        { 
            get => _isTransImg;
            set => SetProperty(ref _isTransImg, value, nameof(IsTransImg)); 
        }

        private bool _isTransRm;
        public bool IsTransRm 
        { 
            get => _isTransRm;
            set => SetProperty(ref _isTransRm, value, nameof(IsTransRm)); 
        }

        private bool _isTransGumchim;
        public bool IsTransGumchim 
        { 
            get => _isTransGumchim;
            set => SetProperty(ref _isTransGumchim, value, nameof(IsTransGumchim)); 
        }

        private bool _isTransProject;
        public bool IsTransProject 
        { 
            get => _isTransProject;
            set => SetProperty(ref _isTransProject, value, nameof(IsTransProject)); 
        }

        private bool _isRestoreRm;
        public bool IsRestoreRm 
        { 
            get => _isRestoreRm;
            set => SetProperty(ref _isRestoreRm, value, nameof(IsRestoreRm)); 
        }

        private bool _isAutoApproval;
        public bool IsAutoApproval 
        { 
            // Read by ApprovalDateDisplay. This setter, like the TaskStatus and ApprovalDate
            // setters, passes only its own name to SetProperty, and the label picks up the change
            // at its next read.
            get => _isAutoApproval;
            set => SetProperty(ref _isAutoApproval, value, nameof(IsAutoApproval)); 
        }

        private IsRmUnitRecall _isRmUnitRecall;
        public IsRmUnitRecall IsRmUnitRecall 
        { 
            get => _isRmUnitRecall;
            set => SetProperty(ref _isRmUnitRecall, value, nameof(IsRmUnitRecall)); 
        }

        private string? _recallLocation;
        public string? RecallLocation 
        { 
            get => _recallLocation;
            set => SetProperty(ref _recallLocation, value, nameof(RecallLocation)); 
        }

        private string? _recallLocationNote;
        public string? RecallLocationNote 
        { 
            get => _recallLocationNote;
            set => SetProperty(ref _recallLocationNote, value, nameof(RecallLocationNote)); 
        }

        private UserItemInfo? _reqUserInfo;
        /// <summary>
        /// 요청 사용자 데이터
        /// </summary>
        public UserItemInfo? ReqUserInfo
        {
            get => _reqUserInfo;
            set => SetProperty(ref _reqUserInfo, value, nameof(ReqUserInfo));
        }

        private UserItemInfo? _approvalUserInfo;
        /// <summary>
        /// 승인 사용자 데이터
        /// </summary>
        public UserItemInfo? ApprovalUserInfo
        {
            get => _approvalUserInfo;
            set => SetProperty(ref _approvalUserInfo, value, nameof(ApprovalUserInfo));
        }

        private SuyonggaTotalInfoDtoViewModel? _originalSuyonggaTotalInfo;
        /// <summary>
        /// 원본 수용가의 종합정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? OriginalSuyonggaTotalInfo
        {
            get => _originalSuyonggaTotalInfo;
            set => SetProperty(ref _originalSuyonggaTotalInfo, value, nameof(OriginalSuyonggaTotalInfo));
        }

        private SuyonggaTotalInfoDtoViewModel? _targetSuyonggaTotalInfo;
        /// <summary>
        /// 대상 수용가의 종합정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? TargetSuyonggaTotalInfo
        {
            get => _targetSuyonggaTotalInfo;
            set => SetProperty(ref _targetSuyonggaTotalInfo, value, nameof(TargetSuyonggaTotalInfo));
        }

        /// <summary>
        /// Sets only the WhoAmI label. parentViewModel goes straight to the base constructor, and
        /// every field keeps its initializer or default until assigned.
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 변경 이력 정보  DTO VM";
        }

        /// <summary>
        /// Passes caller on explicitly. Calling base.InitiaizeVM() without it would make the
        /// compiler fill in this override's own name instead of the original caller's.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards both the load parameter and the original caller name for the same reason as
        /// InitiaizeVM.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
