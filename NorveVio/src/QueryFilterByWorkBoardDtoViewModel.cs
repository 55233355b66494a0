/*
 * Holds the query-filter state for the work board post list. The constructor limits the year
 * choice to last year and this year and defaults both years to the current one. It defaults the
 * months to a window ending this month and lists every work board type; the selected type starts
 * at 전체.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
/// 업무게시판-게시물관리용 조회필터 DTO viewmodel
/// </summary>
public class QueryFilterByWorkBoardDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region // [   생성자 ]

    public QueryFilterByWorkBoardDtoViewModel(ViewModelBase? parentViewModel = null)
        : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = $"업무게시판 목록용  조회필터 DTO  VM";

        this.QueryFilterGroup = QueryFilterGroupType.사업관리업무게시판;

        var now = DateTime.Now.StartOfDay();

        YearRangeEnd = now.Year;
        YearRangeStart = YearRangeEnd - 1;

        this.StartYear = now.Year;
        this.EndYear = now.Year;

        // The start month goes three back but is clamped to 1 rather than wrapping into last year.
        // In July it is 4; in February 2 - 3 = -1 becomes 1, giving January to February.
        var month = now.Month - 3;
        StartMonth = month <= 0 ? 1 : month;

        EndMonth = now.Month;

        WorkBoardTypeList = Enum.GetValues<WorkBoardType>();
    }

    #endregion [   생성자 ]


    #region // [ Property ]

    /// <summary>
    /// 업무게시판 종류
    /// </summary>
    public IEnumerable<WorkBoardType> WorkBoardTypeList
    {
        get { return _workBoardTypeList; }
        set { SetProperty(ref _workBoardTypeList, value); }
    }
    private IEnumerable<WorkBoardType> _workBoardTypeList;

    /// <summary>
    /// 업무게시판 종류
    /// </summary>
    public WorkBoardType WorkBoardType
    {
        get { return _workBoardType; }
        set { SetProperty(ref _workBoardType, value); }
    }
    /// <summary>
    /// Starts at 전체, independent of the order of WorkBoardTypeList.
    /// </summary>
    private WorkBoardType _workBoardType = WorkBoardType.전체;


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
