using LanvoRix;
using FensaTia;

using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 관리자 수용가 연결 기록 View DTO ViewModel
    /// </summary>
    public class HistoryBySuyonggaLinkDtoViewModel : ServiceBaseViewModel
    {
        #region ■■■■■■■■■■ Private Members ■■■■■■■■■■

        /// <summary>
        /// Each value field is paired with an IsChangedBy flag; the setters never raise these flags
        /// themselves, so whatever fills or edits this DTO must set them explicitly for changes to
        /// be seen.
        /// </summary>
        private DateTime _baseDt;                                    /// <summary> 기준 일시 </summary>
        private bool _isChangedByBaseDt;                             /// <summary> 기준 일시 변경 여부 </summary>
        /// <summary>
        /// This key is not generated here, unlike the link DTO, so it stays null until a caller
        /// assigns it.
        /// </summary>
        private string _linkKey;                                     /// <summary> 연결 이력 키 </summary>
        private bool _isChangedByLinkKey;                            /// <summary> 연결 이력 키 변경 여부 </summary>
        /// <summary>
        /// Points at the link record this history entry belongs to; null when no parent has been
        /// assigned.
        /// </summary>
        private string _parentLinkKey;                               /// <summary> 부모 연결 정보 키 </summary>
        private bool _isChangedByParentLinkKey;                      /// <summary> 부모 연결 키 변경 여부 </summary>
        private string _tempSuyPkMain;                               /// <summary> 임시 수용가 ID 메인 </summary>
        private bool _isChangedByTempSuyPkMain;                      /// <summary> 임시 수용가 ID 메인 변경 여부 </summary>
        private string _realSuyPkMain;                               /// <summary> 실제 수용가 ID 메인 </summary>
        private bool _isChangedByRealSuyPkMain;                      /// <summary> 실제 수용가 ID 메인 변경 여부 </summary>
        private string _tempMaintenanceKey;                          /// <summary> 임시 계기 관리 번호 </summary>
        private bool _isChangedByTempMaintenanceKey;                 /// <summary> 임시 계기 관리 번호 변경 여부 </summary>
        private string _realMaintenanceKey;                          /// <summary> 실제 계기 관리 번호 </summary>
        private bool _isChangedByRealMaintenanceKey;                 /// <summary> 실제 계기 관리 번호 변경 여부 </summary>
        /// <summary>
        /// Kept separately from the temporary and real keys so the history still shows which meter
        /// key applied when the link was made, even if either key later changes.
        /// </summary>
        private string _linkMaintenanceKey;                          /// <summary> 연결 시점 기준 계기 관리 번호 </summary>
        private bool _isChangedByLinkMaintenanceKey;                 /// <summary> 연결 시점 기준 계기 관리 번호 변경 여부 </summary>
        /// <summary>
        /// An enum defaults to its first member, so an unset LinkType reads as that member rather
        /// than as "unknown".
        /// </summary>
        private LinkType _linkType;                                  /// <summary> 연결 방법 </summary> 
        private bool _isChangedByLinkType;                           /// <summary> 연결 방법 변경 여부 </summary>
        private string _linkNote;                                    /// <summary> 연결 메모 </summary>
        private bool _isChangedByLinkNote;                           /// <summary> 연결 메모 변경 여부 </summary>

        #endregion ■■■■■■■■■■ Private Members ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎


        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"> 부모 MV </param>
        public HistoryBySuyonggaLinkDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI only labels this view model instance; the constructor sets no data.
            WhoAmI = @"수용가 연결 이력 정보 DTO VM";
        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        /// <summary> 기준 일시 </summary>
        public DateTime BaseDt { get => _baseDt; set => SetProperty(ref _baseDt, value); }

        /// <summary> 기준 일시 변경 여부 </summary>
        public bool IsChangedByBaseDt { get => _isChangedByBaseDt; set => SetProperty(ref _isChangedByBaseDt, value); }

        /// <summary> 연결 이력 키 </summary>
        public string LinkKey { get => _linkKey; set => SetProperty(ref _linkKey, value); }

        /// <summary> 연결 이력 키 변경 여부 </summary>
        public bool IsChangedByLinkKey { get => _isChangedByLinkKey; set => SetProperty(ref _isChangedByLinkKey, value); }

        /// <summary> 부모 연결 정보 키 </summary>
        public string ParentLinkKey { get => _parentLinkKey; set => SetProperty(ref _parentLinkKey, value); }

        /// <summary> 부모 연결 정보 키 변경 여부 </summary>
        public bool IsChangedByParentLinkKey { get => _isChangedByParentLinkKey; set => SetProperty(ref _isChangedByParentLinkKey, value); }

        /// <summary> 임시 수용가 ID </summary>
        public string TempSuyPkMain { get => _tempSuyPkMain; set => SetProperty(ref _tempSuyPkMain, value); }

        /// <summary> 임시 수용가 ID 변경 여부 </summary>
        public bool IsChangedByTempSuyPkMain { get => _isChangedByTempSuyPkMain; set => SetProperty(ref _isChangedByTempSuyPkMain, value); }

        /// <summary> 실제 수용가 ID </summary>
        public string RealSuyPkMain { get => _realSuyPkMain; set => SetProperty(ref _realSuyPkMain, value); }

        /// <summary> 실제 수용가 ID 변경 여부 </summary>
        public bool IsChangedByRealSuyPkMain { get => _isChangedByRealSuyPkMain; set => SetProperty(ref _isChangedByRealSuyPkMain, value); }

        /// <summary> 임시 계기 관리 번호 </summary>
        public string TempMaintenanceKey { get => _tempMaintenanceKey; set => SetProperty(ref _tempMaintenanceKey, value); }

        /// <summary> 임시 계기 관리 번호 변경 여부 </summary>
        public bool IsChangedByTempMaintenanceKey { get => _isChangedByTempMaintenanceKey; set => SetProperty(ref _isChangedByTempMaintenanceKey, value); }

        /// <summary> 실제 계기 관리 번호 </summary>
        public string RealMaintenanceKey { get => _realMaintenanceKey; set => SetProperty(ref _realMaintenanceKey, value); }

        /// <summary> 실제 계기 관리 번호 변경 여부 </summary>
        public bool IsChangedByRealMaintenanceKey { get => _isChangedByRealMaintenanceKey; set => SetProperty(ref _isChangedByRealMaintenanceKey, value); }

        /// <summary> 연결 시점 기준 계기 관리 번호 </summary>
        public string LinkMaintenanceKey { get => _linkMaintenanceKey; set => SetProperty(ref _linkMaintenanceKey, value); }

        /// <summary> 연결 시점 기준 계기 관리 번호 변경 여부 </summary>
        public bool IsChangedByLinkMaintenanceKey { get => _isChangedByLinkMaintenanceKey; set => SetProperty(ref _isChangedByLinkMaintenanceKey, value); }

        /// <summary> 연결 방법 </summary> 
        public LinkType LinkType { get => _linkType; set => SetProperty(ref _linkType, value); }

        /// <summary> 연결 방법 변경 여부 </summary>
        public bool IsChangedByLinkType { get => _isChangedByLinkType; set => SetProperty(ref _isChangedByLinkType, value); }

        /// <summary> 연결 메모 </summary>
        public string LinkNote { get => _linkNote; set => SetProperty(ref _linkNote, value); }

        /// <summary> 연결 메모 변경 여부 </summary>
        public bool IsChangedByLinkNote { get => _isChangedByLinkNote; set => SetProperty(ref _isChangedByLinkNote, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        #region ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        /// <summary>
        /// Adds nothing to the base initialisation; it is kept as the place to add per-DTO setup.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Passes straight through to the base loader, so loadParam and caller are handled only
        /// there.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed so this class's cleanup happens while the base
            // state is still intact.
            Dispose();
            base.Destroyed();
        }

        #endregion ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        /// <summary>
        /// Protected IDisposable 구현
        /// </summary>
        /// <param name="disposing">매니지드 상태(managed state)를 삭제합니다.</param>
        protected override void Dispose(bool disposing)
        {
            #region << IDisposable >>

            // No fields here own resources, so the block is empty and all cleanup is left to the
            // base.
            if (!this.disposedValue)
            {
            }

            #endregion << IDisposable >>

            // Always reached, even when already disposed, so the base sees every Dispose call and
            // applies its own guard.
            base.Dispose(disposing);
        }
    }
}
