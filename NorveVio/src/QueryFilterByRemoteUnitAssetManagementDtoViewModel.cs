/*
 * Holds the query-filter state for remote unit asset management. The constructor sets two date
 * pairs, each allowing up to 186 days back, with defaults of the last week and the last 30 days;
 * both are marked unused for detailed conditions. It then fills the choice lists, some from enums
 * and others from the shared main view model, which must already hold the remote unit filter's
 * project and charge lists and the city code list. Each list preselects its first entry.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using FensaTia.Localization;
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
/// 단말기자산관리 조회필터 DTO viewmodel
/// </summary>
public class QueryFilterByRemoteUnitAssetManagementDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region // [   생성자 ]

    public QueryFilterByRemoteUnitAssetManagementDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = $"단말기자산관리  조회필터 DTO  VM";
        MainVM = ViewModelMain.Instance;


        this.QueryFilterGroup = QueryFilterGroupType.원격단말기자산현황;
        UseDateFixed = true;

        var now = DateTime.Now.StartOfDay();
        this.DayRangeMax = 186;

        // Both allowed ranges reach 186 days before today's midnight. The defaults below sit
        // inside them: the first pair starts 6 days back, so it covers 7 days including today.
        this.DateTimeRangeStart = now - TimeSpan.FromDays(this.DayRangeMax);
        this.DateTimeRangeEnd = now.EndOfDay();
        this.DateTimeRangeStart2 = now - TimeSpan.FromDays(this.DayRangeMax);
        this.DateTimeRangeEnd2 = now.EndOfDay();


        // 여기서 조회 필터의 초기값을 설정한다
        this.InitDateTimeStart = now - TimeSpan.FromDays(6);
        this.InitDateTimeEnd = now.EndOfDay();
        this.InitDateTime2Start = now - TimeSpan.FromDays(30);
        this.InitDateTime2End = now.EndOfDay();

        // The selectable maximums equal DayRangeMax, 186, for both pairs.
        SelectableDayRangeMaxOrg = SelectableDayRangeMax = DayRangeMax;
        SelectableDayRangeMax2Org = SelectableDayRangeMax2 = DayRangeMax;

        this.StartDate = this.InitDateTimeStart;
        this.EndDate = this.InitDateTimeEnd;
        this.StartDate2 = this.InitDateTime2Start;
        this.EndDate2 = this.InitDateTime2End;


        // Keeps items flagged IsDummy and any item not flagged IsSelectAllDummy, so only
        // select-all dummies that are not also IsDummy are dropped. The result goes into a new
        // collection, so adding or removing items here leaves the source list unchanged.
        var sources = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => i.IsDummy || !i.IsSelectAllDummy);
        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(sources);
        SelectedTargetProject = TargetProjectList.FirstOrDefault();

        // 시군구 + 전체
        var cdi = new CommonCodeInfoDtoViewModel(null)
        {
            MstType = MstType.직접입력,
            MstIndex = CommonIndex.CityCD,
            MstName = "-----",
            MstDisplayName = "-----",
            IsDummy = true,
        };
        // The placeholder is added first, so it becomes the initial selection ahead of the city
        // codes from the main view model.
        this.SiGunGuList.Add(cdi);
        this.SiGunGuList.AddRange(MainVM.CommonCodeBySuyonggaSiGunGuCodeList);
        SelectedSiGunGu = SiGunGuList.FirstOrDefault();



        // 기준일자구분 목록을 가져옵니다.
        this.RmAssetDateTypeList = Enum.GetValues<RmAssetDateType>();
        // 기준일자구분 초기값
        SelectedRmAssetDateType = RmAssetDateTypeList.FirstOrDefault();



        // Item types are sorted ascending, while the date type and defect expiration lists keep
        // declared order.
        this.RmAssetItemTypeList = Enum.GetValues<RmAssetItemType>().OrderBy(i => i);
        SelectedRmAssetItemType = RmAssetItemTypeList.FirstOrDefault();


        // Taken straight from the remote unit filter rather than built into a new collection like
        // the project list.
        CommChargeInfoList = MainVM.QueryFilterByRemoteUnitVM.CommChargeInfoList;
        SelectedCommChargeInfo = CommChargeInfoList.FirstOrDefault();


        DefectExpirationDateTypeList = Enum.GetValues<RmDefectExpirationFilterType>();
        SelectedDefectExpirationDateType = DefectExpirationDateTypeList.FirstOrDefault();

        this.UseDate = false;   // 상세조건에서 기준일자 사용여부는 사용하지 않는다.
        this.UseDate2 = false;  // 상세조건에서 기준일자2 사용여부는 사용하지 않는다.
    }

    #endregion [   생성자 ]

    #region // [ Property ]

    /// <summary>
    /// viewmodelmain
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    #endregion [ Property ]


    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }


    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
