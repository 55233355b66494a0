using LanvoRix;
using FensaTia;

namespace NorveVio {
    /// <summary>
    /// 월과금사용량사용내역 조회 데이터 항목   DTO VM class
    /// </summary>
    public class TaxMonthUsageHistoryByVelsanixDtoViewModel : ServiceBaseViewModel {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">호출한 부모 뷰모델(윈도우)</param>
        public TaxMonthUsageHistoryByVelsanixDtoViewModel(
            ViewModelBase parentViewModel = null) : base(parentViewModel) {
            // WhoAmI is a free-form identifying text for this instance.
            this.WhoAmI = "월과금정례일지침출력 담양 데이터 항목 DTO VM";

            // The main view model is taken from the shared singleton when the object is
            // constructed, so it must already exist at that point.
            MainVM = ViewModelMain.Instance;
            // The user info is captured once here. Later changes to the app configuration's user
            // are not reflected in this property.
            UserInfo = this.MainVM.AppConfig.UserInfo;
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        private string _suyNo;
        /// <summary>
        /// 수용가번호 프로퍼티
        /// </summary>
        public string SuyNo {
            get {
                return _suyNo;
            }
            set {
                SetProperty(ref _suyNo, value);
            }
        }
        /// <summary>
        /// 포매팅된 수용가 번호
        /// </summary>
        public string DisplaySuyNo {
            get {
                // Formatting follows the Velsanix server's customer-number rules. SuyNo may still
                // be null before it is assigned.
                return Util.FormatBySuyonggaNumber(SuyNo, ServerCode.시흥);
            }
        }

        private string _gumchimIl;
        /// <summary>
        /// 검침일 프로퍼티
        /// </summary>
        public string GumchimIl {
            get {
                return _gumchimIl;
            }
            set {
                SetProperty(ref _gumchimIl, value);
            }
        }

        private string _suyName;
        /// <summary>
        /// 수용가명 프로퍼티
        /// </summary>
        public string SuyName {
            get {
                return _suyName;
            }
            set {
                SetProperty(ref _suyName, value);
            }
        }

        private string _suyAddr;
        /// <summary>
        /// 수용가 주소 프로퍼티
        /// </summary>
        public string SuyAddr {
            get {
                return _suyAddr;
            }
            set {
                SetProperty(ref _suyAddr, value);
            }
        }

        /// <summary>
        /// A null value means no meter reading, which is distinct from a reading of 0.
        /// </summary>
        private double? _meterValue;
        /// <summary>
        /// 계량기지침 프로퍼티 (NULLABLE Double)
        /// </summary>
        public double? MeterValue {
            get {
                return _meterValue;
            }
            set {
                SetProperty(ref _meterValue, value);
            }
        }

        /// <summary>
        /// A null value means the usage is unknown, which is distinct from zero usage.
        /// </summary>
        private double? _usedValue;
        /// <summary>
        /// 사용량 프로퍼티 (NULLABLE Double)
        /// </summary>
        public double? UsedValue {
            get {
                return _usedValue;
            }
            set {
                SetProperty(ref _usedValue, value);
            }
        }

        private string _taxDataApplyNote;
        /// <summary>
        /// 연계처리결과 프로퍼티
        /// </summary>
        public string TaxDataApplyNote {
            get {
                return _taxDataApplyNote;
            }
            set {
                SetProperty(ref _taxDataApplyNote, value);
            }
        }

        private string _meterLocation;
        /// <summary>
        /// 설치위치 프로퍼티
        /// </summary>
        public string MeterLocation {
            get {
                return _meterLocation;
            }
            set {
                SetProperty(ref _meterLocation, value);
            }
        }

        private string _suyTelNo;
        /// <summary>
        /// 전화번호 프로퍼티
        /// </summary>
        public string SuyTelNo {
            get {
                return _suyTelNo;
            }
            set {
                SetProperty(ref _suyTelNo, value);
            }
        }

        /// <summary>
        /// Its summary reads the same as TaxDataApplyNote. This is the enum status, and the other
        /// is its free-text note.
        /// </summary>
        private TaxStatus _taxStatus;
        /// <summary>
        /// 연계처리결과 프로퍼티
        /// </summary>
        public TaxStatus TaxStatus {
            get {
                return _taxStatus;
            }
            set {
                SetProperty(ref _taxStatus, value);
            }
        }

        private string _taxStatusMemo;
        /// <summary>
        /// 연계기타사항 프로퍼티
        /// </summary>
        public string TaxStatusMemo {
            get {
                return _taxStatusMemo;
            }
            set {
                SetProperty(ref _taxStatusMemo, value);
            }
        }
        /// <summary>
        /// 검침/점검 구분 프로퍼티
        /// </summary>
        private GumchimKind _gumchimKind;
        /// <summary>
        /// 검침/점검 구분 프로퍼티
        /// </summary>
        public GumchimKind GumchimKind {
            get {
                return _gumchimKind;
            }
            set {
                SetProperty(ref _gumchimKind, value);
            }
        }


        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller">실행위치</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 데이터 로딩
        /// </summary>
        /// <param name="caller">실행위치</param>
        /// <returns>작업 테스크</returns>
        public override System.Threading.Tasks.Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
