/*
 * Builds the query-parameter side of the meter in/out inquiry screen. It holds one filter group
 * whose date range starts seven days before today, plus the search and Excel-export commands. The
 * constructor creates the QueryFilterViewModel, adds a single
 * QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel item to it, turns off extra filters
 * and selects that item. The two command setters pass each new command on to QueryFilterVM.
 * Destroyed disposes this object, which disposes and clears QueryFilterVM, before the base cleanup
 * runs.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using PellaRen;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;


namespace NorveVio;
public class MeterUnitResistInOutManagementQueryParameterDtoViewModel : ServiceBaseViewModel
{
    //========================================    
    #region [ Fields... ]

    private QueryFilterViewModel _queryFilterVM;

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

    private ICommand _excelExportCommand;

    private ICommand _queryCommand;

    #endregion _Fields

    //========================================

    //========================================    
    #region [ Properties... ]

    // Ctor...
    public MeterUnitResistInOutManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        this.WhoAmI = "계량기 자산관리 반입반출조회 파라미터 필터  DTO VM";
        MainVM = ViewModelMain.Instance;
        // QueryFilterVM is created first so that the filter item can be added to its
        // QueryFilterItems. Both objects take this instance as their parent.
        this.QueryFilterVM = new QueryFilterViewModel(this);

        // 단일 데이터 관리를 위한 Filter
        var singleQueryFilter = new QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel(this);
        // This title is replaced by the localized resource assigned further down, so only the
        // later value remains.
        singleQueryFilter.QueryFilterGroupTitle = "조회조건";
        singleQueryFilter.DateTitle = "반입/반출 등록일";
        var today = DateTime.Now.StartOfDay();
        // StartDate is seven days before today's StartOfDay value, so it is the 8th when today is
        // the 15th. EndDate applies EndOfDay to that same base date.
        singleQueryFilter.StartDate = today - TimeSpan.FromDays(7);
        singleQueryFilter.EndDate = today.EndOfDay();
        singleQueryFilter.QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter;


        // The item is added before it is made current, so CurrentQueryFilterItem points at an
        // entry already in the list.
        this.QueryFilterVM.QueryFilterItems.Add(singleQueryFilter);

        // 추가 조회조건 없음
        this.QueryFilterVM.HasMoreFilters = false;

        // 단일조회 기본 선택
        QueryFilterVM.CurrentQueryFilterItem = singleQueryFilter;
    }

    public ViewModelMain MainVM { get; init; }

    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set => SetProperty(ref _selectedSuyongga, value);
    }

    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // The command is passed on only when SetProperty reports a change and QueryFilterVM
            // exists. A QueryFilterVM assigned later does not receive a command already stored
            // here.
            if (SetProperty(ref _excelExportCommand, value))
            {
                // 쿼리 측에도 ExcelExportCommand 연결
                if (this.QueryFilterVM != null)
                {
                    this.QueryFilterVM.ExcelExportCommand = this._excelExportCommand;
                }
            }
        }
    }

    public ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            // Follows the same forwarding rule as ExcelExportCommand.
            if (SetProperty(ref _queryCommand, value))
            {
                // 쿼리 측에도 QueryCommand 연결
                if (this.QueryFilterVM != null)
                {
                    this.QueryFilterVM.QueryCommand = this._queryCommand;
                }
            }
        }
    }

    #endregion _Properties
    //========================================

    //========================================
    #region [ Methods... ]
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }


    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    #endregion _Method


    //========================================
    #region [ Disposable ]

    public override void Destroyed()
    {
        // QueryFilter 리소스 해제
        Dispose();

        // 상위 클래스 리소스 해제
        base.Destroyed();
    }

    /// <summary>
    /// Cleans up QueryFilterVM only while disposedValue is false and disposing is true.
    /// base.Dispose is called in every case.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                // Clearing the reference means any later command assignment skips forwarding
                // because of the null check in the setters.
                QueryFilterVM = null;
            }
        }

        base.Dispose(disposing);
    }

    #endregion Disposable
    //========================================
}
