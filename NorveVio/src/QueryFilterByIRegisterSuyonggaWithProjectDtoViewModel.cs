/*
 * Holds the query-filter state for the per-project new-registration screen of customer
 * registration management. It requires a customer info view model, whose site code and name are
 * copied and whose site code selects the field titles. It sets up two date pairs, one looking a
 * year ahead and one a month back, and turns both off by default. It also fills the remote unit
 * type, period filter and unique ID type lists. The overrides only forward to the base class.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
/// 사업별수용가등록관리-신규등록관리 조회 필터 DTO viewmodel
/// </summary>
public class QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region // [ 생성자 ]

    public QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel(

        CustomerInfoViewModel customerInfo,
        ViewModelBase?
            parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = $"사업별수용가등록관리-신규등록관리-사업별 조회 필터 DTO VM";

        this.QueryFilterGroup = QueryFilterGroupType.사업별수용가등록관리_신규등록_사업별;


        // Midnight today is the base for every date below.
        var now = DateTime.Now.StartOfDay();


        #region // [ 날짜 세팅 ]

        DayRangeMax = 365;
        // Both selectable maximums start at 365, equal to DayRangeMax, so the whole allowed span
        // is selectable.
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = 365;


        // The first pair looks forward, spanning today's midnight to the same calendar day next
        // year. No DateTimeRangeStart is set here, unlike the registration-cancel filter.
        this.DateTimeRangeEnd = now.AddYears(1).EndOfDay();
        this.StartDate = now;
        this.EndDate = this.DateTimeRangeEnd;


        // The second pair looks back one calendar month and ends today. On March 31, for example,
        // AddMonths(-1) gives February's last day.
        this.DateTimeRangeEnd2 = now.EndOfDay();
        this.StartDate2 = now.AddMonths(-1);
        this.EndDate2 = now.EndOfDay();


        // 2023.08.30 - 여부를 처리
        UseDate = false;
        UseDate2 = false;

        DateTitle = Res.common_InstallBeginEndDate;

        #endregion // [ 날짜 세팅 ]


        #region // [ 사업자 별 수용가 선택 정보 ]

        // Checked only after the dates are set, so a null argument throws after the base
        // constructor has run. CustomerSite and CustomerSiteName below read from it.
        if (customerInfo is null)
        {
            throw new ArgumentNullException($"customerInfo is NULL");
        }

        CustomerSite = customerInfo.CustomerSite;
        CustomerSiteName = customerInfo.CustomerSiteName;

        #endregion // [ 사업자 별 수용가 선택 정보 ]


        #region // [ 타이틀 ]

        InterestGroupTitle = Res.common_InterestGroup;
        SiGunGuTitle = Res.common_SiGunGu;
        SuyonggaNameTitle = Res.common_SuyonggaName;
        AddressTitle = Res.common_Address;
        MemoTitle = Res.common_Memo;
        MeterManTitle = Res.common_MeterMan;

        #region // [ 타이틀은 사업자 별 상이 ]

        // The site code picks the titles. Groups that skip MeterCategoryTitle leave it at its
        // existing value, and unknown codes take the default branch, matching the first group.
        switch (customerInfo.CustomerSite)
        {
            case ServerCode.인천:
            case ServerCode.인천_외부:
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_FaucetStatus;
                break;

            case ServerCode.부천:
            case ServerCode.부천_외부:
            case ServerCode.부천_운영:
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.시흥:
            case ServerCode.시흥_외부:
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.고양:
            case ServerCode.고양_외부:
            case ServerCode.고양_DMZ:
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.구리:
            case ServerCode.구리_외부:
            case ServerCode.구리_DMZ:
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.충주:
            case ServerCode.충주_외부:
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.담양:
            case ServerCode.담양_외부:
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.안성:
            case ServerCode.안성_외부:
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.시연:
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            case ServerCode.개발서버:
            case ServerCode.포팅서버:
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                FaucetStatusTitle = Res.common_ControlCode;
                break;

            default:
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_FaucetStatus;
                break;
        }

        #endregion // [ 타이틀은 사업자 별 상이 ]


        #endregion // [ 타이틀 ]


        #region // [ 단말기 종류 세팅 ]

        // Every DisplayType except NONE becomes a selectable item in descending value order,
        // labelled by its DESCRIPTION display attribute.
        IEnumerable<SelectableItemViewModel<DisplayType>> items =

        Enum.GetValues<DisplayType>()
        .Where(i => i != DisplayType.NONE)
        .OrderByDescending(i => i)
        .Select(i => new SelectableItemViewModel<DisplayType>(

            i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
            false, i, true, false, false, 0, 0, null, null, false, null, null));

        // Items are added to the list already held, and the highest-valued type is preselected;
        // the selection is null if nothing was added.
        RemoteUnitTypeList.AddRange(items);
        SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();

        #endregion // [ 단말기 종류 세팅 ]


        // The period filter list keeps declared order, and the unique ID type list is sorted
        // ascending.
        RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
        RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().OrderBy(i => i);
    }

    #endregion // [ 생성자 ]


    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }


    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
