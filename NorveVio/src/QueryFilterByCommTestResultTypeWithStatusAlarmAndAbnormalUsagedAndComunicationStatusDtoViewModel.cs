/*
 * Sets up a QueryFilterBaseDtoViewModel for a filter that adds a faucet classification by
 * communication test result. The constructor fixes the filter group and UseDateFixed, then fills
 * the classification choices and picks a default. The lifecycle overrides only forward to the base
 * class.
 */
using LanvoRix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio {
    /// <summary>
    /// 통신현황 상태(전체/정상/장애) 수전 구분 + 지정일 일수 범위 + 기기상태경보 + 사용량지침이상 + 통신현황알람
    /// 필터 공통클래스
    /// </summary>
    public class QueryFilterByCommTestResultTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel : QueryFilterBaseDtoViewModel {


        public QueryFilterByCommTestResultTypeWithStatusAlarmAndAbnormalUsagedAndComunicationStatusDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel) {
            WhoAmI = "통신현황 상태(전체/정상/장애) 수전 구분 + 지정일 일수 범위 + 기기상태경보 + 사용량지침이상 + 통신현황알람 DTO VM";
            QueryFilterGroup = QueryFilterGroupType.검침관리종합정보_실시간검침조회;
            UseDateFixed = true;

            DateTime.Now.EndOfDay();

            // FirstOrDefault picks the first entry, so this list order makes ALL the initial
            // selection; putting another value first changes that default.
            FaucetByCommTestResultTypeList = new List<GumChimFaultConditionType>() { GumChimFaultConditionType.ALL, GumChimFaultConditionType.장애수전, GumChimFaultConditionType.정상수전 };
            FaucetByCommTestResultType = FaucetByCommTestResultTypeList.FirstOrDefault();
        }

        public override void InitiaizeVM( [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
