/*
 * Copies a Selector's selection changes into a bound IList. On each SelectionChanged raised by the
 * attached selector itself, items in AddedItems are appended when absent and items in RemovedItems
 * are removed when present. The list therefore tracks the selection step by step rather than being
 * rebuilt.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls.Primitives;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class SelectorSelectedItemsBehavior : Behavior<Selector>
{
    public IList SelectedItems
    {
        get => (IList)GetValue(SelectedItemsProperty);
        set => SetValue(SelectedItemsProperty, value);
    }

    /// <summary>
    /// Two-way by default, but the behavior only mutates the list it is given and never assigns a
    /// new one.
    /// </summary>
    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.Register(
            "SelectedItems",
            typeof(IList),
            typeof(SelectorSelectedItemsBehavior),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnSelectedItemsChanged));

    private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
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

    private void AssociatedObject_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        // SelectionChanged bubbles, so without this check a nested selector inside an item would
        // have its changes copied here too.
        if (e.OriginalSource != sender) return;

        // With no list bound, selection changes are dropped; the Contains checks keep an item from
        // being added twice.
        if (this.SelectedItems is not null)
        {
            foreach (var item in e.AddedItems)
            {
                if (!this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Add(item);
                }
            }

            foreach (var item in e.RemovedItems)
            {
                if (this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Remove(item);
                }
            }
        }
    }
}
