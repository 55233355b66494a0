/*
 * View model for the Suyongga metering-status basic-info item of a sub panel. It matches the other
 * two Suyongga item view models except for WhoAmI and the Res title entry. It holds five string
 * properties plus a MeterManInfoDtoViewModel, which outside code assigns. InitiaizeVM, LoadAsync
 * and ResetVM only pass through to SubPanelItemPanelViewModel.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Threading.Tasks;

namespace NorveVio {
    // 수용가 검침현황 기본정보 VM
    public class SubPanelItemPanelSuyonggaMeteringStatusBasicViewModel : SubPanelItemPanelViewModel {
        #region 생성자

        public SubPanelItemPanelSuyonggaMeteringStatusBasicViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
            this.WhoAmI = "서브 패널 항목 패널 수용가 검침현황 기본정보 VM";
            // Uses the resource Res.common_SuyonggaMeterStatus as its title, set once in the
            // constructor.
            this.Title = Res.common_SuyonggaMeterStatus;
        }
        #endregion
        #region 속성
        // 수용가번호
        private string _suyonggaNumber;
        public string SuyonggaNumber {
            get { return _suyonggaNumber; }
            // SetProperty receives the backing field by ref, so the base class performs the
            // assignment.
            set {
                this.SetProperty(ref _suyonggaNumber, value);
            }
        }

        // 관리번호
        private string _managementNumber;
        public string ManagementNumber {
            get { return _managementNumber; }
            set {
                this.SetProperty(ref _managementNumber, value);
            }
        }

        // 고객업종
        private string _businessSector;
        public string BusinessSector {
            get { return _businessSector; }
            set {
                this.SetProperty(ref _businessSector, value);
            }
        }

        // 검침권역
        private string _calibrationCode;
        public string CalibrationCode {
            get { return _calibrationCode; }
            set {
                this.SetProperty(ref _calibrationCode, value);
            }
        }

        // 주소
        private string _address;
        public string Address {
            get { return _address; }
            set {
                this.SetProperty(ref _address, value);
            }
        }

        // 계량기관리정보
        private MeterManInfoDtoViewModel _meterManInfo;
        /// <summary>
        /// Holds a MeterManInfoDtoViewModel object rather than text; this class applies no null
        /// check.
        /// </summary>
        public MeterManInfoDtoViewModel MeterManInfo {
            get { return _meterManInfo; }
            set {
                this.SetProperty(ref _meterManInfo, value);
            }
        }

        #endregion
        #region 메서드

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Returns the base task unchanged; loadParam is not used to fill the properties here.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// The properties keep their values through this reset, because only the base reset runs.
        /// </summary>
        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.ResetVM(caller);
        }
        #endregion
    }
}
