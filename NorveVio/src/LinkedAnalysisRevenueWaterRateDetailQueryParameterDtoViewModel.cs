/*
 * Builds the search conditions for the linked-analysis detail view. The constructor creates a
 * QueryFilterViewModel owned by this instance, adds one block-usage detail filter item with a
 * one-day default range and makes it current. Query and Excel-export commands set here are passed
 * on to that filter model, and BlockInfoDtoVM carries block info alongside the filter. Destroying
 * the instance requests disposal, which disposes the filter model and sets it to null.
 */
using LanvoRix;
using FensaTia;
using JalbeNex;
using SciChart.Charting;
using System;
using System.Threading.Tasks;

namespace NorveVio;

/// <summary>
/// 유수율분석 - 연계분석 상세내역 조회 조건 DTO 뷰모델
/// </summary>
public class LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    public LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "유수율 연계분석 파라미터 필터  DTO VM";
        MainVM = ViewModelMain.Instance;

        // The filter model must exist before the command setters run, because they pass commands
        // only into a filter model that is not null.
        QueryFilterVM = new QueryFilterViewModel(this);

        var now = DateTime.Now;
        var today = now.StartOfDay();

        // The default range starts one day before today and ends at the end of today. For example,
        // on the 15th it covers the 14th and the 15th.
        QueryFilterByBlockUsagedDetailStatusDtoViewModel dtByDateTimeBeginEnd = new QueryFilterByBlockUsagedDetailStatusDtoViewModel(this)
        {
            StartDate = today.AddDays(-1),      //이전 1일
            EndDate = today.EndOfDay()

            , DateTitle = "조회기준"
            , QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter
        };


        QueryFilterVM.QueryFilterItems.Add(dtByDateTimeBeginEnd);


        // The single added item becomes current, so the filter component opens with it selected.
        QueryFilterVM.CurrentQueryFilterItem = dtByDateTimeBeginEnd;


        //쿼리 기간 필터 기본 표시
        QueryFilterVM.HasMoreFilters = false;
    }
    #endregion


    #region << Property >>

    /// <summary>
    /// 메인 뷰모델
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 유수율분석 > 연계분석상세내역중, 필터 Component ViewModel Tab 리소스 그리드 전용 ViewModel
    /// </summary>
    private QueryFilterViewModel _queryFilterVM;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => this.SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// Holds the block info tied to these query parameters. Assignments raise change notification
    /// through SetProperty.
    /// </summary>
    private BlockInfoDtoViewModel _blockInfoDtoVM;
    /// <summary> 가로관 정보 </summary>
    public BlockInfoDtoViewModel BlockInfoDtoVM
    {
        get => _blockInfoDtoVM;
        set => this.SetProperty(ref _blockInfoDtoVM, value);
    }

    private System.Windows.Input.ICommand _excelExportCommand;
    public System.Windows.Input.ICommand ExcelExportCommand
    {
        get => _excelExportCommand;
        set
        {
            // The command is passed on only when SetProperty reports a change and QueryFilterVM is
            // not null. After disposal it is kept here only.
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
            // This follows the same rule as the export command: it is passed on only on change,
            // and only to a filter model that is not null.
            if (this.SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null) QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }

    #endregion



    /// <summary>
    /// The caller name is passed through explicitly so the base receives the outer caller's name
    /// instead of this method's.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.InitiaizeVM(caller);

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);

    public override void Destroyed()
    {
        // 마지막에 Dispose를 호출해 주자!
        base.Dispose();
        // Disposal is requested before the base destroy step.
        base.Destroyed();
    }


    #region << IDisposable >>

    /// <summary>
    /// disposedValue prevents a second disposal of the filter model, while base.Dispose(disposing)
    /// is called every time.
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
