using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace NorveVio;


/// <summary>
/// 설치 변경요청 목록 조회필터 DTO VM
/// 앞서 쿼리에서 생성했지만, 포탈에서도 사용할 수 있도록 만들었습니다.
/// 웹에서 사용할 경우 다르게 처리될 수 있으니 주의 바랍니다.
/// </summary>
public class QueryFilterByInstallTransferRequestManagementDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// Builds the filter for the install-change request list. It has no site-specific titles.
    /// </summary>
    public QueryFilterByInstallTransferRequestManagementDtoViewModel(
        ViewModelBase parentViewModel = null)
        : base(
            2020,
            2035,
            1,
            12,
            true,
            parentViewModel: parentViewModel)
    {
        WhoAmI = $"설치변경요청관리  조회필터 DTO  VM";

        #region default 값 설정

        QueryFilterGroup = QueryFilterGroupType.설치변경요청관리;  // 설치변경요청관리 조회 factory type 지정
        var now = DateTime.Now;

        // Each option list has one unselected entry per enum value, in ascending order of value.
        var requestResultList = Enum.GetValues<ReqTaskStatus>().Order()
           .Select(i => new SelectableItemViewModel<ReqTaskStatus>(i.GetDisplayAttributeInfo(),
                isSelected: false, payload: i));

        // 요청 결과 목록 지정
        RequestResultList.AddRange(requestResultList);

        var requestTypeList = Enum.GetValues<TaskType>().Order()
           .Select(i => new SelectableItemViewModel<TaskType>(i.GetDisplayAttributeInfo(),
                isSelected: false, payload: i));

        // 요청 종류 목록 지정
        RequestTypeList.AddRange(requestTypeList);

        var requestDateTypeList = Enum.GetValues<ReqDateType>().Order()
           .Select(i => new SelectableItemViewModel<ReqDateType>(i.GetDisplayAttributeInfo(),
                isSelected: false, payload: i));

        // 요청 날짜 목록 지정
        RequestDateTypeList.AddRange(requestDateTypeList);


        // The search range is limited to 31 days. The default window below has exactly that
        // length, so it starts out at the limit.
        DayRangeMax = 31; // 검색 일 *최대* 범위 (전일이나 , 당월 제한 둔경우 수정하도록함 ex) 7 일 ,, 30일,,, 급로제한 기준 이 경우 Util.GetCutOffDayBySettlementDay()로 day 계산후 설정함
        // The window starts exactly 31 days before the current time, not at midnight. It ends at
        // the end of today. For example, at 14:30 on the 31st, it runs from 14:30 on the 1st to
        // the end of the 31st.
        InitDateTimeStart = (now - TimeSpan.FromDays(31));
        InitDateTimeEnd = now.EndOfDay();

        // The Init values are kept so the defaults can be put back later. StartDate and EndDate
        // start as copies of them.
        StartDate = InitDateTimeStart;
        EndDate = InitDateTimeEnd;

        #endregion default 값 설정

    }

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

 

}
