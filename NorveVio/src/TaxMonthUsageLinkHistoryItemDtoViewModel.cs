/*
 * Holds one entry of the monthly-usage link history: the reading date, link request date,
 * processing worker's name and id, regular billing day, link count, transmission status and a
 * note. Each property keeps a backing field and assigns through SetProperty, so bound views are
 * notified when a value changes. Initialisation and loading pass straight to the base view model.
 */
using System;
using LanvoRix;
using FensaTia;

namespace NorveVio {
    /// <summary>
    /// 월과금 사용량 연계 이력 통신 데이터 항목   DTO VM class
    /// </summary>
    public class TaxMonthUsageLinkHistoryItemDtoViewModel : ServiceBaseViewModel {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">호출한 부모 뷰모델(윈도우)</param>
        public TaxMonthUsageLinkHistoryItemDtoViewModel(
            ViewModelBase parentViewModel = null) : base(parentViewModel) {
            this.WhoAmI = "월과금 사용량 연계 이력 데이터 항목 DTO VM";
        }

        /// <summary>
        /// DateTime is a value type, so this holds DateTime.MinValue until a date is assigned.
        /// </summary>
        private DateTime _dueDate;
        /// <summary>
        /// 검침일 프로퍼티
        /// </summary>
        public DateTime DueDate {
            get {
                return _dueDate;
            }
            set {
                SetProperty(ref _dueDate, value);
            }
        }

        private DateTime _chargeSendDate;
        /// <summary>
        /// 연계요청일 프로퍼티
        /// </summary>
        public DateTime ChargeSendDate {
            get {
                return _chargeSendDate;
            }
            set {
                SetProperty(ref _chargeSendDate, value);
            }
        }

        private string _sendWorkerName;
        /// <summary>
        /// 처리자명 프로퍼티
        /// </summary>
        public string SendWorkerName {
            get {
                return _sendWorkerName;
            }
            set {
                SetProperty(ref _sendWorkerName, value);
            }
        }

        private int _sendWorkerId;
        /// <summary>
        /// 처리자ID 프로퍼티
        /// </summary>
        public int SendWorkerId {
            get {
                return _sendWorkerId;
            }
            set {
                SetProperty(ref _sendWorkerId, value);
            }
        }

        /// <summary>
        /// Stored as a plain int; no day range is checked here.
        /// </summary>
        private int _chargeBaseDay;
        /// <summary>
        /// 정례일 프로퍼티
        /// </summary>
        public int ChargeBaseDay {
            get {
                return _chargeBaseDay;
            }
            set {
                SetProperty(ref _chargeBaseDay, value);
            }
        }

        /// <summary>
        /// Link count; its value is stored as given, with no check that it is zero or more.
        /// </summary>
        private int _sendCount;
        /// <summary>
        /// 연계륫수 프로퍼티
        /// </summary>
        public int SendCount {
            get {
                return _sendCount;
            }
            set {
                SetProperty(ref _sendCount, value);
            }
        }

        /// <summary>
        /// Holds the enum member whose underlying value is 0 until a status is assigned.
        /// </summary>
        private TaxGumChimSendStatus _taxMeteringSendStatus;
        /// <summary>
        /// 월과금 전송 상태 프로퍼티
        /// </summary>
        public TaxGumChimSendStatus TaxMeteringSendStatus {
            get {
                return _taxMeteringSendStatus;
            }
            set {
                SetProperty(ref _taxMeteringSendStatus, value);
            }
        }

        private string _note;
        /// <summary>
        /// 기타비고 프로퍼티
        /// </summary>
        public string Note {
            get {
                return _note;
            }
            set {
                SetProperty(ref _note, value);
            }
        }

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller">실행위치</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {            
            // CallerMemberName fills caller when it is omitted, and the value is forwarded
            // unchanged.
            base.InitiaizeVM(caller);            
        }

        /// <summary>
        /// 데이터 로딩
        /// </summary>
        /// <param name="caller">실행위치</param>
        /// <returns>작업 테스크</returns>
        public override System.Threading.Tasks.Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            // Loading adds nothing here; the base task is returned with loadParam unchanged.
            return base.LoadAsync(loadParam, caller);
        }

    }
}
