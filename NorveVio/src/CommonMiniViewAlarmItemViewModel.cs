/*
 * Defines a MiniView alarm item view model that holds a display name, a notification level and a
 * category, plus a generic subclass that also carries a typed payload. The public constructor
 * chains to the private one, which sets WhoAmI and captures the main view model singleton and its
 * user info before the display name is assigned. Every bindable value is written through the base
 * SetProperty helper. InitiaizeVM and LoadAsync in both types only forward to their base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using LanvoRix;
using FensaTia;

using DevExpress.Xpf.Map;

namespace NorveVio {
    /// <summary>
    /// DisplayName이 있는 MiniView 알람 항목 (일반 클래스)
    /// </summary>
    public class CommonMiniViewAlarmItemViewModel : ServiceBaseViewModel {
        #region Private Fields

        private string _displayName;
        private NotiLevel _alarmLevel;
        private MiniViewAlarmNotiCategory _alarmCategory;

        #endregion

        #region Constructor

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="displayName">표시명</param>
        /// <param name="parentViewModel">부모 ViewModel</param>
        public CommonMiniViewAlarmItemViewModel(string displayName, ViewModelBase parentViewModel = null) : this(parentViewModel) {
            // The display name is assigned after the chained private constructor has run, so
            // MainVM and UserInfo are already set when SetProperty runs.
            this.DisplayName = displayName;
        }

        /// <summary>
        /// private 생성자
        /// </summary>
        /// <param name="parentViewModel">부모 ViewModel</param>
        private CommonMiniViewAlarmItemViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
            this.WhoAmI = "공용 미니뷰 알람 항목 정보 VM";
            
            // The singleton and its AppConfig must exist before any item is built; if Instance is
            // null, the next line throws a NullReferenceException.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Init-only, so after construction it can be changed only through an object initializer.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Holds the reference read at construction, so if AppConfig.UserInfo is later replaced,
        /// this item keeps the old object until reassigned.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 표시명
        /// </summary>
        public string DisplayName {
            get {
                return _displayName;
            }
            set {
                SetProperty(ref _displayName, value);
            }
        }

        public NotiLevel AlarmLevel {
            get {
                return _alarmLevel;
            }
            set {
                SetProperty(ref _alarmLevel, value);
            }
        }

        public MiniViewAlarmNotiCategory AlarmCategory {
            get {
                return _alarmCategory;
            }
            set {
                SetProperty(ref _alarmCategory, value);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "") {
            // Passing caller explicitly keeps the name of the original call site instead of
            // letting the attribute fill in this method's own name.
            base.InitiaizeVM(caller);
        }
      
        /// <summary>
        /// 데이터 로드
        /// </summary>
        /// <param name="loadParam">로드 파라미터</param>
        /// <param name="caller">호출자</param>
        /// <returns>완료 태스크</returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") {
            // Forwards the load parameter and the original caller name unchanged and completes
            // when the base load completes.
            await base.LoadAsync(loadParam, caller);
        }

        #endregion
    }

    /// <summary>
    /// DisplayName과 Payload가 있는 MiniView 항목 (제네릭 클래스)
    /// </summary>
    public class CommonMiniViewAlarmItemViewModel<T> : CommonMiniViewAlarmItemViewModel{
        public T _payload;

        #region Constructor

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="displayName">표시명</param>
        /// <param name="payload">페이로드</param>
        /// <param name="parentViewModel">부모 ViewModel</param>
        public CommonMiniViewAlarmItemViewModel(string displayName, T payload, ViewModelBase parentViewModel = null) : base(displayName, parentViewModel) {
            // Runs after the base constructor, so the display name and the main view model
            // references are set before the payload.
            this.Payload = payload;
        }

        #endregion

        #region Public Properties
        
        /// <summary>
        /// 페이로드
        /// </summary>
        public T Payload {
            get {
                return _payload;
            }
            // The private setter means the payload is meant to be set only by this type's
            // constructor.
            private set {
                SetProperty(ref _payload, value);
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 데이터 로드
        /// </summary>
        /// <param name="loadParam">로드 파라미터</param>
        /// <param name="caller">호출자</param>
        /// <returns>완료 태스크</returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") {
            // Like the non-generic override, forwards both arguments so the base sees the outer
            // caller's name.
            await base.LoadAsync(loadParam, caller);
        }

        #endregion
    }
}
