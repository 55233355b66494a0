using FensaTia;
using static LanvoRix.Util;

using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 수용가 연결 정보 View DTO ViewModel
    /// </summary>
    public class SuyonggaLinkDtoViewModel : ServiceBaseViewModel
    {
        #region ■■■■■■■■■■ Private Members ■■■■■■■■■■

        private DateTime _baseDt;                                       /// <summary> 기준 일시 </summary>
        private bool _isChangedByBaseDt;                                /// <summary> 기준 일시 변경 여부 </summary>
        /// <summary>
        /// Each new instance gets a fresh UUID key at construction, so a link is identifiable
        /// before it is saved; loading an existing link must overwrite this value.
        /// </summary>
        private string _linkKey = CreateUniqueKeyOnUUID();            /// <summary> 연결 KEY, 기본값으로 새로운 UUID Key </summary> 
        private bool _isChangedByLinkKey;                               /// <summary> 연결 KEY 변경 여부 </summary>    
        private string _tempSuyPkMain;                                  /// <summary> 임시 수용가 ID </summary>
        private bool _isChangedByTempSuyPkMain;                         /// <summary> 임시 수용가 ID 변경 여부 </summary>
        private string _realSuyPkMain;                                  /// <summary> 실제 수용가 ID </summary>
        private bool _isChangedByRealSuyPkMain;                         /// <summary> 실제 수용가 ID 변경 여부 </summary>
        /// <summary>
        /// References to full customer info held for display; this class does not dispose them,
        /// only drops them on Dispose.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _tempSuyonggaTotalInfo;   /// <summary> 임시 수용가 전체 정보 </summary>
        /// <summary>
        /// The explicit false matches the default and changes nothing.
        /// </summary>
        private bool _isChangedByTempSuyonggaTotalInfo = false;         /// <summary> 임시 수용가 전체 정보 변경 여부 </summary>
        private SuyonggaTotalInfoDtoViewModel _realSuyonggaTotalInfo;   /// <summary> 실제 수용가 전체 정보 </summary>
        private bool _isChangedByRealSuyonggaTotalInfo;                 /// <summary> 실제 수용가 전체 정보 변경 여부 </summary>
        /// <summary>
        /// The one child this object disposes, so one history instance must not be shared between
        /// two links.
        /// </summary>
        private HistoryBySuyonggaLinkDtoViewModel _hisSuyonggaLink;     /// <summary> 수용가 연결 이력 </summary>
        private bool _isChangedByHisSuyonggaLink;                       /// <summary> 수용가 연결 이력 변경 여부 </summary>

        #endregion ■■■■■■■■■■ Private Members ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"> 부모 MV </param>
        public SuyonggaLinkDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI only labels this view model instance; the constructor sets no data.
            WhoAmI = @"수용가 연결 정보 DTO VM";
        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        /// <summary> 기준 일시 </summary>
        public DateTime BaseDt { get => _baseDt; set => SetProperty(ref _baseDt, value); }

        /// <summary> 기준 일시 변경 여부 </summary>
        public bool IsChangedByBaseDt { get => _isChangedByBaseDt; set => SetProperty(ref _isChangedByBaseDt, value); }

        /// <summary> 연결 KEY </summary>
        public string LinkKey { get => _linkKey; set => SetProperty(ref _linkKey, value); }

        /// <summary> 연결 KEY 변경 여부 </summary>
        public bool IsChangedByLinkKey { get => _isChangedByLinkKey; set => SetProperty(ref _isChangedByLinkKey, value); }

        /// <summary> 임시 수용가 ID </summary>
        public string TempSuyPkMain { get => _tempSuyPkMain; set => SetProperty(ref _tempSuyPkMain, value); }

        /// <summary> 임시 수용가 ID 변경 여부 </summary>
        public bool IsChangedByTempSuyPkMain { get => _isChangedByTempSuyPkMain; set => SetProperty(ref _isChangedByTempSuyPkMain, value); }

        /// <summary> 실제 수용가 ID </summary>
        public string RealSuyPkMain { get => _realSuyPkMain; set => SetProperty(ref _realSuyPkMain, value); }

        /// <summary> 실제 수용가 ID 변경 여부 </summary>
        public bool IsChangedByRealSuyPkMain { get => _isChangedByRealSuyPkMain; set => SetProperty(ref _isChangedByRealSuyPkMain, value); }

        /// <summary> 임시 수용가 전체 정보 </summary>
        public SuyonggaTotalInfoDtoViewModel TempSuyonggaTotalInfo { get => _tempSuyonggaTotalInfo; set => SetProperty(ref _tempSuyonggaTotalInfo, value); }

        /// <summary> 임시 수용가 전체 정보 변경 여부 </summary>
        public bool IsChangedByTempSuyonggaTotalInfo { get => _isChangedByTempSuyonggaTotalInfo; set => SetProperty(ref _isChangedByTempSuyonggaTotalInfo, value); }

        /// <summary> 실제 수용가 전체 정보 </summary>
        public SuyonggaTotalInfoDtoViewModel RealSuyonggaTotalInfo { get => _realSuyonggaTotalInfo; set => SetProperty(ref _realSuyonggaTotalInfo, value); }

        /// <summary> 실제 수용가 전체 정보 변경 여부 </summary>
        public bool IsChangedByRealSuyonggaTotalInfo { get => _isChangedByRealSuyonggaTotalInfo; set => SetProperty(ref _isChangedByRealSuyonggaTotalInfo, value); }

        /// <summary> 수용가 연결 이력 </summary>
        public HistoryBySuyonggaLinkDtoViewModel HisSuyonggaLink { get => _hisSuyonggaLink; set => SetProperty(ref _hisSuyonggaLink, value); }

        /// <summary> 수용가 연결 이력 변경 여부 </summary>
        public bool IsChangedByHisSuyonggaLink { get => _isChangedByHisSuyonggaLink; set => SetProperty(ref _isChangedByHisSuyonggaLink, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        #region ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Own cleanup runs before base.Destroyed so children are released while this object is
            // still usable.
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

            if (!this.disposedValue)
            {

                // Managed children are touched only on an explicit Dispose, not from a finaliser
                // path.
                if (disposing)
                {
                    // The history is disposed before the reference is cleared; the
                    // null-conditional covers links that never had a history.
                    this.HisSuyonggaLink?.Dispose();
                    this.HisSuyonggaLink = null;

                    // Only the references are cleared; these view models may be shared elsewhere,
                    // so they are not disposed here.
                    this.TempSuyonggaTotalInfo = null;
                    this.RealSuyonggaTotalInfo = null;
                }
            }

            #endregion << IDisposable >>

            // Always reached, so the base can set disposedValue and run its own cleanup.
            base.Dispose(disposing);
        }
    }
}
