/*
 * Holds the result of a link lookup as three collections of link records: temporary, real and
 * today's. Each list is set through SetProperty. InitiaizeVM and LoadAsync only forward to the
 * base. Destroyed disposes this object before the base teardown, and disposal clears all three
 * lists.
 */
using FensaTia;

using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 수용가 연결 정보 조회 결과 View DTO ViewModel
    /// </summary>
    public class SuyonggaLinkListDtoViewModel : ServiceBaseViewModel
    {
        #region ■■■■■■■■■■ Private Members ■■■■■■■■■■

        /// <summary>
        /// These fields have no initializer, so each list is null until a caller assigns it, and
        /// readers must check for null.
        /// </summary>
        private IEnumerable<SuyonggaLinkDtoViewModel> _tempSuyonggaLinkList;
        private IEnumerable<SuyonggaLinkDtoViewModel> _realSuyonggaLinkList;
        private IEnumerable<SuyonggaLinkDtoViewModel> _todaySuyonggaLinkList;
        #endregion ■■■■■■■■■■ Private Members ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"> 부모 MV </param>
        public SuyonggaLinkListDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"수용가 연결 정보 조회결과 DTO VM";
        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        public IEnumerable<SuyonggaLinkDtoViewModel> TempSuyonggaLinkList { get => _tempSuyonggaLinkList; set => SetProperty(ref _tempSuyonggaLinkList, value); }

        public IEnumerable<SuyonggaLinkDtoViewModel> RealSuyonggaLinkList { get => _realSuyonggaLinkList; set => SetProperty(ref _realSuyonggaLinkList, value); }
        public IEnumerable<SuyonggaLinkDtoViewModel> TodaySuyonggaLinkList { get => _todaySuyonggaLinkList; set => SetProperty(ref _todaySuyonggaLinkList, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        #region ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        /// <summary>
        /// Adds no setup of its own. Passing caller on explicitly makes the base receive the
        /// original caller rather than this override's name.
        /// </summary>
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
            // Runs Dispose before base.Destroyed, so this object's cleanup comes first.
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

            // Once disposedValue is set, the clearing is skipped and only the base call runs.
            if (!this.disposedValue)
            {

                // The lists are released only when disposing is true.
                if (disposing)
                {
                    // Assigning through the properties sends the nulls through SetProperty.
                    this.TempSuyonggaLinkList = null;
                    this.RealSuyonggaLinkList = null;
                    this.TodaySuyonggaLinkList = null;
                }
            }

            #endregion << IDisposable >>

            // Runs in every case, so the base always performs its own disposal.
            base.Dispose(disposing);
        }
    }
}
