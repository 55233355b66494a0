/*
 * Runs a WPF filter panel that exposes dependency properties for visibility flags, the filter
 * summary text and two command/parameter pairs a host binds to. On Loaded it caches the
 * DataContext as a QueryFilterViewModel and caches the ScrollViewer that is the first visual child
 * of FilterItemsControl. It then pins that ScrollViewer to the top with vertical scrolling
 * disabled. Hover, leave, query and export handlers change the cached view model's
 * ShowMoreFilters, while clicking a plain Button flips this control's own ShowMoreFilters
 * property. Query and export clicks also forward to the bound commands with their parameters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio;

public partial class UcFilteredQuery : UserControl
{
    /// <summary>
    /// Defaults to true; ShowMoreButton_Click scrolls the filter list to the top only while this is
    /// true.
    /// </summary>
    public static readonly DependencyProperty HasMoreFiltersProperty =
        DependencyProperty.Register("HasMoreFilters", typeof(bool), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(true));

    /// <summary>
    /// This control's own flag, defaulting to false; only a plain Button click in
    /// ShowMoreButton_Click flips it, separate from the view model's ShowMoreFilters.
    /// </summary>
    public static readonly DependencyProperty ShowMoreFiltersProperty =
        DependencyProperty.Register("ShowMoreFilters", typeof(bool), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty IsVisibleSelectedFiltersProperty =
        DependencyProperty.Register("IsVisibleSelectedFilters", typeof(bool), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(false));

    public static readonly DependencyProperty IsVisibleQueryActionProperty =
        DependencyProperty.Register("IsVisibleQueryAction", typeof(bool), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(true));

    public static readonly DependencyProperty IsVisibleExcelExportProperty =
        DependencyProperty.Register("IsVisibleExcelExport", typeof(bool), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(true));

    /// <summary>
    /// This default string is what shows until a host sets or binds a value.
    /// </summary>
    public static readonly DependencyProperty SelectedFiltersProperty =
        DependencyProperty.Register("SelectedFilters", typeof(string), typeof(UcFilteredQuery), new FrameworkPropertyMetadata("A,B,C,...D"));

    /// <summary>
    /// Null by default; QueryBtn_Click calls it through ?., so with nothing bound a click only
    /// collapses the view model's filters.
    /// </summary>
    public static readonly DependencyProperty RunQueryCommandProperty =
        DependencyProperty.Register("RunQueryCommand", typeof(ICommand), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Passed unchanged to RunQueryCommand.Execute; CanExecute is not consulted by the click
    /// handler.
    /// </summary>
    public static readonly DependencyProperty RunQueryCommandParameterProperty =
        DependencyProperty.Register("RunQueryCommandParameter", typeof(object), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(null));

    public static readonly DependencyProperty ExcelExportCommandProperty =
        DependencyProperty.Register("ExcelExportCommand", typeof(ICommand), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(null));

    public static readonly DependencyProperty ExcelExportCommandParameterProperty =
        DependencyProperty.Register("ExcelExportCommandParameter", typeof(object), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// The status chips shown under the filters: the screen's QueryParameterVM.ToggleFilterVM,
    /// read from the host's DataContext (the screen view model that hands this control its
    /// QueryParameterVM.QueryFilterVM).
    /// </summary>
    public static readonly DependencyProperty ToggleFilterProperty =
        DependencyProperty.Register("ToggleFilter", typeof(object), typeof(UcFilteredQuery), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Set on Loaded; stays null when the DataContext is not a QueryFilterViewModel, and then every
    /// handler skips the view-model update.
    /// </summary>
    private QueryFilterViewModel? _dataContextVM;
    /// <summary>
    /// Null until Loaded finds a ScrollViewer as FilterItemsControl's first visual child; every use
    /// is null-checked.
    /// </summary>
    private ScrollViewer? _filterItemsControlScrollViewer;

    public UcFilteredQuery()
    {
        // In design mode neither the markup nor the ToggleFilter binding is set up.
        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        InitializeComponent();
        // The binding goes through the DataContext of the nearest ancestor FrameworkElement, so it
        // resolves only once the control is in a tree; if any step of the path is missing,
        // ToggleFilter keeps its null default.
        SetBinding(ToggleFilterProperty, new Binding("DataContext.QueryParameterVM.ToggleFilterVM")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(FrameworkElement), 1)
        });
    }
    /// <summary>
    /// Adds nothing beyond the base template handling.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
    }
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // The as cast yields null for any other DataContext type instead of throwing.
            _dataContextVM = DataContext as QueryFilterViewModel;

            // FilterItemsControl의 ScrollViewer 참조 캐시 저장
            if (VisualTreeHelper.GetChildrenCount(FilterItemsControl) > 0)
            {
                // The child-count check above keeps GetChild from failing when no template is
                // applied yet; if the first child is not a ScrollViewer the cast gives null and
                // scrolling is skipped.
                _filterItemsControlScrollViewer = VisualTreeHelper.GetChild(FilterItemsControl, 0) as ScrollViewer;
                if (_filterItemsControlScrollViewer != null)
                {
                    _filterItemsControlScrollViewer.ScrollToTop();
                    // Scrolling to the top first means the disabled scroll bar leaves the first
                    // rows of filters in view.
                    _filterItemsControlScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception is logged with its type, message and stack trace and then swallowed,
            // so a Loaded failure does not propagate.
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
        }
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
    }


    public bool HasMoreFilters
    {
        get { return (bool)GetValue(HasMoreFiltersProperty); }
        set { SetValue(HasMoreFiltersProperty, value); }
    }

    public bool ShowMoreFilters
    {
        get { return (bool)GetValue(ShowMoreFiltersProperty); }
        set { SetValue(ShowMoreFiltersProperty, value); }
    }

    public bool IsVisibleSelectedFilters
    {
        get { return (bool)GetValue(IsVisibleSelectedFiltersProperty); }
        set { SetValue(IsVisibleSelectedFiltersProperty, value); }
    }

    public bool IsVisibleQueryAction
    {
        get { return (bool)GetValue(IsVisibleQueryActionProperty); }
        set { SetValue(IsVisibleQueryActionProperty, value); }
    }

    public bool IsVisibleExcelExport
    {
        get { return (bool)GetValue(IsVisibleExcelExportProperty); }
        set { SetValue(IsVisibleExcelExportProperty, value); }
    }

    public string SelectedFilters
    {
        get { return (string)GetValue(SelectedFiltersProperty); }
        set { SetValue(SelectedFiltersProperty, value); }
    }

    public ICommand RunQueryCommand
    {
        get { return (ICommand)GetValue(RunQueryCommandProperty); }
        set { SetValue(RunQueryCommandProperty, value); }
    }

    public object RunQueryCommandParameter
    {
        get { return GetValue(RunQueryCommandParameterProperty); }
        set { SetValue(RunQueryCommandParameterProperty, value); }
    }

    public ICommand ExcelExportCommand
    {
        get { return (ICommand)GetValue(ExcelExportCommandProperty); }
        set { SetValue(ExcelExportCommandProperty, value); }
    }

    public object ExcelExportCommandParameter
    {
        get { return GetValue(ExcelExportCommandParameterProperty); }
        set { SetValue(ExcelExportCommandParameterProperty, value); }
    }

    public object ToggleFilter
    {
        get { return GetValue(ToggleFilterProperty); }
        set { SetValue(ToggleFilterProperty, value); }
    }

    /// <summary>
    /// The sender's type picks the branch. ToggleButton and Button both derive from ButtonBase but
    /// not from each other, so only one branch runs for a given sender. For example, with
    /// ShowMoreFilters false and HasMoreFilters true, a Button click sets ShowMoreFilters to true
    /// and scrolls the cached viewer to the top.
    /// </summary>
    private void ShowMoreButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is ToggleButton toggleButton && HasMoreFilters)
        {
            // A ToggleButton sender leaves ShowMoreFilters unchanged and only resets scrolling
            // when it becomes checked.
            if (toggleButton.IsChecked == true)
            {
                _filterItemsControlScrollViewer?.ScrollToTop();
            }
        }

        if (sender is Button)
        {
            ShowMoreFilters = !ShowMoreFilters;

            if (HasMoreFilters)
            {
                // The scroll happens only when Loaded managed to cache the ScrollViewer.
                if (HasMoreFilters && _filterItemsControlScrollViewer != null)
                {
                    _filterItemsControlScrollViewer.ScrollToTop();
                }
            }

        }
    }

    /// <summary>
    /// The view model's expanded state is collapsed before the query runs, and the command still
    /// runs when no view model was cached.
    /// </summary>
    private void QueryBtn_Click(object sender, RoutedEventArgs e)
    {
        if(_dataContextVM != null)
        {
            _dataContextVM.ShowMoreFilters = false;
        }

        // The null-conditional call makes a click a no-op for the command when RunQueryCommand is
        // unbound.
        RunQueryCommand?.Execute(RunQueryCommandParameter);
    }

    /// <summary>
    /// Follows the same steps as QueryBtn_Click: collapse the filters, then run the bound export
    /// command if one is set.
    /// </summary>
    private void ExcelExportBtn_Click(object sender, RoutedEventArgs e)
    {
        if (_dataContextVM != null)
        {
            _dataContextVM.ShowMoreFilters = false;
        }

        ExcelExportCommand?.Execute(ExcelExportCommandParameter);
    }

    /// <summary>
    /// Hovering the button opens the extra filters through the view model, not through this
    /// control's own ShowMoreFilters property.
    /// </summary>
    private void ShowMoreButton_MouseEnter(object sender, MouseEventArgs e)
    {
        if (_dataContextVM != null)
        {
            _dataContextVM.ShowMoreFilters = true;
        }
    }

    /// <summary>
    /// Paired with ShowMoreButton_MouseEnter: leaving the filter area closes what hovering opened.
    /// </summary>
    private void FilterArea_MouseLeave(object sender, MouseEventArgs e)
    {
        // 캐시된 ViewModel 참조를 통한 안전한 상태 변경
        if (_dataContextVM != null)
        {
            _dataContextVM.ShowMoreFilters = false;
        }
    }
}
