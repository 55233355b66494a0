/*
 * Dialog view model whose overrides only forward to DialogViewModel, passing caller on so the base
 * receives the original caller's name rather than the override's.
 */
using System.Runtime.CompilerServices;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

namespace DorleZo
{
    public class ManualViewModel : DialogViewModel
    {
        public ManualViewModel(ViewModelBase parent = null) : base(parent)
        {
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
    }
}
