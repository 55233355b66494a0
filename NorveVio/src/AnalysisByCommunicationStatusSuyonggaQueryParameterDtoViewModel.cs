/*
 * Holds the query parameters for the per-customer communication status analysis screen and builds
 * its filter panel. The constructor creates a QueryFilterViewModel and fills it with a date filter
 * capped at 186 days plus four filter view models taken from ViewModelMain. It then selects the
 * date filter and resets the group. Target kind and target ID list sit beside the filter. The
 * query and Excel export commands are pushed into QueryFilterVM when assigned, so QueryFilterVM
 * must exist before the commands are set. Initialization and loading only pass through to the base
 * class.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 통신관리 수용가별 현황분석 파라미터 필터  DTO ViewModel 클래스 입니다.
/// 클래스명 : AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel
/// </summary>
public class AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel : ServiceBaseViewModel
{
    //***************************************************************
    // member variables
    //***************************************************************

    #region 1. Member Variables 

    private QueryFilterViewModel    _queryFilterVM;                             // 조회-필터 VM

    /// <summary>
    /// Starts as 미지정 with an empty list rather than null, so code that runs before any target is
    /// chosen can enumerate TargetIdList without a null check.
    /// </summary>
    private TargetFilterType        _targetFilter = TargetFilterType.미지정;  // 타겟 종류
    private IEnumerable<int>        _targetIdList = [];                         // 타겟 아이디 목록

    /// <summary>
    /// Both commands are stored here and in QueryFilterVM; the setters below copy each one across,
    /// so the filter panel holds whatever command was last assigned here.
    /// </summary>
    private ICommand                _excelExportCommand;                        // EXCEL 출력 명령
    private ICommand                _queryCommand;                              // 조회 명령
    #endregion

    //***************************************************************
    // Property
    //***************************************************************

    #region 2. Properties 

    /// <summary>
    /// 메인VM
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo         UserInfo { get; set; }                              // 사용자 정보

    #region 2.1 Properties - filter

    /// <summary>
    /// 조회-필터 VM 을 가져오거나 설정
    /// </summary>
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    #endregion

    #region 2.2 Properties - target

    /// <summary>
    /// 타겟 종류를 가져오거나 설정
    /// </summary>
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }

    /// <summary>
    /// 타겟 아이디 목록을 가져오거나 설정
    /// </summary>
    /// <value>
    /// 타겟 아이디 목록
    /// </value>
    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }
    #endregion

    #region 2.4 Properties - button command

    /// <summary>
    /// 엑셀내보내기 명령 속성을 가져오거나 설정
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // SetProperty returns false when the same command is assigned again, so the copy
            // happens only on a change; a QueryFilterVM assigned later does not pick up a command
            // already stored here.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }

    /// <summary>
    /// 조회 명령 속성을 가져오거나 설정
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }
    #endregion

    #endregion

    //***************************************************************
    // constructor/destructor
    //***************************************************************

    #region 3. Constructors and Destructor

    public AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        //debug...
        this.WhoAmI = "통신관리 수용가별 현황분석 파라미터 필터  DTO VM";

        // MainVM has to be set first because UserInfo is read through its AppConfig on the next
        // line.
        this.MainVM     = ViewModelMain.Instance;
        this.UserInfo   = this.MainVM.AppConfig.UserInfo;

        this.QueryFilterVM                  = new QueryFilterViewModel(null);
        var queryDateTime                   = DateTime.Now.StartOfDay();
        // Upper bound in days for the date range, passed as DayRangeMax below; the default range
        // of one month back up to the end of the previous day sits well inside it.
        const int _queryMaxDayByCommStatus  = 186;

        #region 3.1 기본 조회 필터 설정 - 통신관리 수용가별 현황분석
        // Dates are derived from StartOfDay of the current time: StartDate is one month earlier,
        // and EndDate is EndOfDay of the day before, so the current day is left out;
        // DateTimeRangeEnd gets the same value as EndDate.
        var queryFilterItemDate = new QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel(this)  // 통신관리 수용가별현황분석조회 필터 DTO VM
        {
            UseDateFixed = true,
            DayRangeMax  = _queryMaxDayByCommStatus,
            StartDate    = queryDateTime.AddMonths(-1),
            EndDate      = queryDateTime.AddDays(-1).EndOfDay(),
            DateTimeRangeEnd = queryDateTime.AddDays(-1).EndOfDay(),
            DateTitle           = Res.common_QueryPeriod,       // 조회기간
            QueryFilterGroupTitle = Res.common_QueryFilter,     // 조회필터
        };

        // Settings
        this.QueryFilterVM.MoreFilterHeight = 510;
        this.QueryFilterVM.QueryFilterItems.Add(queryFilterItemDate);
        // The date filter is added first and made the current item, so it is selected before the
        // other filters are appended.
        this.QueryFilterVM.CurrentQueryFilterItem = queryFilterItemDate;

        // These four filters are read from MainVM rather than created here.
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterBySuyonggaInfoVM);
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterByDistrictAndBlockVM);
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterByMeterUnitVM);
        this.QueryFilterVM.QueryFilterItems.Add(this.MainVM.QueryFilterByRemoteUnitVM);
        // Called after all five items are added, so the reset runs against the complete list.
        this.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);
        #endregion
    }

    //***************************************************************
    // functions
    //***************************************************************

    #region 4. Functions

    /// <inheritdoc />
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

	/// <summary>
	/// Adds nothing to the base load; loadParam and caller go straight through.
	/// </summary>
	public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
        return base.LoadAsync(loadParam, caller);
	}
    #endregion

    #endregion
}
