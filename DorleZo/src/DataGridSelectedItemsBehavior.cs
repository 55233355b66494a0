/*
 * Mirrors a DataGrid's multi-selection into a bound IList. Each SelectionChanged adds the newly
 * selected items and removes the deselected ones. The handler edits the list in place, so a bound
 * collection that raises change notifications reports each edit. Nothing reads the list back into
 * the grid, so changing the list from code doesn't change the selection.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class DataGridSelectedItemsBehavior : Behavior<DataGrid>
{
    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.Register(
            "SelectedItems",
            typeof(IList),
            typeof(DataGridSelectedItemsBehavior),
            new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnSelectedItemsChanged));

    public IList SelectedItems
    {
        get => (IList)GetValue(SelectedItemsProperty);
        set => SetValue(SelectedItemsProperty, value);
    }


    private static void OnSelectedItemsChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is DataGridSelectedItemsBehavior behavior)
        {
            behavior.SelectedItems = e.NewValue as IList;
        }
    }


    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
    }

    private void AssociatedObject_SelectionChanged(object sender,
        SelectionChangedEventArgs e)
    {
        // SelectionChanged bubbles, so selection changes inside cell controls such as a ComboBox
        // arrive here too. This check keeps only the grid's own event.
        if (e.OriginalSource != sender)
            return;

        // The Contains checks keep each item in the list at most once, even if the list already
        // held it before the selection changed.
        if (SelectedItems != null)
        {
            // 添加新选中的行
            foreach (var item in e.AddedItems)
            {
                if (!SelectedItems.Contains(item))
                    SelectedItems.Add(item);
            }

            // 移除取消选中的行
            foreach (var item in e.RemovedItems)
            {
                if (SelectedItems.Contains(item))
                    SelectedItems.Remove(item);
            }
        }
    }
}
