/*
 * Holds the inputs of a request to cancel a meter installation job: the reason, a note, the meter
 * unit's recall state, and the recall location with its note. ToString joins the five values in a
 * fixed order. Dispose(bool) releases nothing of its own and passes through to the base.
 */
using FensaTia; 
using LanvoRix; 
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio 
{
    public class JobCancelRequestInfoDtoViewModel : ServiceBaseViewModel 
    {
        private string? _jobCancelReason;
        /// <summary>
        /// 취소 사유 선택
        /// </summary> 
        public string? JobCancelReason 
        { 
            get => _jobCancelReason;
            set => SetProperty(ref _jobCancelReason, value, nameof(JobCancelReason)); 
        }

        private string? _jobCancelReasonNote;
        /// <summary>
        /// 작업취소 비고 
        /// </summary> 
        public string? JobCancelReasonNote 
        { 
            get => _jobCancelReasonNote;
            set => SetProperty(ref _jobCancelReasonNote, value, nameof(JobCancelReasonNote)); 
        }

        private string? _meterUnitRecallLocation;
        /// <summary>
        /// 계량기 회수 위치
        /// </summary> 
        public string? MeterUnitRecallLocation 
        { 
            get => _meterUnitRecallLocation;
            set => SetProperty(ref _meterUnitRecallLocation, value, nameof(MeterUnitRecallLocation)); 
        }

        private string? _meterUnitRecallLocationNote;
        /// <summary>
        /// 계량기 회수 위치 비고
        /// </summary> 
        public string? MeterUnitRecallLocationNote 
        { 
            get => _meterUnitRecallLocationNote;
            set => SetProperty(ref _meterUnitRecallLocationNote, value, nameof(MeterUnitRecallLocationNote)); 
        }

        /// <summary>
        /// Starts as 회수_미확인, so a new request assumes no recall until the user chooses one.
        /// </summary>
        private IsMeterUnitRecall _isMeterUnitRecall = IsMeterUnitRecall.회수_미확인;
        /// <summary>
        /// 계량기 회수 여부
        /// </summary> 
        public IsMeterUnitRecall IsMeterUnitRecall 
        { 
            get => _isMeterUnitRecall;
            set => SetProperty(ref _isMeterUnitRecall, value, nameof(IsMeterUnitRecall)); 
        }

        public JobCancelRequestInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // Only the WhoAmI label is set; every string starts null and the recall state starts
            // as set by its initializer.
            WhoAmI = "계량기 설치 취소 요청 정보  DTO VM";
        }
        
        /// <summary>
        /// Order is recall state, reason, reason note, location, location note, comma-separated.
        /// Null strings render as empty, so an untouched request yields "회수_미확인, , , , ".
        /// </summary>
        public override string ToString()
        {
            return $"{IsMeterUnitRecall}, {JobCancelReason}, {JobCancelReasonNote}, {MeterUnitRecallLocation}, {MeterUnitRecallLocationNote}";
        }
        
        /// <summary>
        /// Passes caller on explicitly so the base receives the original caller's name, not this
        /// override's.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Dispose runs before the base class's own teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        // --- IDisposable 데이터 정리 ---
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
            base.Dispose(disposing);
        }
    }
}
