/*
 * Carries one menu group record, an id with a name and description, as bindable properties written
 * through SetProperty. Unlike the other DTO view models here, the constructor does not assign
 * WhoAmI, and the overrides only pass through to the base.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
    public class MenuGroupInfoDtoViewModel : ServiceBaseViewModel
    {
        private int _menuGroupId;
        public int MenuGroupId
        {
            get => _menuGroupId;
            set => SetProperty(ref _menuGroupId, value);
        }

        private string _menuGroupName;
        public string MenuGroupName
        {
            get => _menuGroupName;
            set => SetProperty(ref _menuGroupName, value);
        }
 
        private string _menuGroupDesc;
        public string MenuGroupDesc
        {
            get => _menuGroupDesc;
            set => SetProperty(ref _menuGroupDesc, value);
        }


        public MenuGroupInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {

        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task directly, forwarding the caller name.
            return base.LoadAsync(loadParam, caller);
        }

    }
}
