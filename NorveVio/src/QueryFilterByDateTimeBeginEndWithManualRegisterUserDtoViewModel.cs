/*
 * Configures a QueryFilterBaseDtoViewModel for the 수기검침 registration filter. The constructor sets
 * its group to DATETIME_BEGIN_END and turns on UseDateFixed, and the InitiaizeVM and LoadAsync
 * overrides only forward to the base implementation.
 */
using System.Threading.Tasks;

namespace NorveVio
{
    public class QueryFilterByDateTimeBeginEndWithManualRegisterUserDtoViewModel : QueryFilterBaseDtoViewModel
    { 

        public QueryFilterByDateTimeBeginEndWithManualRegisterUserDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "수기검침 등록관리 DTO VM";
            QueryFilterGroup = LanvoRix.QueryFilterGroupType.DATETIME_BEGIN_END;
            UseDateFixed = true;
        }
       

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
