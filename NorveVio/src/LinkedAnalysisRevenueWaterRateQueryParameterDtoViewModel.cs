/*
 * Builds the search conditions for the linked-analysis list screen. The constructor creates a
 * QueryFilterViewModel owned by this instance, adds one block-usage filter item with a one-month
 * default range and makes it current. It then fills that item's division list from the main view
 * model's customer-by-block tree and preselects the first division. Commands set here are passed
 * on to the filter model, and disposal tears that model down.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio;

/// <summary>
/// 유수율분석 - 연계분석 조회 검색조건 DTO 뷰모델
/// </summary>
public class LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel : ServiceBaseViewModel
{
    #region << Constructor >>
    public LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "유수율 연계분석 파라미터 필터  DTO VM";
        MainVM = ViewModelMain.Instance;

        // Created before anything else because the command setters pass commands only into a
        // filter model that is not null.
        QueryFilterVM = new QueryFilterViewModel(this);


        var now = DateTime.Now;
        var today = now.StartOfDay();

        // AddMonths(-1) clamps to the end of a shorter month. For example, March 31 gives the last
        // day of February, and the end is the end of today.
        QueryFilterByBlockUsagedStatusDtoViewModel dtByDateTimeBeginEnd = new QueryFilterByBlockUsagedStatusDtoViewModel(this)
        {
            StartDate = today.AddMonths(-1),      //이전 1달
            EndDate = today.EndOfDay()

            , DateTitle = "조회기준"
            , QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter
        };

        QueryFilterVM.QueryFilterItems.Add(dtByDateTimeBeginEnd);


        // The one added item is made current, so the filter component opens on it.
        QueryFilterVM.CurrentQueryFilterItem = dtByDateTimeBeginEnd;


        //쿼리 기간 필터 기본 표시
        QueryFilterVM.HasMoreFilters = false;

        // The collection constructor enumerates the child nodes right here. A child that is not a
        // TreeViewItemByDivisionInfoViewModel makes Cast throw during construction, and the chain
        // from MainVM must be populated first.
        dtByDateTimeBeginEnd.DivisionList = new System.Collections.ObjectModel.ObservableCollection<TreeViewItemByDivisionInfoViewModel>(MainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems
                                                                                                .Cast<TreeViewItemByDivisionInfoViewModel>());
        // FirstOrDefault leaves SelectedDidivison null when the block node has no children.
        // Otherwise the first division is preselected.
        dtByDateTimeBeginEnd.SelectedDidivison = dtByDateTimeBeginEnd.DivisionList.FirstOrDefault();
    }
    #endregion


    #region << Property >>

    /// <summary>
    /// 메인 뷰모델
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 유수율분석 > 연계분석중, 필터 Component ViewModel Tab 리소스 그리드 전용 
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
            // The command is passed on only when SetProperty reports a change and QueryFilterVM is
            // not null.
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
            // This follows the same rule as the export command. A filter model assigned later does
            // not receive the command until it is set again.
            if (this.SetProperty(ref _queryCommand, value))
            {
                if (QueryFilterVM != null) QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }

    #endregion



    /// <summary>
    /// The caller name is passed explicitly so the base sees the original caller rather than this
    /// override's name.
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
    /// The disposedValue guard keeps the filter model from being disposed twice.
    /// base.Dispose(disposing) runs on every call.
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
