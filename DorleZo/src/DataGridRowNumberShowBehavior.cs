/*
 * Shows 1-based row numbers in a DataGrid's row headers while ShowRowNumber is true. Turning it on
 * widens the header to 40, subscribes to LoadingRow and UnloadingRow, and numbers every realized
 * row at once. Turning it off unsubscribes and clears the headers of realized rows. A change made
 * before attachment is ignored by the callback and picked up in OnAttached instead. Rows are
 * numbered from their container index, so only rows that currently have a container are touched.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class DataGridRowNumberShowBehavior : Behavior<DataGrid>
{
    public static readonly DependencyProperty ShowRowNumberProperty = DependencyProperty.Register(
        "ShowRowNumber", typeof(bool), typeof(DataGridRowNumberShowBehavior),
        new FrameworkPropertyMetadata(false, OnShowRowNumberChanged));

    private static void OnShowRowNumberChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // A change that arrives before the behavior is attached is skipped, because OnAttached
        // applies whatever value is current then.
        if (d is not DataGridRowNumberShowBehavior behavior || behavior.AssociatedObject == null)
        {
            return;
        }

        var grid = behavior.AssociatedObject;
        // Unsubscribing first keeps a single subscription of each handler even when true is
        // applied twice. Removing a handler that was never added does nothing.
        grid.LoadingRow -= behavior.AssociatedObject_LoadingRow;
        grid.UnloadingRow -= behavior.AssociatedObject_UnloadingRow;
        if ((bool)e.NewValue)
        {
            grid.RowHeaderWidth = 40;
            grid.LoadingRow += behavior.AssociatedObject_LoadingRow;
            grid.UnloadingRow += behavior.AssociatedObject_UnloadingRow;
            behavior.RefreshRowNumber();
        }
        else
        {
            // Only realized rows have containers. Rows created later get no number because
            // LoadingRow is no longer hooked.
            foreach (var item in grid.Items)
            {
                if (grid.ItemContainerGenerator.ContainerFromItem(item) is DataGridRow row)
                {
                    row.Header = null;
                }
            }
        }
    }

    public bool ShowRowNumber
    {
        get => (bool)GetValue(ShowRowNumberProperty);
        set => SetValue(ShowRowNumberProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // Later changes to ShowRowNumber hook or unhook the row events in OnShowRowNumberChanged.
        AssociatedObject.Loaded += AssociatedObject_Loaded;

        // 如果设置了显示行号，则挂接事件
        if (ShowRowNumber)
        {
            AssociatedObject.RowHeaderWidth = 40; // 设置行头宽度以容纳数字
            AssociatedObject.LoadingRow += AssociatedObject_LoadingRow;
            AssociatedObject.UnloadingRow += AssociatedObject_UnloadingRow;
        }
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.Loaded -= AssociatedObject_Loaded;

        // 如果之前挂接了事件，这里移除
        if (ShowRowNumber)
        {
            // The handlers are hooked exactly while ShowRowNumber is true, so this condition matches them.
            AssociatedObject.LoadingRow -= AssociatedObject_LoadingRow;
            AssociatedObject.UnloadingRow -= AssociatedObject_UnloadingRow;
        }
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Fires as each row container is created or reused during virtualization, so a recycled
    /// container gets the number for its new item.
    /// </summary>
    private void AssociatedObject_LoadingRow(object sender,
        DataGridRowEventArgs e)
    {
        // 行头显示行号（从1开始）
        e.Row.Header = e.Row.GetIndex() + 1;
    }

    private void AssociatedObject_UnloadingRow(object? sender,
        DataGridRowEventArgs e)
    {
        // After a row unloads, the remaining realized rows may have shifted index, so all of them
        // are renumbered. For example, removing the item at index 2 makes the row that showed 4
        // show 3.
        RefreshRowNumber();
    }

    private void RefreshRowNumber()
    {
        // 遍历没有被回收的行，重新计算行号
        foreach (var item in AssociatedObject.Items)
        {
            if (AssociatedObject.ItemContainerGenerator.ContainerFromItem(
                    item) is DataGridRow row)
            {
                row.Header = row.GetIndex() + 1;
            }
        }
    }
}
