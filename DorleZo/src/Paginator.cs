/*
 * Provides a page-navigation control whose state lives in dependency properties and whose moves
 * are sent out through QueryCommand. Setting ItemsSourceTotal sets TotalItemsCount to the item
 * count, and a change to that count or to ItemsPerPageCount recomputes TotalPagesCount. Once the
 * template is applied, PageMoveCommand takes a boxed PageMoveType, checks it with
 * CanExcutePageMoveCommand, works out TargetPageIndex and passes a PaginationQueryItemViewModel to
 * QueryCommand. That model carries the current and target pages, the page size and
 * QueryItemPayload. The control reads CurrentPageIndex but does not advance it; it only resets it
 * to 1 when it is out of range.
 */
using LanvoRix;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DorleZo;

public class Paginator : Selector
{
    #region DependencyProperty

    /// <summary>
    /// A change to this collection updates TotalItemsCount, which in turn recomputes
    /// TotalPagesCount.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceTotalProperty =
        DependencyProperty.Register(nameof(ItemsSourceTotal), typeof(IEnumerable), typeof(Paginator),
            new FrameworkPropertyMetadata(null, OnItemsSourceTotalChanged));
    public static readonly DependencyProperty TotalItemsCountProperty =
        DependencyProperty.Register(nameof(TotalItemsCount), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(0, OnTotalItemsCountChanged));
    /// <summary>
    /// Page size, defaulting to 100; setting it to zero makes RefreshTotalPagesCount throw from
    /// inside the change callback, so the exception comes out of the SetValue call that set it.
    /// </summary>
    public static readonly DependencyProperty ItemsPerPageCountProperty =
        DependencyProperty.Register(nameof(ItemsPerPageCount), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(100, OnItemsPerPageCountChanged));
    /// <summary>
    /// Starts at 1 until a count change recomputes it; an item count of 0 yields 0 pages.
    /// </summary>
    public static readonly DependencyProperty TotalPagesCountProperty =
        DependencyProperty.Register(nameof(TotalPagesCount), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(1, OnTotalPagesCountChanged));

    /// <summary>
    /// Pages are numbered from 1; CanExcutePageMoveCommand resets values outside 1..TotalPagesCount
    /// to 1.
    /// </summary>
    public static readonly DependencyProperty CurrentPageIndexProperty =
        DependencyProperty.Register(nameof(CurrentPageIndex), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(1, OnCurrentPageIndexChanged));
    /// <summary>
    /// The move logic writes the page a request should load here, and it is then passed to
    /// QueryCommand.
    /// </summary>
    public static readonly DependencyProperty TargetPageIndexProperty =
        DependencyProperty.Register(nameof(TargetPageIndex), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(0));

    /// <summary>
    /// Used only by the DesignatedPage move while IsDesignatedPaginationEnabled is true; the
    /// default 0 lies outside the valid range, so that move is refused until a page is set.
    /// </summary>
    public static readonly DependencyProperty DesignatedPageIndexProperty =
        DependencyProperty.Register(nameof(DesignatedPageIndex), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(0, OnDesignatedPageIndexChanged));

    public static readonly DependencyProperty IsUnitPaginationEnabledProperty =
        DependencyProperty.Register(nameof(IsUnitPaginationEnabled), typeof(bool), typeof(Paginator),
            new FrameworkPropertyMetadata(false, OnIsUnitPaginationEnabledChanged));
    /// <summary>
    /// Step size, defaulting to 20, used by the PreviousUnitPage and NextUnitPage moves.
    /// </summary>
    public static readonly DependencyProperty UnitPaginationPageCountProperty =
        DependencyProperty.Register(nameof(UnitPaginationPageCount), typeof(int), typeof(Paginator),
            new FrameworkPropertyMetadata(20, OnUnitPaginationPageCountChanged));

    public static readonly DependencyProperty IsDesignatedPaginationEnabledProperty =
        DependencyProperty.Register(nameof(IsDesignatedPaginationEnabled), typeof(bool), typeof(Paginator),
            new FrameworkPropertyMetadata(false, OnIsDesignatedPaginationEnabledChanged));

