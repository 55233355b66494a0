/*
 * Builds the link history query filter with a single QueryFilterBySuyonggaLinkHistoryDtoViewModel
 * for the given site, parented to this instance and set as the current item.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class QueryFilterBySuyonggaLinkHistoryViewModel : QueryFilterViewModel
{
    public QueryFilterBySuyonggaLinkHistoryViewModel(ServerCode customerSite, ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 수용가연결 이력 조회 VM";
        MainVM = ViewModelMain.Instance;

        var now = DateTime.Now;

        var FirtItem = new QueryFilterBySuyonggaLinkHistoryDtoViewModel(customerSite, this);
        QueryFilterItems.Add(FirtItem);

        CurrentQueryFilterItem = FirtItem;
        // HasMoreFilters is false because only the one history filter row is added.
        HasMoreFilters = false;
    }

    public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
