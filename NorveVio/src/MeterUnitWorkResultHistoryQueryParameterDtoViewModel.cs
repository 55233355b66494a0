/*
 * Holds the query parameters for the meter work-result history screen. The constructor builds
 * QueryFilterVM with a date filter that defaults to the past seven days through the end of today.
 * It adds three filter VMs taken from ViewModelMain.Instance and creates the toggle filter VM.
 * Commands assigned later are forwarded to QueryFilterVM, which the constructor has already
 * created. Destroyed disposes QueryFilterVM and sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;

/// <summary>
/// 데이터 쿼리 조회에서 사용되는 VM(조회 파라미터)
/// </summary>
public class MeterUnitWorkResultHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region Fields

    private QueryFilterViewModel _queryFilterVM = default!;

    private TargetFilterType _targetFilter = TargetFilterType.미지정;

    private IEnumerable<int> _targetIdList = [];
    private MeterUnitWorkResultHistoryDtoViewModel? _toggleFilterVM;
    private ICommand _excelExportCommand = default!;
    private ICommand _queryCommand = default!;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel">부모 VM</param>
    public MeterUnitWorkResultHistoryQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 작업결과이력 파라미터 필터  DTO VM";

        // 인스턴스는 메뉴에서
        MainVM = ViewModelMain.Instance;

        // 화면단 초기화
        QueryFilterVM = new(this)
        {
            MoreFilterHeight = 340,
            Height = 105,
            NormalHeight = 105
        };

        #region '조회고급필터' 에서 사용될 ViewModel

        // 조회조건
        QueryFilterByMeterUnitWorkResultHistoryDtoViewModel queryFilter = new(this)
        {
            // 기간 nullable 해지에 따른 숨김 처리
            QueryFilterGroupTitle = "조회조건",
            DateTitle = string.Empty
        };

        // 정적으로 ‘종료일’은 ‘현재의 일자’를 설정하고 '시작일'은 ‘현재의 일자에서 7일을 차감’시킨 것으로 설정합니다.
        var now = DateTime.Now.StartOfDay();

        // now is today's start, so for day D StartDate is D-7 at 00:00 and EndDate is EndOfDay of
        // D, which covers eight calendar days.
        queryFilter.StartDate = now - TimeSpan.FromDays(7);
        queryFilter.EndDate = now.EndOfDay();
        // Overwrites the empty DateTitle and the group title from the initializer with localized
        // text.
        queryFilter.DateTitle = FensaTia.Localization.Res.common_RegisterStartEndDate;

        queryFilter.QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter;
        QueryFilterVM.QueryFilterItems.Add(queryFilter);
        // Selects the date filter as the current item, after it has been added to the collection.
        QueryFilterVM.CurrentQueryFilterItem = queryFilter;

        // 고급 쿼리필터에 미터단위 추가
        // checkBox 저장기능 안되는 문제로 인해 조회대상 조회상의정보 미터정보 VM 인스턴스생성 
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);

        QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByChargeInfoDtoVM);
        #endregion

        #region '토글 필터'에 사용될 ViewModel 
        // Created with this VM as parent, separate from the advanced filter items above.
        ToggleFilterVM = new(this);
        #endregion
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// 메뉴 VM
    /// </summary>
    public ViewModelMain MainVM { get; init; } = default!;

    /// <summary>
    /// 조회파라미터 VM
    /// </summary>
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// 조회대상
    /// </summary>
    public TargetFilterType TargetFilter
    {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }

    /// <summary>
    /// ‘조회대상의 ID’에 추가할 리스트
    /// </summary>
    public IEnumerable<int> TargetIdList
    {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }

    public MeterUnitWorkResultHistoryDtoViewModel? ToggleFilterVM
    {
        get => _toggleFilterVM;
        set => SetProperty(ref _toggleFilterVM, value);
    }

    /// <summary>
    /// 엑셀 내보내기 커맨드
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // Forwards the command to QueryFilterVM only when SetProperty reports a change. The
            // null check covers reads after Dispose has set QueryFilterVM to null.
            if (SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM is not null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }
    }

    /// <summary>
    /// 주고받은 쿼리 커맨드
    /// </summary>
    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            // Same forwarding rule as ExcelExportCommand: the query filter panel runs whatever
            // command is assigned here.
            if (SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM is not null)
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }
    }

    #endregion Properties

    #region Public Methods

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {        
        await base.LoadAsync(loadParam, caller);        
    }

    /// <summary>
    /// Releases this VM's own resources first, then runs the base teardown.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // The disposedValue guard keeps a second Dispose call from touching QueryFilterVM again,
        // but base.Dispose still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                // After this, QueryFilterVM reads as null even though it is declared non-nullable.
                // The command setters check for null because of this.
                QueryFilterVM = null;
            }
        }
        base.Dispose(disposing);
    }
    #endregion Public Methods
}