    public static readonly DependencyProperty QueryItemPayloadTypeProperty =
        DependencyProperty.Register(nameof(QueryItemPayloadType), typeof(Type), typeof(Paginator),
            new FrameworkPropertyMetadata(null, OnQueryItemPayloadTypeChanged));
    public static readonly DependencyProperty QueryItemPayloadProperty =
        DependencyProperty.Register(nameof(QueryItemPayload), typeof(object), typeof(Paginator),
            new FrameworkPropertyMetadata(null, OnQueryItemPayloadChanged));
    public static readonly DependencyProperty QueryCommandProperty =
        DependencyProperty.Register(nameof(QueryCommand), typeof(ICommand), typeof(Paginator),
            new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Typed as the concrete RelayCommand&lt;object&gt; so the change callbacks can call
    /// NotifyCanExecuteChanged on it.
    /// </summary>
    public static readonly DependencyProperty PageMoveCommandProperty =
        DependencyProperty.Register(nameof(PageMoveCommand), typeof(RelayCommand<object>), typeof(Paginator),
            new FrameworkPropertyMetadata(null));

    public static readonly DependencyProperty HighlightTextBrushProperty =
        DependencyProperty.Register(nameof(HighlightTextBrush), typeof(Brush), typeof(Paginator),
            new FrameworkPropertyMetadata(Brushes.Red));
    public static readonly DependencyProperty IsIntactProperty =
        DependencyProperty.Register(nameof(IsIntact), typeof(bool), typeof(Paginator),
            new FrameworkPropertyMetadata(true, OnIsIntactChanged));
    public static readonly DependencyProperty PaginationInfoToolTipProperty =
        DependencyProperty.Register(nameof(PaginationInfoToolTip), typeof(string), typeof(Paginator),
            new FrameworkPropertyMetadata(null));
    public static readonly DependencyProperty PaginationInfoProperty =
        DependencyProperty.Register(nameof(PaginationInfo), typeof(string), typeof(Paginator),
            new FrameworkPropertyMetadata(null));
    public static readonly DependencyProperty PaginationInfoDisplayProperty =
        DependencyProperty.Register(nameof(PaginationInfoDisplay), typeof(string), typeof(Paginator),
            new FrameworkPropertyMetadata(null));
    public static readonly DependencyProperty IsPaginationInfoVisibleProperty =
        DependencyProperty.Register(nameof(IsPaginationInfoVisible), typeof(bool), typeof(Paginator),
            new FrameworkPropertyMetadata(false));
    /// <summary>
    /// When false, every move request is refused before any page checks run.
    /// </summary>
    public static readonly DependencyProperty IsPaginationEnabledProperty =
        DependencyProperty.Register(nameof(IsPaginationEnabled), typeof(bool), typeof(Paginator),
            new FrameworkPropertyMetadata(true));

    #endregion

    static Paginator()
    {
        // Points the default style key at this type, so the theme style keyed by Paginator
        // supplies the template.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(Paginator), new FrameworkPropertyMetadata(typeof(Paginator)));
    }

    #region AccessPort

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // A new command is created each time the template is applied, and until then the property
        // is null, which is why the callbacks use ?. on it. No can-execute delegate is passed, so
        // the range checks run inside OnExcutePageMoveCommand.
        PageMoveCommand = new RelayCommand<object>(OnExcutePageMoveCommand);
    }

    protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
    {
        base.OnItemsSourceChanged(oldValue, newValue);
    }
    #endregion

