/*
 * Side panel view model for the project-progress status screen. Its categories go to
 * ManagementCategorySidePanelViewModel, which copies them and selects the first one. Its own work
 * is setting WhoAmI and a false IsSidePaneToggleVisible; the overrides only forward to the base.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using FenteTro;

namespace NorveVio {
    // 사업추진현황 사이드패널 공용 VM
    public class ProjectProgressSidePanelViewModel : ManagementCategorySidePanelViewModel {
        #region 생성자

        /// <summary>
        /// Example: two categories X and Y leave X selected once this constructor finishes.
        /// </summary>
        public ProjectProgressSidePanelViewModel(IEnumerable<ManagementCategoryFilterViewModel> categories, ViewModelBase parentViewModel = null) : base(categories, parentViewModel) {
            this.WhoAmI = "사업추진현황 사이드패널 공용 VM";
            this.IsSidePaneToggleVisible = false;
        }
        #endregion
        #region 메서드

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards loadParam and caller unchanged to the base load.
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
