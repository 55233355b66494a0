using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using static FensaTia.Localization.Res;

namespace NorveVio;


/// <summary>
/// 설치현황상세내역
/// 앞서 쿼리에서 생성했지만, 포탈에서도 사용할 수 있도록 만들었습니다.
/// 웹에서 사용할 경우 다르게 처리될 수 있으니 주의 바랍니다.
/// </summary>
public class QueryFilterByInstallStatusDetailBaseDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// This is the base variant of the install-status detail filter. It shares its factory group
    /// with the non-base variant but uses different date limits.
    /// </summary>
    public QueryFilterByInstallStatusDetailBaseDtoViewModel(
        ViewModelBase parentViewModel = null)
        : base(
            2020,
            2035,
            1,
            12,
            true,
            parentViewModel: parentViewModel)
    {
        WhoAmI = $"설치현황상세내역  조회필터 Base DTO  VM";

        #region default 값 설정

        QueryFilterGroup = QueryFilterGroupType.설치상세정보;  // 설치대수 ,재고 , 설치 현황 조회 factory type 지정
        var sdt = DateTime.Now.StartOfDay();


        // The overall limit is 365 days, but the user can select at most 90.
        DayRangeMax = 365; // 검색 일 *최대* 범위 (전일이나 , 당월 제한 둔경우 수정하도록함 7 , 30 , 90 )
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = 90;

        // The calendar only reaches back 90 days, which is the selectable maximum. If that maximum
        // changes here, the earliest pickable date moves with it.
        DateTimeRangeStart = sdt.AddDays(-SelectableDayRangeMaxOrg);
        DateTimeRangeEnd = sdt.EndOfDay();

        // The default is the last seven days, from midnight seven days ago to the end of today.
        // This stays well inside the 90-day limit.
        StartDate = sdt.AddDays(-7); //그리드 데이터 조회에 사용될  최근 날짜선택값
        EndDate = sdt.EndOfDay(); // 그리드 데이터 조회에 사용될 최근 날짜선택값

        #endregion default 값 설정

        DateTitle = common_InstallBeginEndDate;

        this.InterestGroupTitle = Res.common_InterestGroup;
        this.SiGunGuTitle = Res.common_SiGunGu;
        this.SuyonggaNameTitle = Res.common_SuyonggaName;
        this.AddressTitle = Res.common_Address;
        this.MemoTitle = Res.common_Memo;
        this.MeterManTitle = Res.common_MeterMan;

        // Lists every DisplayType except zero, highest first, and selects the first item.
        var remoteUnitTypeList = Enum.GetValues<DisplayType>().Where(i => i != 0).OrderDescending()
            .Select(i => new SelectableItemViewModel<DisplayType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                isSelected: false, payload: i));

        // 원격기 종류 목록 지정
        RemoteUnitTypeList.AddRange(remoteUnitTypeList);

        // 원격기 종류 선택값 초기화
        SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();

        // 원격기 이력 수집 조회 기간 기준 설정
        RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();

        // 원격기 고유번호 항목 설정
        RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();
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
