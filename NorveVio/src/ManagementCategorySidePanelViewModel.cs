/*
 * Base side panel view model for the management-category screens. The constructor copies the given
 * category filters into CategoryFilterItems and selects the first one. ResetVM empties the list
 * and the selection again. InitMessaging assigns the MessagingManager singleton before running the
 * base messaging setup. Each subclass in these files passes its categories straight through.
 */
using LanvoRix;
using FensaTia;
using JalbeNex;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio {
    // 관리종류구분 사이드패널 공용 VM
    public class ManagementCategorySidePanelViewModel : SidePanelViewModel {
        #region 생성자
        public ManagementCategorySidePanelViewModel(IEnumerable<ManagementCategoryFilterViewModel> categories, ViewModelBase parentViewModel = null) : base(parentViewModel) {
            this.WhoAmI = "관리종류구분 사이드패널 공용 VM";

            // Throws ArgumentNullException whenever IsNullOrEmpty holds, so every subclass needs
            // at least one category at construction.
            if (categories.IsNullOrEmpty()) {
                throw new ArgumentNullException("categories NULL/EMPTY");
            }

            // Reuses an existing collection after clearing it, so the list ends up holding only
            // the given categories.
            if (this.CategoryFilterItems == null) {
                this.CategoryFilterItems = new ObservableCollection<ManagementCategoryFilterViewModel>();
            }
            else {
                this.CategoryFilterItems.Clear();
            }

            this.CategoryFilterItems.AddRange(categories);
            
            // Example: categories A, B, C give CategoryFilterItems A, B, C with A selected.
            this.SelectedCategoryFilter = this.CategoryFilterItems.FirstOrDefault();
        }

        #endregion
        #region 속성

        // 대상 필터 VM
        private HierarchicalCustomerInfoDtoViewModel _targetFilterVM;
        public HierarchicalCustomerInfoDtoViewModel TargetFilterVM {
            get { return _targetFilterVM; }
            set {
                this.SetProperty(ref _targetFilterVM, value);
            }
        }

        #endregion
        #region 메서드

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }

        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {

            if (this.CategoryFilterItems == null) {
                this.CategoryFilterItems = new ObservableCollection<ManagementCategoryFilterViewModel>();
            }
            else {
                this.CategoryFilterItems.Clear();
            }

            // After reset the list is empty and nothing is selected; the constructor's fill is not
            // repeated here.
            this.SelectedCategoryFilter = null;
            
            base.ResetVM(caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            // Assigned before the base call, so the base method already finds this service set.
            this.MessagingService = MessagingManager.Instance;
            base.InitMessaging(caller);
        }

        public override void Destroyed() {
            base.Destroyed();
        }

        #endregion
    }
}
