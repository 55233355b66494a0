/*
 * View model holding a suyongga's remote project prohibit state: the main key, a RmProhibitFlag
 * status and a reason. Each has an IsChangedBy flag that this class stores but never sets. It
 * keeps no resources of its own, so initialization, loading and teardown pass straight through to
 * ServiceBaseViewModel.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;
using JalbeNex;

namespace NorveVio
{
    /// <summary>
    /// 원격사업 지정금지 정보 DTO ViewModel
    /// </summary>
    public class SuyonggaProjectProhibitInfoDtoViewModel : ServiceBaseViewModel
    {
        private string _suyPkMain = "";
        public string SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }

        private bool _isChangedBySuyPkMain;
        public bool IsChangedBySuyPkMain
        {
            get => _isChangedBySuyPkMain;
            set => SetProperty(ref _isChangedBySuyPkMain, value);
        }


        /// <summary>
        /// A new instance starts explicitly at 원격사업지정금지해제 until a caller assigns another status.
        /// </summary>
        private RmProhibitFlag _projectProhibitStatus = RmProhibitFlag.원격사업지정금지해제;
        public RmProhibitFlag ProjectProhibitStatus
        {
            get => _projectProhibitStatus;
            set => SetProperty(ref _projectProhibitStatus, value);
        }

        private bool _isChangedByProjectProhibitStatus;
        public bool IsChangedByProjectProhibitStatus
        {
            get => _isChangedByProjectProhibitStatus;
            set => SetProperty(ref _isChangedByProjectProhibitStatus, value);
        }


        /// <summary>
        /// Initialized to an empty string, so an unset reason reads as empty rather than null
        /// unless a caller assigns null.
        /// </summary>
        private string _reason = "";
        public string Reason
        {
            get => _reason;
            set => SetProperty(ref _reason, value);
        }

        private bool _isChangedByReason;
        public bool IsChangedByReason
        {
            get => _isChangedByReason;
            set => SetProperty(ref _isChangedByReason, value);
        }


        /// <summary>
        /// 생성자
        /// </summary>
        public SuyonggaProjectProhibitInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격사업 지정금지 정보 DTO VM";
        }

        /// <summary>
        /// The override only forwards the caller name; this type has nothing of its own to
        /// initialize.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
            return;
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 파괴
        /// </summary>
        public override void Destroyed()
        {
            // 현재 VM 의 Dispose 를 실행(VM 이 가지고 있는 리소스의 선제 정리)
            Dispose();

            // ServiceBaseViewModel 의 Destroyed 호출하도록
            base.Destroyed();
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the base class has anything to release here: both branches are empty, and
            // base.Dispose runs whether or not this instance was already disposed.
            if (!disposedValue)
            {
                if (disposing)
                {
                }
            }

            base.Dispose(disposing);
        }

    }
}
