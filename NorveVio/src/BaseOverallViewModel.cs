/*
 * Dialog view model base that sets its WhoAmI label and otherwise hands initialization and loading
 * straight to DialogViewModel, passing the load parameter and caller name through unchanged.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using DevExpress.Xpf.Map;
using System.Collections.Concurrent;

namespace NorveVio;
public class BaseOverallViewModel : DialogViewModel
{
    public BaseOverallViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "종합정보화면 기본 VM";
    }

    /// <summary>
    /// CallerMemberName fills caller with the invoking member's name when it is omitted.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
