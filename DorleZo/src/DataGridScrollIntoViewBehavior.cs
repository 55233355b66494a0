/*
 * Scrolls a DataGrid when bound key properties change. A new ResetScrollKey or
 * ResetScrollKeyToBottom value queues a scroll to the first or last item and selects it. An Item
 * change while ChartTrigger is true queues a one-shot scroll that puts the selected row at the top
 * of the viewport, then clears ChartTrigger. Work is queued on the dispatcher at Input priority,
 * so it runs after the pending binding and layout updates that caused the change.
 * Dependency-property callbacks fire only when the value actually changes, so repeating a reset
 * needs a different key value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class DataGridScrollIntoViewBehavior : Behavior<DataGrid>
{
    /// <summary>
    /// 要滚动到视图的项。
    /// </summary>
    public static readonly DependencyProperty ItemProperty =
        DependencyProperty.Register("Item", typeof(object),
            typeof(DataGridScrollIntoViewBehavior),
            new FrameworkPropertyMetadata(null, OnItemPropertyChanged));

    /// <summary>
    /// 未来图表类型标记，当此属性值变更时可能需要滚动到项目首位，
    /// 以过滤掉WPF自带的自动重置滚动条内容的行为
    /// </summary>
    public static readonly DependencyProperty ChartTriggerProperty =
        DependencyProperty.Register(
            "ChartTrigger",
            typeof(bool),
            typeof(DataGridScrollIntoViewBehavior),
            new FrameworkPropertyMetadata(
                false,
                OnChartTriggerChanged));

    /// <summary>
    /// 当此属性值变更时，将滚动条重置到内容最顶部，整个容器滚动条为重置到0
    /// </summary>
    public static readonly DependencyProperty ResetScrollKeyProperty =
        DependencyProperty.Register(
            "ResetScrollKey",
            typeof(object),
            typeof(DataGridScrollIntoViewBehavior),
            new FrameworkPropertyMetadata(null,
                OnResetScrollKeyChanged));

    /// <summary>
    /// 当此属性值变更时，将滚动条重置到内容最底部，整个容器滚动条为最高
    /// </summary>
    public static readonly DependencyProperty ResetScrollKeyToBottomProperty =
        DependencyProperty.Register(
            "ResetScrollKeyToBottom",
            typeof(object),
            typeof(DataGridScrollIntoViewBehavior),
            new FrameworkPropertyMetadata(null,
                OnResetScrollKeyToBottomChanged));

    public object Item
    {
        get => GetValue(ItemProperty);
        set => SetValue(ItemProperty, value);
    }

    public bool ChartTrigger
    {
        get => (bool)GetValue(ChartTriggerProperty);
        set => SetValue(ChartTriggerProperty, value);
    }

    /// <summary>
    /// 重置滚动条到顶部
    /// </summary>
    public object ResetScrollKey
    {
        get => GetValue(ResetScrollKeyProperty);
        set => SetValue(ResetScrollKeyProperty, value);
    }

    /// <summary>
    /// 重置滚动条到底部
    /// </summary>
    public object ResetScrollKeyToBottom
    {
        get => GetValue(ResetScrollKeyToBottomProperty);
        set => SetValue(ResetScrollKeyToBottomProperty, value);
    }


    // ==============================
    // ItemProperty 的回调：Item 改变
    // ==============================
    private static void OnItemPropertyChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not DataGridScrollIntoViewBehavior behavior)
            return;

        // ChartTrigger 为 true 时，Item 改变后自动滚动到第一行
        if (behavior.ChartTrigger)
        {
            // Item only gates the call. The row moved to the top is the grid's SelectedItem,
            // looked up when the queued work runs.
            behavior.ScrollTopViewAsync();
            // 自动复位，防止重复触发（可选）
            behavior.ChartTrigger = false;
        }
    }

    // ==============================
    // ChartTriggerProperty 的回调
    // ==============================
    private static async void OnChartTriggerChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not DataGridScrollIntoViewBehavior behavior)
            return;

        // ItemsSource 已赋值但 Item 未改变时
        await Task.Delay(10); // 等待一帧渲染完成
    }

    // ==============================
    // 重置滚动条到顶部
    // ==============================
    private static void OnResetScrollKeyChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        // Any new value triggers the reset, including a change to null, since only the change
        // matters. For example, incrementing an int key scrolls on every increment.
        if (d is not DataGridScrollIntoViewBehavior behavior)
            return;

        // 直接滚动到第一行（顶部）
        behavior.ResetScrollOffset();
    }

    // ==============================
    // 重置滚动条到底部
    // ==============================
    private static void OnResetScrollKeyToBottomChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        // Passing false makes ResetScrollOffset target the last item and select it.
        if (d is not DataGridScrollIntoViewBehavior behavior)
            return;

        // 直接滚动到最后一行（底部）
        behavior.ResetScrollOffset(false);
    }

    protected override void OnAttached()
    {
        base.OnAttached();
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
    }

    /// <summary>
    /// 该方式会只见到视图位于中间
    /// </summary>
    private void ScrollIntoViewAsync()
    {
        // Item is checked now and again inside the queued action, because it may be cleared before
        // the dispatcher runs it.
        if (AssociatedObject == null)
            return;

        if (Item == null)
            return;

        Dispatcher.BeginInvoke(new Action(() =>
        {
            if (Item == null)
                return;

            AssociatedObject.ScrollIntoView(Item);
        }), System.Windows.Threading.DispatcherPriority.Input);
    }

    private void ScrollTopViewAsync()
    {
        if (AssociatedObject == null)
            return;

        if (Item == null)
            return;

        Dispatcher.BeginInvoke(new Action(() =>
        {
            if (Item == null)
                return;

            ScrollSelectedRowToTop(AssociatedObject);
        }), System.Windows.Threading.DispatcherPriority.Input);
    }

    /// <summary>
    /// Needs a selected item that is present in Items. If either is missing, the method returns
    /// without scrolling.
    /// </summary>
    private void ScrollSelectedRowToTop(DataGrid dataGrid)
    {
        if (dataGrid.SelectedItem == null)
            return;

        // 确保布局已更新
        dataGrid.UpdateLayout();

        // 获取选中项的索引
        var index = dataGrid.Items.IndexOf(dataGrid.SelectedItem);
        // IndexOf returns -1 when the selected item isn't in the grid's current view of its items.
        if (index < 0)
            return;

        // 找到内部的 ScrollViewer
        var scrollViewer = FindVisualChild<ScrollViewer>(dataGrid);
        // The row index is passed directly as the vertical offset. That matches when the
        // ScrollViewer scrolls by item, so index 25 puts the 26th row at the top.
        if (scrollViewer != null)
        {
            // 强制把目标项滚动到列表顶部
            scrollViewer.ScrollToVerticalOffset(index);
        }
    }

    /// <summary>
    /// Searches depth first and tests each child before descending into it, so the first match in
    /// tree order wins. Returns null when the subtree holds none.
    /// </summary>
    internal static T? FindVisualChild<T>(DependencyObject parent)
        where T : DependencyObject
    {
        for (var i = 0;
             i < VisualTreeHelper.GetChildrenCount(parent);
             i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            if (child is T t)
                return t;

            var result = FindVisualChild<T>(child);
            if (result != null)
                return result;
        }

        return null;
    }

    /// <summary>
    /// 转到顶部或者底部
    /// </summary>
    private void ResetScrollOffset(bool isTop = true)
    {
        if (AssociatedObject == null)
            return;

        // An empty grid needs no scroll. The count is checked again inside the queued action
        // because items can change before it runs.
        if (AssociatedObject.Items.Count <= 0)
            return;

        Dispatcher.BeginInvoke(new Action(() =>
        {
            if (AssociatedObject.Items.Count <= 0)
                return;

            // With 5 items and isTop false, lastIndex is 4, so Items[4] is scrolled into view and
            // SelectedIndex becomes 4. Selecting the row also raises SelectionChanged.
            var lastIndex = AssociatedObject.Items.Count - 1;
            var targetItem = isTop
                ? AssociatedObject.Items[0] // 第一行
                : AssociatedObject.Items[lastIndex]; // 最后一行

            // 滚动到目标行
            AssociatedObject.ScrollIntoView(targetItem);

            // 可选：设置选中行
            AssociatedObject.SelectedIndex = isTop ? 0 : lastIndex;
        }), System.Windows.Threading.DispatcherPriority.Input);
    }
}
