/*
 * Query filter for the alarm detection target management screen. It only configures the shared
 * base: the filter group, a suyongga-number search using the SUY_PK_2 type, and the
 * exclusion-reason label. Its overrides pass straight through to the base.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DevExpress.Xpf.Map;

namespace NorveVio
{
    public class QueryFilterByAlarmDetectionTargetManagementDtoViewModel : QueryFilterBaseDtoViewModel
    {
        #region REGION - Construcotr
        public QueryFilterByAlarmDetectionTargetManagementDtoViewModel(/* [Not Include AutoGen 설정] */ ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "경보감지대상관리 조회필터 DTO  VM";

            QueryFilterGroup = QueryFilterGroupType.경보감지대상관리;


            //---------------------------------------------------------------------------------------
            DateTime dtNow = DateTime.Now;
            _ = dtNow; //CS0219 warming prevent


            //---------------------------------------------------------------------------------------
            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
            SuyonggaSearchType = SuyonggaSearchType.SUY_PK_2;

            // The reason input is labelled as an exclusion reason rather than a generic reason.
            ReasonTitle = Res.common_ExclusionReason;
        }
        #endregion // END REGION - Construcotr

        #region REGION - ViewModel 메서드 모음
        /// <summary>
        /// Forwards caller so the base logs or handles the original caller, not this override.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Loading is left entirely to the base.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion

    }//end of QueryFilterByAlarmDetectionTargetManagementDtoViewModel
}
