/*
 * Holds the filter state for a monthly billing reading listing. The constructor switches the base
 * filter into fixed-date mode and sets the start year and month to the current month. It fills the
 * tax-status choices from the TaxStatusCondition enum. Two integer bounds and a selected condition
 * complete the bindable state.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio;

/// <summary>
/// 월과금정례일지침출력 - peldabex 조회 필터 DTO VM
/// </summary>
public class QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region 의존성 주입

    public ViewModelMain MainVM { get; init; }

    #endregion

    /// <summary>
    /// 조회조건
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    #region Field

    private int _filterErrorMaxValue = 30;

    private int _filterErrorMinValue = 30;

    /// <summary>
    /// Stays null until the constructor assigns the enum values.
    /// </summary>
    private IEnumerable<TaxStatusCondition> _taxStatusConditions;

    /// <summary>
    /// Defaults to the enum's zero value until the user picks one.
    /// </summary>
    private TaxStatusCondition _selectedTaxStatusCondition;
    #endregion

    #region Property

    public int FilterErrorMaxValue
    {
        get { return _filterErrorMaxValue; }
        set { SetProperty(ref _filterErrorMaxValue, value); }
    }

    public int FilterErrorMinValue
    {
        get { return _filterErrorMinValue; }
        set { SetProperty(ref _filterErrorMinValue, value); }
    }

    public IEnumerable<TaxStatusCondition> TaxStatusConditions
    {
        get { return _taxStatusConditions; }
        set { SetProperty(ref _taxStatusConditions, value); }
    }

    public TaxStatusCondition SelectedTaxStatusCondition
    {
        get { return _selectedTaxStatusCondition; }
        set { SetProperty(ref _selectedTaxStatusCondition, value); }
    }
    #endregion

    public QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel(ViewModelBase parentViewModel = null)
        : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = "월과금정례일지침출력 - peldabex 조회 필터 DTO VM";

        MainVM = ViewModelMain.Instance;

        // Fixed-date mode is switched on before StartYear and StartMonth are set from the current
        // date.
        UseDateFixed = true;

        var now = DateTime.Now.StartOfDay();
        StartYear = now.Year;
        StartMonth = now.Month;

        // Uses the same enum-order listing as Enum.GetValues elsewhere.
        TaxStatusConditions = Enum.GetValues<TaxStatusCondition>();
    }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
