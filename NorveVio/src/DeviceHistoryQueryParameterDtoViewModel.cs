/*
 * Builds the search conditions for the per-device history screen. The constructor creates a
 * QueryFilterViewModel owned by this instance, adds one date-range filter item and makes it
 * current. Query and Excel-export commands assigned here are passed on to that filter model, so
 * its controls run the owner's commands. Destroying the instance requests disposal, which disposes
 * the filter model and clears the reference.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 유수율분석 - 장비별이력조회 검색조건 DTO 뷰모델
/// </summary>
public class DeviceHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    public DeviceHistoryQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "장비별이력조회 파라미터 필터  DTO VM";
        MainVM = ViewModelMain.Instance;

        // The filter model is created first because the command setters pass commands on only to a
        // filter model that already exists.
        QueryFilterVM = new QueryFilterViewModel(this);

        //쿼리 기간 필터 기본 표시
        QueryFilterVM.HasMoreFilters = false;

        var now = DateTime.Now;
        var today = now.StartOfDay();

        // The default range starts seven days before today and ends at the end of today. For
        // example, on the 15th it covers the 8th through the 15th.
        QueryFilterByDateTimeBeginEndDtoViewModel dtByDateTimeBeginEnd = new QueryFilterByDateTimeBeginEndDtoViewModel(this)
        {
            StartDate = today.AddDays(-7),      //이전 7일
            EndDate = today.EndOfDay()
            , DateTitle = "조회기준"
            , UseDateFixed = true
            , QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter
        };

        QueryFilterVM.QueryFilterItems.Add(dtByDateTimeBeginEnd);


        // The only item added is made current, so the filter opens on it.
        QueryFilterVM.CurrentQueryFilterItem = dtByDateTimeBeginEnd;
    }
    #endregion


    #region << Property >>

    /// <summary>
    /// 메인 뷰모델
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 장비별이력조회 중, 필터 Component ViewModel Tab 리소스 그리드 전용 
    /// </summary>
    private QueryFilterViewModel _queryFilterVM;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => this.SetProperty(ref _queryFilterVM, value);
    }

    private System.Windows.Input.ICommand _excelExportCommand;
    public System.Windows.Input.ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // SetProperty reports whether the value changed. The command is passed on only then,
            // and not while QueryFilterVM is null, as it is after disposal.
            if (this.SetProperty(ref _excelExportCommand, value))
            {
                if (QueryFilterVM != null) QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }

    private System.Windows.Input.ICommand _queryCommand;
    public System.Windows.Input.ICommand QueryCommand
    {
        get => _queryCommand;
        set
        {
            if (this.SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null) QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }

    #endregion



    /// <summary>
    /// Passing caller on explicitly keeps the name of the member that called this override, rather
    /// than recording this override's own name.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.InitiaizeVM(caller);

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);

    public override void Destroyed()
    {
        // 마지막에 Dispose를 호출해 주자!
        base.Dispose();
        // Disposal is requested before the base destroy step runs.
        base.Destroyed();
    }


    #region << IDisposable >>

    /// <summary>
    /// The disposedValue check stops a second call from disposing the filter model again.
    /// base.Dispose(disposing) still runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                QueryFilterVM = null;
            }
        }

        base.Dispose(disposing);
    }
    #endregion
}
