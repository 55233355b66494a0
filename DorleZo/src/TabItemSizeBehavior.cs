/*
 * Stretches a TabControl's tab headers so they share its full width or height equally. On each
 * SizeChanged it takes ActualWidth for tabs along the top or bottom, or ActualHeight for tabs at
 * the left or right. That size is divided by the number of TabItem entries, floored, and applied
 * to the TabItems through ForEach.
 */
using System.Windows;
using System.Windows.Controls;

using LanvoRix;

using Microsoft.Xaml.Behaviors;

namespace DorleZo;
public class TabItemSizeBehavior : Behavior<TabControl>
{
    public double TabItemMinWidth
    {
        get => (double)GetValue(TabItemMinWidthProperty);
        set => SetValue(TabItemMinWidthProperty, value);
    }

    public static readonly DependencyProperty TabItemMinWidthProperty =
        DependencyProperty.Register(
            "TabItemMinWidth",
            typeof(double),
            typeof(TabItemSizeBehavior),
            new FrameworkPropertyMetadata(0d));

    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        this.AssociatedObject.SizeChanged -= AssociatedObject_SizeChanged;
    }

    private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Only items that are TabItem instances count, so a TabControl filled with data items
        // gives zero and is left alone.
        var innerItems = this.AssociatedObject.Items.OfType<TabItem>();
        var innerItemsCount = innerItems.Count();

        if (innerItemsCount > 0)
        {
            if ((this.AssociatedObject.TabStripPlacement is Dock.Top) || (this.AssociatedObject.TabStripPlacement is Dock.Bottom))
            {
                var orgTabControlWidth = this.AssociatedObject.ActualWidth;
                // For example, a width of 805 with 4 tabs gives 201.25, floored to 201, so the
                // four tabs total 804 and stay within the control.
                var modTabItemWidthHeight = orgTabControlWidth / innerItemsCount;
                var orgTabItemWidthHeight = innerItems.First().Width;

                // Unless a width was set in XAML, the first tab's Width is NaN before the first
                // resize, so the first log line shows NaN as the old value.
                LogUtil.AddLog($"orgTabItemWidthHeight={orgTabItemWidthHeight} / modTabItemWidthHeight={modTabItemWidthHeight}");
                // Results of 1 or less, such as 3 tabs in 2 units, leave the tabs unchanged.
                if (modTabItemWidthHeight > 1)
                {
                    modTabItemWidthHeight = Math.Floor(modTabItemWidthHeight);
                    innerItems.ForEach((i) => i.Width = modTabItemWidthHeight);
                }
            }
            else
            {
                var orgTabControlHeight = this.AssociatedObject.ActualHeight;
                var modTabItemWidthHeight = orgTabControlHeight / innerItemsCount;
                var orgTabItemWidthHeight = innerItems.First().Height;

                LogUtil.AddLog($"orgTabItemWidthHeight={orgTabItemWidthHeight} / modTabItemWidthHeight={modTabItemWidthHeight}");
                if (modTabItemWidthHeight > 1)
                {
                    modTabItemWidthHeight = Math.Floor(modTabItemWidthHeight);
                    innerItems.ForEach((i) => i.Height = modTabItemWidthHeight);
                }
            }
        }
    }
}
