/*
 * Side panel view model for the communication-management screen. Category filters, their reset and
 * messaging setup are inherited unchanged from ManagementCategorySidePanelViewModel. Only WhoAmI
 * is replaced here, and IsSidePaneToggleVisible is set to false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio {
    // 통신관리 사이드패널 공용 VM
    public class CommunicationManagementSidePanelViewModel : ManagementCategorySidePanelViewModel {
        #region 생성자

        public CommunicationManagementSidePanelViewModel(IEnumerable<ManagementCategoryFilterViewModel> categories, ViewModelBase parentViewModel = null) : base(categories, parentViewModel) {
            this.WhoAmI = "통신관리 사이드패널 공용 VM";
            this.IsSidePaneToggleVisible = false;
        }
        #endregion
        #region 메서드

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards loadParam and caller as received. If caller were left out, the compiler would
        /// supply this override's name instead.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }

        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.ResetVM(caller);
        }
        #endregion
    }
}
