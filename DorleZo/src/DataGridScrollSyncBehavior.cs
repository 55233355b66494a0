/*
 * Keeps a DataGrid's selected row in view through the SyncScrollOnSelection attached property,
 * which is set on the grid itself. The behavior's own attach and detach add nothing. Setting the
 * property to true subscribes a SelectionChanged handler. For a non-null selection, that handler
 * queues ScrollIntoView at Background priority, after layout and rendering have caught up with the
 * new selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class DataGridScrollSyncBehavior : Behavior<DataGrid>
{
    // 定义附加属性，用于绑定某个 DataGrid 的选中项变化，实现左右同步
    public static readonly DependencyProperty SyncScrollOnSelectionProperty =
        DependencyProperty.RegisterAttached(
            "SyncScrollOnSelection",
            typeof(bool),
            typeof(DataGridScrollSyncBehavior),
            new PropertyMetadata(false, OnSyncScrollOnSelectionChanged));

    // 设置属性
    public static void SetSyncScrollOnSelection(DataGrid grid, bool value)
    {
        grid.SetValue(SyncScrollOnSelectionProperty, value);
    }

    // 获取属性
    public static bool GetSyncScrollOnSelection(DataGrid grid)
    {
        return (bool)grid.GetValue(SyncScrollOnSelectionProperty);
    }

    // 当附加属性发生变化时执行逻辑（绑定选中项变化）
    private static void OnSyncScrollOnSelectionChanged(
        DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Only a change to true on a DataGrid subscribes. A false value or another element type
        // does nothing here.
        if (d is DataGrid grid && (bool)e.NewValue)
        {
            // 给 DataGrid 添加一个事件监听器，监听“选中项变化”
            grid.SelectionChanged += (_, _) =>
            {
                if (grid.SelectedItem == null)
                    return;

                grid.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background, () =>
                    {
                        grid.ScrollIntoView(grid.SelectedItem);
                    });
            };
        }
    }

    protected override void OnAttached()
    {
        base.OnAttached();
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
    }
}
