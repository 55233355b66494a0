/*
 * Tree node view model that holds a MenuTemplateItemInfo payload for the PC menu tree, with a
 * dummy flag that stays independent of the payload.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class TreeViewItemByMenuTypeViewModel : TreeViewItemViewModel
    {
        private MenuTemplateItemInfo _payload;

        public TreeViewItemByMenuTypeViewModel(MenuTemplateItemInfo payload, TreeViewItemViewModel parentNode, string displayName, bool isChecked = false, bool isExpanded = false, bool isDummy = false, bool isSelectAllDummy = false, ViewModelBase parentViewModel = default) :
            base(parentNode, displayName, isChecked, isExpanded, isDummy, isSelectAllDummy, parentViewModel)
        {
            WhoAmI = "PC 메뉴 트리뷰 항목 VM";
            // This assignment does not touch IsDummy, so the node keeps whatever the base
            // constructor made of the isDummy argument.
            Payload = payload;
        }

        public MenuTemplateItemInfo Payload
        {
            get => _payload;
            // Stores the value without any dummy check; a null payload leaves IsDummy as it was.
            set => SetProperty(ref _payload, value);
        }

        /// <summary>
        /// Passing caller on keeps the original caller's name, since CallerMemberName would
        /// otherwise fill in this method.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
