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
public class QueryFilterByInstallStatusDetailDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// Install-status detail filter with a 93-day limit and a default window of the last 90 days.
    /// </summary>
    public QueryFilterByInstallStatusDetailDtoViewModel(
        ViewModelBase parentViewModel = null)
        : base(
            2020,
            2035,
            1,
            12,
            true,
            parentViewModel: parentViewModel)
    {
        WhoAmI = $"설치현황상세내역  조회필터 DTO  VM";

        #region default 값 설정

        QueryFilterGroup = QueryFilterGroupType.설치상세정보;  // 설치대수 ,재고 , 설치 현황 조회 factory type 지정
        var sdt = DateTime.Now.StartOfDay();


        // 93 days leaves three days of slack over the default 90-day window. The selectable
        // maximum equals this limit.
        DayRangeMax = 93; // 검색 일 *최대* 범위 (전일이나 , 당월 제한 둔경우 수정하도록함 7 , 30 , 90 )
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;

        // Only the end of the calendar is set here. The start keeps whatever value the base class
        // gives it.
        DateTimeRangeEnd = sdt.EndOfDay();

        StartDate = sdt.AddDays(-90); //그리드 데이터 조회에 사용될  최근 날짜선택값
        EndDate = sdt.EndOfDay(); // 그리드 데이터 조회에 사용될 최근 날짜선택값

        #endregion default 값 설정

        DateTitle = common_InstallBeginEndDate;
        // Copies the default window into the fallback range for the first date field, so it must
        // come after StartDate and EndDate are set.
        this.UseDateDefualtStartDate1 = this.StartDate;
        this.UseDateDefualtEndDate1 = this.EndDate;

        this.UseDate = false; // 최초 기동시 검색 필터 테두리에 BindBorderColorDate 의 ErrorColor 보여지지 않도록 함

        this.InterestGroupTitle = Res.common_InterestGroup;
        this.SiGunGuTitle = Res.common_SiGunGu;
        this.SuyonggaNameTitle = Res.common_SuyonggaName;
        this.AddressTitle = Res.common_Address;
        this.MemoTitle = Res.common_Memo;
        this.MeterManTitle = Res.common_MeterMan;

        var remoteUnitTypeList = Enum.GetValues<DisplayType>().Where(i => i != 0).OrderDescending()
            .Select(i => new SelectableItemViewModel<DisplayType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                isSelected: false, payload: i));

        // 원격·우편기 구분 목록 지정
        RemoteUnitTypeList.AddRange(remoteUnitTypeList);

        // 원격·우편기 구분 선택값 초기화
        SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();

        // 원격·우편기 구분 입력 필터 종류
        RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();

        // 원격·우편기 고유번호 / 일련번호 구분 선택
        RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();

        // 설치예정 지연구간 입력 필터 종류
        DefectExpirationDateTypeList = Enum.GetValues<RmDefectExpirationFilterType>();
        // The first defect-expiration type becomes the default. FirstOrDefault gives the enum's
        // default value if the list is empty.
        SelectedDefectExpirationDateType = DefectExpirationDateTypeList.FirstOrDefault();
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
