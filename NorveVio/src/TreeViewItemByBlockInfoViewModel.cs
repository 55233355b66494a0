/*
 * Tree node view model that holds a BlockInfoDtoViewModel payload and derives its dummy flag from
 * whether that payload equals default.
 */
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class TreeViewItemByBlockInfoViewModel : TreeViewItemViewModel
    {
        private BlockInfoDtoViewModel _payload;

        public TreeViewItemByBlockInfoViewModel(BlockInfoDtoViewModel payload, TreeViewItemViewModel parentNode, string displayName, bool isChecked = false, bool isExpanded = false, bool isDummy = false, bool isSelectAllDummy = false, ViewModelBase parentViewModel = default) :
            base(parentNode, displayName, isChecked, isExpanded, isDummy, isSelectAllDummy, parentViewModel)
        {
            WhoAmI = "블록정보 트리뷰 항목 VM";
            // Going through the property runs the setter, so IsDummy follows the payload and
            // overrides the isDummy argument the base constructor received.
            Payload = payload;
        }

        public BlockInfoDtoViewModel Payload
        {
            get => _payload;
            set
            {
                SetProperty(ref _payload, value);
                // Recomputed on every assignment, even when SetProperty sees an unchanged value; a
                // default payload marks the node as a dummy.
                IsDummy = _payload == default;
            }
        }

        /// <summary>
        /// Forwards caller explicitly, otherwise CallerMemberName would record this override
        /// instead of the original caller.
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
