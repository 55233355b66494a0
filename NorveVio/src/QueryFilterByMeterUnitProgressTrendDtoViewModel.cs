using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 계량기자산관리 작업진행트렌드화면 목록용 조회필터 DTO
/// </summary>
public class QueryFilterByMeterUnitProgressTrendDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// MainVM
    /// </summary>
    public required ViewModelMain MainVM { get; init; }

    public QueryFilterByMeterUnitProgressTrendDtoViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "계량기자산관리 작업진행트렌드화면 목록용  조회필터 DTO  VM";
        this.MainVM = ViewModelMain.Instance;

        QueryFilterGroup = QueryFilterGroupType.작업진행트렌드화면;

        UseDateFixed = true;

        // DateTime.Now keeps the current time of day, so the start date is taken from its date part.
        var nowDate = DateTime.Now;

        // ExcludeDummyCompany is set before the project is selected here, so the base setter logic
        // sees the final value.
        ExcludeDummyCompany = true;

        var filterTargetProjectList = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
        TargetProjectList = new(filterTargetProjectList);
        SelectedTargetProject = TargetProjectList.FirstOrDefault();

        // The default range covers 30 days, within the 62-day maximum.
        DayRangeMax = 62;
        // Subtracting 30 days from the start of today gives a start at midnight, 30 days
        // earlier.
        InitDateTimeStart = nowDate.Date - TimeSpan.FromDays(30);
        InitDateTimeEnd = nowDate.EndOfDay();
        StartDate = InitDateTimeStart;
        EndDate = InitDateTimeEnd;




    }

    /// <summary>
    /// VM을 초기화
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 데이터 로드 및 초기화
    /// </summary>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    /// <returns></returns>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }






}
