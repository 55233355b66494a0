/*
 * Holds one company's mapping inside a project as a bindable view model. It stores the map, AS
 * company, team and remote-unit user identifiers, the latest maintenance and job keys, build and
 * display states, work instructions and notes. Almost every value has a matching IsChangedBy flag.
 * The value setters here only call SetProperty and never touch those flags, so a caller that wants
 * a change recorded sets the flag itself. Company fields come from CompanyInfoDtoViewModel, and
 * teardown runs through Destroyed, which disposes this object before the base finishes.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static LanvoRix.Util;

namespace NorveVio 
{
    /// <summary>
    /// 사업 - 수용가 정보  DTO VM
    /// </summary>
    public class ProjectSuyonggaInfoDtoViewModel : CompanyInfoDtoViewModel
    {
        #region [Constructors]

        /// <summary>
        /// parentViewModel may be left null; it is handed unchanged to the CompanyInfoDtoViewModel
        /// constructor.
        /// </summary>
        public ProjectSuyonggaInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // The base constructor has already run at this point, so this text replaces any WhoAmI
            // value the base assigned.
            WhoAmI = "사업 - 수용가 정보  DTO VM";
        }

        #endregion [Constructors]

        #region [Properties]

        private int _mapId;
        /// <summary> Map Id(수용가) </summary>
        public int MapId
        {
            get { return _mapId; }
            set { SetProperty(ref _mapId, value); }
        }

        /// <summary>
        /// Change flags such as this one start false and are separate fields: assigning MapId
        /// leaves IsChangedByMapId as it was.
        /// </summary>
        private bool _isChangedByMapId = false;
        /// <summary> MapId 변경 여부 </summary>
        public bool IsChangedByMapId
        {
            get { return _isChangedByMapId; }
            set { SetProperty(ref _isChangedByMapId, value); }
        }

        /// <summary>
        /// Unlike SuyPkMain and RecentMaintenanceKey, this key has no initializer and starts null.
        /// ToString prints a null here as nothing after MapKey=.
        /// </summary>
        private string _mapKey;
        /// <summary> Map Key(수용가) </summary>
        public string MapKey
        {
            get { return _mapKey; }
            set { SetProperty(ref _mapKey, value); }
        }

        private bool _isChangedByMapKey = false;
        /// <summary> MapKey 변경 여부 </summary>
        public bool IsChangedByMapKey
        {
            get { return _isChangedByMapKey; }
            set { SetProperty(ref _isChangedByMapKey, value); }
        }

        /// <summary>
        /// Its change flag, IsChangedByProjectCompanyMapId, is declared further down, after
        /// AsCompanyName, not next to this value.
        /// </summary>
        private int _projectCompanyMapId;
        /// <summary> ProjectCompanyMapId </summary>
        public int ProjectCompanyMapId
        {
            get { return _projectCompanyMapId; }
            set { SetProperty(ref _projectCompanyMapId, value); }
        }

        /// <summary>
        /// The AsCompanyId and AsCompanyName flags are declared just before the values they track,
        /// the reverse of the order used for the other pairs in this class.
        /// </summary>
        private bool _isChangedByAsCompanyId = false;
        /// <summary> AsCompanyId 변경 여부 </summary>
        public bool IsChangedByAsCompanyId
        {
            get { return _isChangedByAsCompanyId; }
            set { SetProperty(ref _isChangedByAsCompanyId, value); }
        }

        private int _asCompanyId;
        /// <summary> AS회사 Id </summary>
        public int AsCompanyId
        {
            get { return _asCompanyId; }
            set { SetProperty(ref _asCompanyId, value); }
        }

        private bool _isChangedByAsCompanyName = false;
        /// <summary> AsCompanyName 변경 여부 </summary>
        public bool IsChangedByAsCompanyName
        {
            get { return _isChangedByAsCompanyName; }
            set { SetProperty(ref _isChangedByAsCompanyName, value); }
        }

        private string _asCompanyName;
        /// <summary> AS회사명 </summary>
        public string AsCompanyName
        {
            get { return _asCompanyName; }
            set { SetProperty(ref _asCompanyName, value); }
        }

        private bool _isChangedByProjectCompanyMapId = false;
        /// <summary> ProjectCompanyMapId 변경 여부 </summary>
        public bool IsChangedByProjectCompanyMapId
        {
            get { return _isChangedByProjectCompanyMapId; }
            set { SetProperty(ref _isChangedByProjectCompanyMapId, value); }
        }

        /// <summary>
        /// Starts as an empty string rather than null. ToString labels it TargetSuyPkMain, so logs
        /// show that label, not the property name.
        /// </summary>
        private string _suyPkMain = "";
        /// <summary> SUY_PK_MAIN </summary>
        public string SuyPkMain
        {
            get { return _suyPkMain; }
            set { SetProperty(ref _suyPkMain, value); }
        }

        private bool _isChangedBySuyPkMain = false;
        /// <summary> SUY_PK_MAIN 변경 여부 </summary>
        public bool IsChangedBySuyPkMain
        {
            get { return _isChangedBySuyPkMain; }
            set { SetProperty(ref _isChangedBySuyPkMain, value); }
        }

        private int _teamId;
        /// <summary> 팀Id </summary>
        public int TeamId
        {
            get { return _teamId; }
            set { SetProperty(ref _teamId, value); }
        }

        private bool _isChangedByTeamId = false;
        /// <summary> TeamId 변경 여부 </summary>
        public bool IsChangedByTeamId
        {
            get { return _isChangedByTeamId; }
            set { SetProperty(ref _isChangedByTeamId, value); }
        }

        private int _rmUnitUesrSeqId;
        /// <summary> 원격단말기시설_회원_시퀀스Id </summary>
        public int RmUnitUesrSeqId
        {
            get { return _rmUnitUesrSeqId; }
            set { SetProperty(ref _rmUnitUesrSeqId, value); }
        }

        private bool _isChangedByRmUnitUesrSeqId = false;
        /// <summary> RmUnitUesrSeqId 변경 여부 </summary>
        public bool IsChangedByRmUnitUesrSeqId
        {
            get { return _isChangedByRmUnitUesrSeqId; }
            set { SetProperty(ref _isChangedByRmUnitUesrSeqId, value); }
        }

        /// <summary>
        /// Starts empty, while RecentRemoteUnitJobKey below starts null, so a check for "no key
        /// yet" must allow for both.
        /// </summary>
        private string _recentMaintenanceKey = "";
        /// <summary> 최근에 진행했던 사업별 유지관리 항목의 Key </summary>
        public string RecentMaintenanceKey
        {
            get { return _recentMaintenanceKey; }
            set { SetProperty(ref _recentMaintenanceKey, value); }
        }

        private bool _isChangedByRecentMaintenanceKey = false;
        /// <summary> RecentMaintenanceKey 변경 여부 </summary>
        public bool IsChangedByRecentMaintenanceKey
        {
            get { return _isChangedByRecentMaintenanceKey; }
            set { SetProperty(ref _isChangedByRecentMaintenanceKey, value); }
        }

        private string _recentRemoteUnitJobKey;
        /// <summary> 최근에 실행한 원격단말기스크립트작업의 Key </summary>
        public string RecentRemoteUnitJobKey
        {
            get { return _recentRemoteUnitJobKey; }
            set { SetProperty(ref _recentRemoteUnitJobKey, value); }
        }

        private bool _isChangedByRecentRemoteUnitJobKey = false;
        /// <summary> RecentRemoteUnitJobKey 변경 여부 </summary>
        public bool IsChangedByRecentRemoteUnitJobKey
        {
            get { return _isChangedByRecentRemoteUnitJobKey; }
            set { SetProperty(ref _isChangedByRecentRemoteUnitJobKey, value); }
        }

        /// <summary>
        /// Build state; its text ends every ToString result.
        /// </summary>
        private BuildStatus _buildStatus;
        /// <summary> 구축 상태 </summary>
        public BuildStatus BuildStatus
        {
            get { return _buildStatus; }
            set { SetProperty(ref _buildStatus, value); }
        }

        private bool _isChangedByBuildStatus = false;
        /// <summary> BuildStatus 변경 여부 </summary>
        public bool IsChangedByBuildStatus
        {
            get { return _isChangedByBuildStatus; }
            set { SetProperty(ref _isChangedByBuildStatus, value); }
        }

        private DisplayType _displayType;
        /// <summary> 표시 항목 </summary>
        public DisplayType DisplayType
        {
            get { return _displayType; }
            set { SetProperty(ref _displayType, value); }
        }

        private bool _isChangedByDisplayType = false;
        /// <summary> DisplayType 변경 여부 </summary>
        public bool IsChangedByDisplayType
        {
            get { return _isChangedByDisplayType; }
            set { SetProperty(ref _isChangedByDisplayType, value); }
        }

        private RmWorkerType _rmWorkerType;
        /// <summary> 원격단말기 작업자 구분 </summary>
        public RmWorkerType RmWorkerType
        {
            get { return _rmWorkerType; }
            set { SetProperty(ref _rmWorkerType, value); }
        }

        private bool _isChangedByRmWorkerType = false;
        /// <summary> RmWorkerType 변경 여부 </summary>
        public bool IsChangedByRmWorkerType
        {
            get { return _isChangedByRmWorkerType; }
            set { SetProperty(ref _isChangedByRmWorkerType, value); }
        }

        private string _workOrder;
        /// <summary> 작업 지시 </summary>
        public string WorkOrder
        {
            get { return _workOrder; }
            set { SetProperty(ref _workOrder, value); }
        }

        private bool _isChangedByWorkOrder = false;
        /// <summary> WorkOrder 변경 여부 </summary>
        public bool IsChangedByWorkOrder
        {
            get { return _isChangedByWorkOrder; }
            set { SetProperty(ref _isChangedByWorkOrder, value); }
        }

        private string _rejectReason;
        /// <summary> 거부 사유 </summary>
        public string RejectReason
        {
            get { return _rejectReason; }
            set { SetProperty(ref _rejectReason, value); }
        }

        private bool _isChangedByRejectReason = false;
        /// <summary> RejectReason 변경 여부 </summary>
        public bool IsChangedByRejectReason
        {
            get { return _isChangedByRejectReason; }
            set { SetProperty(ref _isChangedByRejectReason, value); }
        }

        private bool _isComplete = false;
        /// <summary> 완료 여부 </summary>
        public bool IsComplete
        {
            get { return _isComplete; }
            set { SetProperty(ref _isComplete, value); }
        }

        private bool _isChangedByIsComplete = false;
        /// <summary> IsComplete 변경 여부 </summary>
        public bool IsChangedByIsComplete
        {
            get { return _isChangedByIsComplete; }
            set { SetProperty(ref _isChangedByIsComplete, value); }
        }

        /// <summary>
        /// IsComplete and IsActive both start false, as do all the change flags in this class.
        /// </summary>
        private bool _isActive = false;
        /// <summary> 활성 여부 </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value); }
        }

        private bool _isChangedByIsActive = false;
        /// <summary> IsActive 변경 여부 </summary>
        public bool IsChangedByIsActive
        {
            get { return _isChangedByIsActive; }
            set { SetProperty(ref _isChangedByIsActive, value); }
        }

        private string _note;
        /// <summary> 비고 </summary>
        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }

        private bool _isChangedByNote = false;
        /// <summary> Note 변경 여부 </summary>
        public bool IsChangedByNote
        {
            get { return _isChangedByNote; }
            set { SetProperty(ref _isChangedByNote, value); }
        }

        /// <summary>
        /// Starts null; Dispose(true) sets it back to null through this property's setter rather
        /// than the field.
        /// </summary>
        private UserItemInfo _rmUnitUserInfo;
        /// <summary> 원격단말기 광역자치단체 상수도 정보  </summary>
        public UserItemInfo RmUnitUserInfo
        {
            get { return _rmUnitUserInfo; }
            set { SetProperty(ref _rmUnitUserInfo, value); }
        }

        private bool _isChangedByRmUnitUserInfo = false;
        /// <summary> RmUnitUserInfo 변경 여부 </summary>
        public bool IsChangedByRmUnitUserInfo
        {
            get { return _isChangedByRmUnitUserInfo; }
            set { SetProperty(ref _isChangedByRmUnitUserInfo, value); }
        }

        /// <summary>
        /// This is the only value declared in this class without an IsChangedBy flag.
        /// </summary>
        private bool _isPriorityWorkFirst = false;
        /// <summary> 우선 작업 여부(1순위) </summary>
        public bool IsPriorityWorkFirst
        {
            get { return _isPriorityWorkFirst; }
            set { SetProperty(ref _isPriorityWorkFirst, value); }
        }

        #endregion [Properties]

        #region [Methods]
        /// <summary>
        /// One-line summary for logs. For a fresh instance it reads ProjectCompanyMapId=0 /
        /// TargetSuyPkMain=  / MapKey=  / MapId=0 / followed by the text of BuildStatus's default
        /// value, because SuyPkMain starts empty and MapKey starts null.
        /// </summary>
        public override string ToString()
        {
            return $"ProjectCompanyMapId={ProjectCompanyMapId} / TargetSuyPkMain={SuyPkMain}  / MapKey={MapKey}  / MapId={MapId} / {BuildStatus}";
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Nothing is added to initialization. C# fills caller with the calling member's name
            // only when it is omitted, so passing it on explicitly lets the base see the original
            // caller instead of this override's name.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 로드 
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards loadParam and caller unchanged and returns the base task, so awaiting this
            // awaits the base load.
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 뷰모델 파괴
        /// </summary>
        public override void Destroyed()
        {
            // Dispose is called before base.Destroyed, so this object's own disposal steps come
            // ahead of the base teardown.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 뷰모델 Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposedValue comes from the base. Once it is true the clearing below is skipped, so
            // a repeated dispose does not touch RmUnitUserInfo again.
            if (!disposedValue)
            {
                // Only the disposing path clears the reference; a call with disposing false goes
                // straight on to the base.
                if (disposing)
                {
                    this.RmUnitUserInfo = null;
                }
            }
            // The base is called on every path, whether or not this class cleared anything, so its
            // own disposal is never skipped.
            base.Dispose(disposing);
        }
        #endregion [Methods]
    }
}