    #region DP Impl.
    /// <summary>
    /// Holds a full item set separate from ItemsSource, and only its count is used here.
    /// </summary>
    public IEnumerable ItemsSourceTotal
    {
        get { return (IEnumerable)GetValue(ItemsSourceTotalProperty); }
        set { SetValue(ItemsSourceTotalProperty, value); }
    }
    private static void OnItemsSourceTotalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        var itemsSourceTotal = e.NewValue as IEnumerable;
        if (@this is not null && itemsSourceTotal is not null)
        {
            // Count() here is the non-generic IEnumerable extension from the imported
            // LanvoRix namespace. A null collection leaves TotalItemsCount unchanged.
            @this.TotalItemsCount = itemsSourceTotal.Count();
        }
    }

    public int TotalItemsCount
    {
        get { return (int)GetValue(TotalItemsCountProperty); }
        set { SetValue(TotalItemsCountProperty, value); }
    }
    private static void OnTotalItemsCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int totalItemsCount = (int)e.NewValue;
        if (@this is not null)
        {
            // Recomputes the page count from the new item count and the current page size; WPF
            // runs this callback only when the value actually changes, so setting the same count
            // again does not recompute.
            @this.RefreshTotalPagesCount(totalItemsCount, @this.ItemsPerPageCount);
        }
    }

    public int ItemsPerPageCount
    {
        get { return (int)GetValue(ItemsPerPageCountProperty); }
        set { SetValue(ItemsPerPageCountProperty, value); }
    }
    private static void OnItemsPerPageCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int itemsPerPageCount = (int)e.NewValue;
        if (@this is not null)
        {
            // The same recomputation from the page-size side: for example, 250 items at 50 per
            // page gives 5 pages.
            @this.RefreshTotalPagesCount(@this.TotalItemsCount, itemsPerPageCount);
        }
    }

    public int TotalPagesCount
    {
        get { return (int)GetValue(TotalPagesCountProperty); }
        set { SetValue(TotalPagesCountProperty, value); }
    }
    private static void OnTotalPagesCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int totalPagesCount = (int)e.NewValue;
        if(@this is not null)
        {
        }
    }

    public int CurrentPageIndex
    {
        get { return (int)GetValue(CurrentPageIndexProperty); }
        set { SetValue(CurrentPageIndexProperty, value); }
    }
    private static void OnCurrentPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int currentPageIndex = (int)e.NewValue;
        if (@this is not null)
        {
            // Asks bound controls to query again whether a move can run, since move availability
            // depends on the current page.
            @this.PageMoveCommand?.NotifyCanExecuteChanged();
        }
    }

    public int TargetPageIndex
    {
        get { return (int)GetValue(TargetPageIndexProperty); }
        set { SetValue(TargetPageIndexProperty, value); }
    }
    private static void OnTargetPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int targetPageIndex = (int)e.NewValue;
        if (@this is not null)
        {
            @this.PageMoveCommand?.NotifyCanExecuteChanged();
        }
    }

    public int DesignatedPageIndex
    {
        get { return (int)GetValue(DesignatedPageIndexProperty); }
        set { SetValue(DesignatedPageIndexProperty, value); }
    }
    private static void OnDesignatedPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int designatedPageIndex = (int)e.NewValue;
        if (@this is not null)
        {
        }
    }

    public bool IsUnitPaginationEnabled
    {
        get { return (bool)GetValue(IsUnitPaginationEnabledProperty); }
        set { SetValue(IsUnitPaginationEnabledProperty, value); }
    }
    private static void OnIsUnitPaginationEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        bool isUnitPaginationEnabled = (bool)e.NewValue;
        if (@this is not null)
        {
        }
    }
    public int UnitPaginationPageCount
    {
        get { return (int)GetValue(UnitPaginationPageCountProperty); }
        set { SetValue(UnitPaginationPageCountProperty, value); }
    }
    private static void OnUnitPaginationPageCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        int unitPaginationPageCount = (int)e.NewValue;
        if (@this is not null)
        {
        }
    }

    public bool IsDesignatedPaginationEnabled
    {
        get { return (bool)GetValue(IsDesignatedPaginationEnabledProperty); }
        set { SetValue(IsDesignatedPaginationEnabledProperty, value); }
    }
    private static void OnIsDesignatedPaginationEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        bool isDesignatedPaginationEnabled = (bool)e.NewValue;
        if (@this is not null)
        {
        }
    }

    public Type QueryItemPayloadType
    {
        get { return (Type)GetValue(QueryItemPayloadTypeProperty); }
        set { SetValue(QueryItemPayloadTypeProperty, value); }
    }
    private static void OnQueryItemPayloadTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        Type queryItemPayloadType = (Type)e.NewValue;
        if (@this is not null)
        {
        }
    }
    public object QueryItemPayload
    {
        get { return GetValue(QueryItemPayloadProperty); }
        set { SetValue(QueryItemPayloadProperty, value); }
    }
    private static void OnQueryItemPayloadChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        object? queryItemPayload = e.NewValue;
        if (@this is not null)
        {
        }
    }
    public ICommand QueryCommand
    {
        get { return (ICommand)GetValue(QueryCommandProperty); }
        set { SetValue(QueryCommandProperty, value); }
    }
    /// <summary>
    /// The setter is private, and only OnApplyTemplate assigns the command.
    /// </summary>
    public RelayCommand<object> PageMoveCommand
    {
        get { return (RelayCommand<object>)GetValue(PageMoveCommandProperty); }
        private set { SetValue(PageMoveCommandProperty, value); }
    }

    public Brush HighlightTextBrush
    {
        get { return (Brush)GetValue(HighlightTextBrushProperty); }
        set { SetValue(HighlightTextBrushProperty, value); }
    }
    public bool IsIntact
    {
        get { return (bool)GetValue(IsIntactProperty); }
        set { SetValue(IsIntactProperty, value); }
    }
    private static void OnIsIntactChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = d as Paginator;
        bool isIntact = (bool)e.NewValue;
        if (@this is not null)
        {
            // A change here also prompts PageMoveCommand to be queried again.
            @this.PageMoveCommand?.NotifyCanExecuteChanged();
        }
    }
    public string PaginationInfoToolTip
    {
        get { return (string)GetValue(PaginationInfoToolTipProperty); }
        set { SetValue(PaginationInfoToolTipProperty, value); }
    }
    public string PaginationInfo
    {
        get { return (string)GetValue(PaginationInfoProperty); }
        set { SetValue(PaginationInfoProperty, value); }
    }
    public string PaginationInfoDisplay
    {
        get { return (string)GetValue(PaginationInfoDisplayProperty); }
        set { SetValue(PaginationInfoDisplayProperty, value); }
    }
    public bool IsPaginationInfoVisible
    {
        get { return (bool)GetValue(IsPaginationInfoVisibleProperty); }
        set { SetValue(IsPaginationInfoVisibleProperty, value); }
    }
    public bool IsPaginationEnabled
    {
        get { return (bool)GetValue(IsPaginationEnabledProperty); }
        set { SetValue(IsPaginationEnabledProperty, value); }
    }
    #endregion

    #region Func.

    #region Pagination Func.
    /// <summary>
    /// Decides whether a move of the given PageMoveType may run, and obj must be a boxed
    /// PageMoveType or the cast throws. It is not a pure check, because it can reset
    /// CurrentPageIndex and set TargetPageIndex.
    /// </summary>
    protected virtual bool CanExcutePageMoveCommand(object obj)
    {
        bool canMove(PageMoveType moveType)
        {
            bool @out = false;
            // An out-of-range current page, for example 0, or 5 with 3 pages, is reset to 1 and
            // this request is refused; with 0 total pages even index 1 counts as out of range.
            if (CurrentPageIndex < 1 || CurrentPageIndex > TotalPagesCount)
            {
                CurrentPageIndex = 1;
                return @out;
            }
            // With 0 or 1 pages there is nowhere to move.
            if (TotalPagesCount <= 1)
            {
                return @out;
            }
            switch (moveType)
            {
                case PageMoveType.FirstPage:
                    {
                        // First and last record their target here already, and the execute step
                        // sets the same value again.
                        TargetPageIndex = 1;
                        if (CurrentPageIndex <= 1)
                        {
                            @out = false;
                        }
                        else
                        {
                            @out = true;
                        }
                        break;
                    }
                case PageMoveType.LastPage:
                    {
                        TargetPageIndex = TotalPagesCount;
                        if (CurrentPageIndex >= TotalPagesCount)
                        {
                            @out = false;
                        }
                        else
                        {
                            @out = true;
                        }
                        break;
                    }
                case PageMoveType.PreviousPage:
                    {
                        // Previous is allowed only from page 2 upward; for example, a current page
                        // of 1 gives 0 and is refused.
                        if (CurrentPageIndex - 1 > 0)
                        {
                            @out = true;
                        }
                        else
                        {
                            @out = false;
                        }
                        break;
                    }
                case PageMoveType.NextPage:
                    {
                        if (CurrentPageIndex + 1 <= TotalPagesCount)
                        {
                            @out = true;
                        }
                        else
                        {
                            @out = false;
                        }
                        break;
                    }
                case PageMoveType.PreviousUnitPage:
                    {
                        // Unit moves pass whenever at least one page exists in that direction,
                        // even if the full step would overshoot; the execute step then clamps to
                        // the first or last page.
                        if (CurrentPageIndex - 1 > 0)
                        {
                            @out = true;
                        }
                        else
                        {
                            @out = false;
                        }
                        break;
                    }
                case PageMoveType.NextUnitPage:
                    {
                        if (CurrentPageIndex + 1 <= TotalPagesCount)
                        {
                            @out = true;
                        }
                        else
                        {
                            @out = false;
                        }
                        break;
                    }
                case PageMoveType.DesignatedPage:
                    {
                        if (IsDesignatedPaginationEnabled)
                        {
                            var goal = DesignatedPageIndex;
                            // The goal must differ from the current page and lie in
                            // 1..TotalPagesCount; for example, goal 4 with current 2 and 5 pages
                            // passes, but goal 6 does not.
                            if (CurrentPageIndex != goal && goal > 0 && goal <= TotalPagesCount)
                            {
                                @out = true;
                            }
                            else
                            {
                                @out = false;
                            }
                        }
                        else
                        {
                            @out = false;
                        }
                        break;
                    }
            }
            // A move type without a case above, such as InitPage, keeps the initial false.
            return @out;
        }
        // The cast runs before the enabled check, so an argument that is not a PageMoveType throws
        // even when pagination is off.
        var moveType = (PageMoveType)obj;
        if (!IsPaginationEnabled)
        {
            return false;
        }
        return canMove(moveType);
    }
    protected virtual void OnExcutePageMoveCommand(object obj)
    {
        try
        {
            // Everything below, including the guard, runs inside the try, so a bad argument or a
            // null QueryCommand is logged as an error instead of reaching the caller.
            var moveType = (PageMoveType)obj;
            LogUtil.AddLog($"Paginator Move Request:{moveType}");
            // The execute delegate applies the guard itself, because the command was built without
            // a can-execute delegate.
            if (!CanExcutePageMoveCommand(obj))
            {
                return;
            }
            switch (moveType)
            {
                case PageMoveType.InitPage:
                    {
                        TargetPageIndex = 1;
                        break;
                    }
                case PageMoveType.FirstPage:
                    {
                        TargetPageIndex = 1;
                        // Repeats the guard's test; CurrentPageIndex is not changed anywhere in
                        // this method.
                        if (CurrentPageIndex <= 1)
                        {
                            return;
                        }
                        break;
                    }
                case PageMoveType.LastPage:
                    {
                        TargetPageIndex = TotalPagesCount;
                        if (CurrentPageIndex >= TotalPagesCount)
                        {
                            return;
                        }
                        break;
                    }
                case PageMoveType.PreviousPage:
                    {
                        var tmp = CurrentPageIndex - 1;
                        if (tmp > 0)
                        {
                            TargetPageIndex = tmp;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
                case PageMoveType.NextPage:
                    {
                        var tmp = CurrentPageIndex + 1;
                        if (tmp <= TotalPagesCount)
                        {
                            TargetPageIndex = tmp;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
                case PageMoveType.PreviousUnitPage:
                    {
                        // Steps back by UnitPaginationPageCount and clamps to page 1: with 20 per
                        // unit, current 25 gives 5, current 15 gives -5 so page 1 is taken, and
                        // current 1 stops here.
                        var tmp = CurrentPageIndex - UnitPaginationPageCount;
                        if (tmp > 0)
                        {
                            TargetPageIndex = tmp;
                        }
                        else if (CurrentPageIndex > 1)
                        {
                            TargetPageIndex = 1;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
                case PageMoveType.NextUnitPage:
                    {
                        // Steps forward and clamps to the last page: with 20 per unit and 30
                        // pages, current 5 gives 25, while current 15 gives 35 so page 30 is
                        // taken.
                        var tmp = CurrentPageIndex + UnitPaginationPageCount;
                        if (tmp <= TotalPagesCount)
                        {
                            TargetPageIndex = tmp;
                        }
                        else if (CurrentPageIndex < TotalPagesCount)
                        {
                            TargetPageIndex = TotalPagesCount;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
                case PageMoveType.DesignatedPage:
                    {
                        if (IsDesignatedPaginationEnabled)
                        {
                            var tmp = DesignatedPageIndex;
                            // Like the CanExecute check, this compares against CurrentPageIndex.
                            if (CurrentPageIndex != tmp && tmp > 0 && tmp <= TotalPagesCount)
                            {
                                TargetPageIndex = tmp;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
            }

            // The request carries the move type, the unchanged current page, the computed target,
            // the page size and the caller's payload; this method does not set CurrentPageIndex to
            // the target.
            var queryItem = new PaginationQueryItemViewModel<object>(moveType, CurrentPageIndex, TargetPageIndex, ItemsPerPageCount, QueryItemPayload);
            // A null QueryCommand throws here, and the catch below handles it.
            QueryCommand.Execute(queryItem);
        }
        catch (Exception e)
        {
            // The exception is logged with its type, message and stack trace and not rethrown, so
            // a failed move leaves only the TargetPageIndex or CurrentPageIndex values already
            // written.
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region func.
    /// <summary>
    /// Computes the ceiling of totalItemsCount / itemsPerPageCount, stores it in TotalPagesCount
    /// and returns it; the int arguments become doubles so the division keeps its fraction.
    /// </summary>
    int RefreshTotalPagesCount(double totalItemsCount, double itemsPerPageCount)
    {
        if (itemsPerPageCount == 0) throw new ArgumentException("Cannot Be ZERO!", nameof(itemsPerPageCount));

        // Whole pages plus one for any remainder: 250 items at 100 per page gives 2 + 1 = 3, 200
        // gives 2 + 0 = 2, and 0 gives 0.
        TotalPagesCount = (int)(totalItemsCount / itemsPerPageCount) + ((totalItemsCount % itemsPerPageCount) > 0 ? 1 : 0);

        return TotalPagesCount;
    }
    #endregion
    #endregion
}
