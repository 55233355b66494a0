/*
 * Singleton view model for the vulnerable-class overview screen, built lazily through a private
 * constructor and reached only through Instance. ResetVM swaps in a fresh Lazy so the next
 * Instance read builds a new object, while the reset itself runs on the current one.
 */
#nullable enable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;
using DorleZo;
using LanvoRix;
#nullable disable

namespace NorveVio
{
    /// <summary>사회취약계층 종합정보화면 verticalform VM</summary>
    /// <remarks>원본방식을 유지하며, 각 부수적인 기능을 <see cref="VulnerableClassOverallDivisionViewModel"/>이 가짐</remarks>
    public class VulnerableClassOverallViewModel : BaseOverallViewModel
    {
        #region [필드선언]

        /// <summary>
        /// Backing field for SidePanelVM; it is only assigned through the property setter, which
        /// raises change notification.
        /// </summary>
        private VulnerableClassManagementSidePanelViewModel _sidePanelVM;

        #endregion [필드선언]
        #region [모델 생성자]

        /// <summary>모델 생성을 오직 클래스 자신만 만들도록 하기 위해 private</summary>
        /// <remarks><seealso cref="EntryCustOverallViewModel"/>을 참고</remarks>
        private VulnerableClassOverallViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "사회취약계층 종합정보화면 VM";
        }

        #endregion [모델 생성자]
        #region [단일 인스턴스 프로퍼티]

        /// <summary>LazyThreadSafetyMode.ExecutionAndPublication</summary>
        private static Lazy<VulnerableClassOverallViewModel> _instance = new Lazy<VulnerableClassOverallViewModel>(() => new VulnerableClassOverallViewModel());
        /// <summary>단일 인스턴스 찾거나 만들고, 설정되어 있으면 Property로 반환, 설정안되어 있으면 해당 인스턴스 생성 사용 예) <see cref="VulnerableClassOverallViewModel.Instance"/></summary>
        [SuppressMessage("Critical Code Smell", "S2222:Locks should be released", Justification = "<보류 중>")]
        public static VulnerableClassOverallViewModel Instance
        {
            get { return _instance.Value; }
        }

        #endregion [단일 인스턴스 프로퍼티]
        #region [Properties]

        /// <summary>사회취약계층관리 사이드패널 VM</summary>
        public VulnerableClassManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set => SetProperty(ref _sidePanelVM, value);
        }

        #endregion [Properties]
        #region Method
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void ResetVM([CallerMemberName] string caller = "")
        {
            // Reading Instance forces the current Lazy to create its value, so the check is true
            // whenever it is reached; the replacement Lazy is not evaluated until the next
            // Instance read.
            if (Instance != null)
                _instance = new Lazy<VulnerableClassOverallViewModel>(() => new VulnerableClassOverallViewModel());
            // base.ResetVM runs on this existing object, not on the replacement that the new Lazy
            // will create.
            base.ResetVM(caller);
        }
        #endregion Method
    }
}
