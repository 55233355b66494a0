/*
 * Builds the link query filter with a single QueryFilterBySuyonggaLinkDtoViewModel for the given
 * site, parented to this instance and made the current item.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class QueryFilterBySuyonggaLinkViewModel : QueryFilterViewModel
{
    public QueryFilterBySuyonggaLinkViewModel(ServerCode customerSite, ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 수용가연결 조회 VM";
        MainVM = ViewModelMain.Instance;

        var now = DateTime.Now;

        var FirtItem = new QueryFilterBySuyonggaLinkDtoViewModel(customerSite, this);
        QueryFilterItems.Add(FirtItem);                

        CurrentQueryFilterItem = FirtItem;
        HasMoreFilters = false;
        // Height and NormalHeight are both fixed at 130 here, unlike the history filter, which
        // leaves them to the base class.
        this.Height = 130;
        this.NormalHeight = 130;
    }
    
    public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
