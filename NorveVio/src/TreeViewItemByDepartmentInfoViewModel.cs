/*
 * Tree node view model whose payload is a plain string; the node counts as a dummy exactly when
 * that string is null.
 */
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class TreeViewItemByDepartmentInfoViewModel : TreeViewItemViewModel
    {
        private string _payload;

        public TreeViewItemByDepartmentInfoViewModel(string payload, TreeViewItemViewModel parentNode, string displayName, bool isChecked = false, bool isExpanded = false, bool isDummy = false, bool isSelectAllDummy = false, ViewModelBase parentViewModel = default) :
            base(parentNode, displayName, isChecked, isExpanded, isDummy, isSelectAllDummy, parentViewModel)
        {
            WhoAmI = "소속부서정보 트리뷰 항목 VM";
            // The setter runs here, so IsDummy reflects whether payload is null and overrides the
            // isDummy argument given to the base.
            Payload = payload;
        }

        public string Payload
        {
            get => _payload;
            set
            {
                SetProperty(ref _payload, value);
                // For string, default is null, so an empty string still counts as a real payload
                // and not a dummy.
                IsDummy = _payload == default;
            }
        }

        /// <summary>
        /// Passes caller explicitly so the base logs the original caller instead of this override.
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
