/*
 * Holds the query-filter state for the registration-cancel screen of per-project customer
 * registration. The constructor needs a customer info view model: it copies the site code and site
 * name from it, and the site code decides which field titles the filter shows. Sites differ in the
 * titles used for the meter number, type, category and faucet or control status. It also sets a
 * 90-day selectable range ending today with a default 7-day selection, and fills the remote unit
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
/// 사업별수용가등록관리-등록취소관리 조회 필터 DTO viewmodel
/// </summary>
public class QueryFilterByICancelRegisteredSuyonggaDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region // [ 생성자 ]

    public QueryFilterByICancelRegisteredSuyonggaDtoViewModel(
        CustomerInfoViewModel customerInfo,
        ViewModelBase? parentViewModel = null)
        : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = $"사업별수용가등록관리-등록취소관리 조회 필터 DTO VM";


        this.QueryFilterGroup = QueryFilterGroupType.사업별수용가등록관리_등록취소;


        // Truncated to the start of today, so the day offsets below count from midnight.
        var now = DateTime.Now.StartOfDay();


        #region // [ 날짜 세팅 ]

        DayRangeMax = 365;
        // Chained assignment sets both the original and the current selectable maximum to 90,
        // while DayRangeMax stays at 365.
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = 90;


        // The range start is 90 days before today's midnight; on the 100th day of a year, for
        // example, it falls on the 10th day. The default selection below covers only the last 7
        // days of that range.
        this.DateTimeRangeStart = now.AddDays(-this.SelectableDayRangeMaxOrg);
        this.DateTimeRangeEnd = now.EndOfDay();


        this.StartDate = now.AddDays(-7);
        this.EndDate = now.EndOfDay();


        DateTitle = Res.common_InstallBeginEndDate;

        #endregion // [ 날짜 세팅 ]


        #region // [ 사업자 별 수용가 선택 정보 ]

        // The null check runs after the base constructor and the date setup, so a null argument
        // throws only once those have run. The site code and name below need a non-null value.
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

        // The first group and default set MeterCategoryTitle and the faucet status title. Several
        // groups use the unique-number and plain type titles and never set MeterCategoryTitle,
        // leaving whatever value it already had. An unlisted site code falls to default, which
        // gives the same titles as the first group.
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

        // Builds one selectable item per DisplayType except NONE, with the highest underlying
        // value first. Each item is labelled with its DESCRIPTION display attribute, and the
        // remaining positional arguments are the same for every item.
        IEnumerable<SelectableItemViewModel<DisplayType>> items =

        Enum.GetValues<DisplayType>()
        .Where(i => i != DisplayType.NONE)
        .OrderByDescending(i => i)
        .Select(i => new SelectableItemViewModel<DisplayType>(

            i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
            false, i, true, false, false, 0, 0, null, null, false, null, null));

        // Appends to the existing list rather than replacing it, then preselects the first entry,
        // the highest-valued type. FirstOrDefault yields null if the list is empty.
        RemoteUnitTypeList.AddRange(items);
        SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();

        #endregion // [ 단말기 종류 세팅 ]


        // Period filter types keep declared enum order; unique ID types are sorted ascending by
        // value.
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
