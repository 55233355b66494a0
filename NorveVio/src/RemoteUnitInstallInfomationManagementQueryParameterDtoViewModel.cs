/*
 * Holds the query parameters and selection state for a screen listing installed terminals and
 * their maintenance history, and it owns one child QueryFilterViewModel. The constructor builds
 * that child, and the ExcelExportCommand and QueryCommand setters copy each new command onto it.
 * Grid lists, current selections, keys, manage type and edit mode are plain change-notifying
 * properties with defaults. Destroyed() disposes the instance before base teardown, and
 * Dispose(bool) releases and nulls the child filter VM.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using FenteTro;

using DevExpress.Xpf.Map;

using Google.Protobuf;

using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Xaml;

using CommunityToolkit.Mvvm.Input;


namespace NorveVio
{
    /// <summary>
    /// 단말기설치정보(설치완료정보관리) 기본 조회 파라미터 필터 DTO VM
    /// </summary>
    public class RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $"단말기설치정보(설치완료정보관리) 기본 조회 파라미터 필터 DTO VM";

            // MainVM is read once from the shared ViewModelMain instance. Because it is init-only,
            // it cannot be replaced after construction.
            MainVM = ViewModelMain.Instance;
            // The filter VM is created with this instance as its parent. It exists before any
            // command setter can run, so command forwarding has a target from the start.
            QueryFilterVM = new(this);
        }

        #region 프로퍼티

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 조회 필터 타겟 유형
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get => this._targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }

        /// <summary>
        /// 조회 대상 Id 리스트
        /// </summary>
        private IEnumerable<int> _targetIdList = [];
        /// <summary>
        /// The list starts as an empty collection, not null, so readers can enumerate it before any
        /// ids are assigned.
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            get => this._targetIdList;
            set => SetProperty(ref this._targetIdList, value);
        }

        /// <summary>
        /// 조회 필터 VM
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => this._queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 단말기설치정보(설치완료정보관리) 현재 선택된 VM
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel? _suyonggaTotalInfo;
        public SuyonggaTotalInfoDtoViewModel? SuyonggaTotalInfo
        {
            get => this._suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        /// <summary>
        /// 단말기설치정보(설치완료정보관리) Grid 용 VM
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel?>? _suyonggaTotalInfoList;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel?>? SuyonggaTotalInfoList
        {
            get => this._suyonggaTotalInfoList;
            set => SetProperty(ref _suyonggaTotalInfoList, value);
        }

        /// <summary>
        /// 단말기설치유지보수정보(유지보수정보관리) 현재 선택된 VM
        /// </summary>
        private HistoryBySuyonggaMaintenanceDtoViewModel? _suyonggaMaintenanceHistoryInfo;
        public HistoryBySuyonggaMaintenanceDtoViewModel? SuyonggaMaintenanceHistoryInfo
        {
            get => this._suyonggaMaintenanceHistoryInfo;
            set => SetProperty(ref _suyonggaMaintenanceHistoryInfo, value);
        }

        /// <summary>
        /// 단말기설치유지보수정보(유지보수정보관리) Grid 용 VM
        /// </summary>
        private IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel?>? _suyonggaMaintenanceHistoryInfoList;
        public IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel?>? SuyonggaMaintenanceHistoryInfoList
        {
            get => this._suyonggaMaintenanceHistoryInfoList;
            set => SetProperty(ref _suyonggaMaintenanceHistoryInfoList, value);
        }

        /// <summary>
        /// Each instance gets a key from Util.CreateUniqueKeyOnUUID at construction. The setter can
        /// replace it later.
        /// </summary>
        private string _maintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string MaintenanceKey
        {
            get => this._maintenanceKey;
            set => SetProperty(ref _maintenanceKey, value);
        }

        /// <summary>
        /// 유지보수 이력과 매칭
        /// </summary>
        private string suyPKMain_ = "";
        /// <summary>
        /// Starts as an empty string, not null, until a value is assigned.
        /// </summary>
        public string SuyPkMain
        {
            get => this.suyPKMain_;
            set => SetProperty(ref this.suyPKMain_, value);
        }

        /// <summary>
        /// Zero is the starting value until an id is assigned.
        /// </summary>
        private int _maintenanceId = 0;
        public int MaintenanceId
        {
            get => this._maintenanceId;
            set => SetProperty(ref _maintenanceId, value);
        }

        /// <summary>
        /// Starts as MngType.NONE until a caller sets a manage type.
        /// </summary>
        private MngType _mngType = MngType.NONE;
        public MngType MngType
        {
            get => this._mngType;
            set => SetProperty(ref _mngType, value);
        }

        /// <summary>
        /// 에디트 모드
        /// </summary>
        private EditModeType _editMode = EditModeType.NEW;
        /// <summary>
        /// A new instance starts in NEW mode until a caller switches it.
        /// </summary>
        public EditModeType EditMode
        {
            get => this._editMode;
            set => SetProperty(ref _editMode, value);
        }

        /// <summary>
        /// 엑셀 출력 버튼 바인딩 프로퍼티
        /// </summary>
        private ICommand? _excelExportCommand = null;
        public ICommand? ExcelExportCommand
        {
            get => this._excelExportCommand;
            set
            {
                // The command is forwarded only when SetProperty returns true and the child filter
                // VM still exists. If the same command is assigned again, nothing is pushed. After
                // Dispose has nulled QueryFilterVM, the assignment still updates this instance but
                // is not forwarded.
                if (SetProperty(ref this._excelExportCommand, value) && QueryFilterVM is not null)
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }

        /// <summary>
        /// 쿼리 버튼 명령 프로퍼티
        /// </summary>
        private ICommand? _queryCommand = null;
        public ICommand? QueryCommand
        {
            get => this._queryCommand;
            set
            {
                // Same forwarding rule as ExcelExportCommand: only a changed command reaches the
                // child, and only while it has not been disposed.
                if (SetProperty(ref this._queryCommand, value) && QueryFilterVM is not null)
                    QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
        #endregion 프로퍼티

        #region overides
        /// <summary>
        /// OverRide
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Adds no behaviour of its own. The caller name is passed through so the base receives
            // the original caller, not this override.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// OverRide
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
            => base.LoadAsync(loadParam, caller);

        /// <summary>
        /// The owned child is disposed before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }
        #endregion overides

        #region internal
        /// <summary>
        /// Disposable 패턴
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The guard releases the child only on the first dispose. A second call skips straight
            // to the base.
            if (!disposedValue)
            {
                // 관리형 리소스를 해제합니다.
                if (disposing)
                {
                    // The null-conditional call covers a child that has already been cleared.
                    QueryFilterVM?.Dispose();
                    // Clearing the reference makes the command setters stop forwarding to a
                    // disposed child.
                    QueryFilterVM = null!;
                }
            }

            // The base dispose runs on every call, whether or not this level already released its
            // child.
            base.Dispose(disposing);
        }
        #endregion internal
    }
}
