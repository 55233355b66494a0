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

namespace NorveVio;


/// <summary>
/// 원,옛수용가 조회 필터 DTO VM
/// 앞서 쿼리에서 생성했지만, 포탈에서도 사용할 수 있도록 만들었습니다.
/// 웹에서 사용할 경우 다르게 처리될 수 있으니 주의 바랍니다.
/// </summary>
public class QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// Builds the customer lookup filter. customerInfo must not be null, and its CustomerSite picks
    /// the meter field titles. The base gets years 2020 to 2035 in one-month steps.
    /// </summary>
    public QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel(
        CustomerInfoViewModel customerInfo,
        ViewModelBase parentViewModel = null)
        : base(
            2020,
            2035,
            1,
            12,
            true,
            parentViewModel: parentViewModel)
    {
        WhoAmI = $"사업별수용가등록관리-신규등록관리-수용가별 조회 필터 DTO VM";

        #region default 값 설정

        // This filter uses the install-status factory group, not a group of its own. Filters built
        // by that group must accept this view model.
        QueryFilterGroup = QueryFilterGroupType.사업별수용가등록관리_신규등록_수용가별;  // 조회 필터 factory type 지정

        var sdt = DateTime.Now.StartOfDay();
        YearRangeStart = 2024;

        // int.MaxValue means the day range is not limited. The selectable limits and their Org
        // copies all start from this same value.
        DayRangeMax = int.MaxValue; // 검색 일 *최대* 범위 (전일이나 , 당월 제한 둔경우 수정하도록함 ex) 7 일 ,, 30일,,, 급로제한 기준 이 경우 Util.GetCutOffDayBySettlementDay()로 day 계산후 설정함
        SelectableDayRangeMax = SelectableDayRangeMaxOrg = DayRangeMax; // 사용자가 선택할 수 있는 일 범위
        SelectableDayRangeMax2 = SelectableDayRangeMax2Org = DayRangeMax;
        // The calendar can go from the Unix epoch up to ten years ahead. This is far wider than
        // the default selection.
        DateTimeRangeStart = DateTime.UnixEpoch;
        DateTimeRangeEnd = DateTime.Today.AddYears(10).EndOfDay();

        //// 유효년월,최종변경일, default 지정 시작
        StartDate = sdt.AddMonths(-6);  // 당월 기준 6개월 전부터 조회
        EndDate = sdt.EndOfDay(); // 유효년월


        // These are the fallback ranges for each date field. Field 1 runs from one year back to
        // one year ahead. Field 2 runs from one year back to the end of today.
        UseDateDefualtStartDate1 = DateTime.Today.AddYears(-1);
        UseDateDefualtEndDate1 = DateTime.Today.AddYears(1).EndOfDay();
        UseDateDefualtStartDate2 = DateTime.Today.AddYears(-1); // default 값 지정 // 최종변경일 개시
        UseDateDefualtEndDate2 = DateTime.Today.EndOfDay();

        DateTimeRangeStart2 = DateTime.UnixEpoch;
        DateTimeRangeEnd2 = DateTime.Today.AddYears(10).EndOfDay();
        // Both date fields default to the same window. For example, if today is the 15th, the
        // window starts on the 15th six months earlier at midnight and ends at the end of today.
        StartDate2 = sdt.AddMonths(-6);
        EndDate2 = sdt.EndOfDay(); // 유효년월
        //// 유효년월,최종변경일, default 지정 완료

        this.UseDate = false; // 최초 기동시 검색 필터 테두리에 BindBorderColorDate 의 ErrorColor 보여지지 않도록 함
        // Both date filters start switched off, so the error border does not show before the user
        // has touched them.
        this.UseDate2 = false; // 최초 기동시 검색 필터 테두리에 BindBorderColorDate 의 ErrorColor 보여지지 않도록 함

        #endregion default 값 설정

        DateTitle = Res.common_ValidYearMonth;
        Date2Title = Res.common_FinalChange;
        

        // The null check runs only after the date defaults and date titles are set. Anything moved
        // above it that reads customerInfo would fail with a NullReferenceException instead of
        // this ArgumentNullException.
        if (customerInfo == null) { throw new ArgumentNullException("customerInfo is NULL"); }

        CustomerSite = customerInfo.CustomerSite;
        CustomerSiteName = customerInfo.CustomerSiteName;

        this.InterestGroupTitle = Res.common_InterestGroup;
        this.SiGunGuTitle = Res.common_SiGunGu;
        this.SuyonggaNameTitle = Res.common_SuyonggaName;
        this.AddressTitle = Res.common_Address;
        this.MemoTitle = Res.common_Memo;
        this.MeterManTitle = Res.common_MeterMan;

        // Sites differ in three ways: "unique number" or "meter unit number", Type or Type2, and
        // faucet status or control code. MeterCategoryTitle is set only in the branches that use
        // Type2. The other branches leave it as it was.
        switch (customerInfo.CustomerSite)
        {
            // Obrora and the default branch are the only ones that title the status field as
            // faucet status. Every other site uses the control code title.
            case ServerCode.인천:
            case ServerCode.인천_외부:
                this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                this.MeterUnitTypeTitle = Res.common_Type2;
                this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                this.FaucetStatusTitle = Res.common_FaucetStatus;
                
                break;
            case ServerCode.부천:
            case ServerCode.부천_외부:
            case ServerCode.부천_운영:
                this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                this.MeterUnitTypeTitle = Res.common_Type2;
                this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.시흥:
            case ServerCode.시흥_외부:
                this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                this.MeterUnitTypeTitle = Res.common_Type2;
                this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.고양:
            case ServerCode.고양_외부:
            case ServerCode.고양_DMZ:
                this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                this.MeterUnitTypeTitle = Res.common_Type;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.구리:
            case ServerCode.구리_외부:
            case ServerCode.구리_DMZ:
                this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                this.MeterUnitTypeTitle = Res.common_Type;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.충주:
            case ServerCode.충주_외부:
                this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                this.MeterUnitTypeTitle = Res.common_Type;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.담양:
            case ServerCode.담양_외부:
                this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                this.MeterUnitTypeTitle = Res.common_Type;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.안성:
            case ServerCode.안성_외부:
                this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                this.MeterUnitTypeTitle = Res.common_Type;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.시연:
                this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                this.MeterUnitTypeTitle = Res.common_Type2;
                this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            case ServerCode.개발서버:
            case ServerCode.포팅서버:
                this.MeterUnitNumberTitle = Res.common_UniqueNumber;
                this.MeterUnitTypeTitle = Res.common_Type;
                this.FaucetStatusTitle = Res.common_ControlCode;
                break;
            // An unlisted site gets the same titles as Obrora.
            default:
                this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                this.MeterUnitTypeTitle = Res.common_Type2;
                this.MeterCategoryTitle = Res.common_MeterUnitCategory;
                this.FaucetStatusTitle = Res.common_FaucetStatus;
                break;
        }

        // Lists every DisplayType except the zero value, with the highest value first. The first
        // item becomes the default selection.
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
