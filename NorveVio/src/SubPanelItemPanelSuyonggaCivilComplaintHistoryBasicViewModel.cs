/*
 * View model for the Suyongga civil-complaint-history basic-info item of a sub panel. It takes its
 * title from a Res resource and exposes five string properties and a MeterManInfoDtoViewModel as
 * settable properties. Nothing in the class assigns them, so callers fill them in. Its lifecycle
 * overrides only forward to SubPanelItemPanelViewModel.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Threading.Tasks;

namespace NorveVio {
    // 수용가 민원이력 기본정보 VM
    public class SubPanelItemPanelSuyonggaCivilComplaintHistoryBasicViewModel : SubPanelItemPanelViewModel {
        #region 생성자

        public SubPanelItemPanelSuyonggaCivilComplaintHistoryBasicViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
            this.WhoAmI = "서브 패널 항목 패널 수용가 민원이력 기본정보 VM";
            // The title text follows the Res.common_SuyonggaCivilComplaintHistory resource entry;
            // it is not a literal string.
            this.Title = Res.common_SuyonggaCivilComplaintHistory;
        }
        #endregion
        #region 속성
        // 수용가번호
        private string _suyonggaNumber;
        public string SuyonggaNumber {
            get { return _suyonggaNumber; }
            set {
                // Each setter hands its backing field to SetProperty by ref instead of writing the
                // field directly.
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
        /// Unlike the string properties above, this holds a MeterManInfoDtoViewModel object; this
        /// class puts no null check on it.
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
        /// loadParam is passed through untouched; this class does not copy anything from it into
        /// its properties.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Only the base reset runs, so this override does not clear the six properties above.
        /// </summary>
        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.ResetVM(caller);
        }
        #endregion
    }
}
