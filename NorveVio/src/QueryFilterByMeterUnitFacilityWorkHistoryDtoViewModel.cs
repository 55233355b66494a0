/*
 * Configures a meter filter with a fixed QueryFilterGroup, UseDateFixed set to true, and a
 * reference to the shared ViewModelMain instance. Initialisation and loading pass straight to the
 * base class.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class QueryFilterByMeterUnitFacilityWorkHistoryDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByMeterUnitFacilityWorkHistoryDtoViewModel(ViewModelBase parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "계량기 설비작업이력 조회필터 DTO  VM";
            QueryFilterGroup = QueryFilterGroupType.계량기;
            UseDateFixed = true;
            MainVM = ViewModelMain.Instance;
        }
        /// <summary>
        /// Init-only: the constructor stores ViewModelMain.Instance, but an object initializer can
        /// replace it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
