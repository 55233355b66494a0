/*
 * Tree node view model that holds a CompanyInfoDtoViewModel payload for this item kind and derives
 * its dummy flag from whether that payload equals default.
 */
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel : TreeViewItemViewModel
    {
        private CompanyInfoDtoViewModel _payload;

        public TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel(CompanyInfoDtoViewModel payload, TreeViewItemViewModel parentNode, string displayName, bool isChecked = false, bool isExpanded = false, bool isDummy = false, bool isSelectAllDummy = false, ViewModelBase parentViewModel = default) :
            base(parentNode, displayName, isChecked, isExpanded, isDummy, isSelectAllDummy, parentViewModel)
        {
            WhoAmI = "통신/프로토콜 타입정보 트리뷰 항목 VM";
            // Assigning via the property lets the setter decide IsDummy, which overrides the
            // isDummy value already handed to the base.
            Payload = payload;
        }

        public CompanyInfoDtoViewModel Payload
        {
            get => _payload;
            set
            {
                SetProperty(ref _payload, value);
                // Evaluated after the field is written and regardless of whether SetProperty saw a
                // change, so a default payload always yields a dummy.
                IsDummy = _payload == default;
            }
        }

        /// <summary>
        /// Forwards caller explicitly; without it CallerMemberName would name this override rather
        /// than the original caller.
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
