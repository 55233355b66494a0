/*
 * Attached properties that give a TextBox a drop-down of matching history strings. Turning
 * IsEnabled on hooks TextChanged, LostFocus and PreviewKeyDown. Each text change filters
 * ItemsSource by case-insensitive substring and shows up to MaxHistoryCount hits in a Popup. One
 * Popup per TextBox is created lazily and kept in the static _popUps dictionary, which ShowPopup,
 * ClosePopup and the key handler all look up. Double-clicking an entry copies it into the TextBox
 * and closes the drop-down; Down moves keyboard focus into the list, and Escape or losing focus
 * closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DorleZo
{
    public static class TextBoxSearchHistoryBehavior
    {
        public static bool GetIsEnabled(DependencyObject obj) => (bool)obj.GetValue(IsEnabledProperty);
        public static void SetIsEnabled(DependencyObject obj, bool value) => obj.SetValue(IsEnabledProperty, value);

        /// <summary>
        /// The change callback runs only when the value actually changes, so setting true twice
        /// does not subscribe the handlers twice; targets that are not a TextBox are ignored.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(TextBoxSearchHistoryBehavior),
                new FrameworkPropertyMetadata(false, OnIsEnabledChanged));

        /// <summary>
        /// Keyed by TextBox. An entry is added the first time ShowPopup runs for that box and is
        /// reused afterwards, so the ListBox inside stays the same object across filters.
        /// </summary>
        private static readonly Dictionary<TextBox, Popup> _popUps = [];

        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBox tb) return;

            if ((bool)e.NewValue)
            {
                tb.TextChanged += TextBox_TextChanged;
                tb.LostFocus += TextBox_LostFocus;
                tb.PreviewKeyDown += TextBox_PreviewKeyDown;
            }
            else
            {
                tb.TextChanged -= TextBox_TextChanged;
                tb.LostFocus -= TextBox_LostFocus;
                tb.PreviewKeyDown -= TextBox_PreviewKeyDown;
            }
        }

        public static IEnumerable<string>? GetItemsSource(DependencyObject obj) => (IEnumerable<string>?)obj.GetValue(ItemsSourceProperty);
        public static void SetItemsSource(DependencyObject obj, IEnumerable<string> value) => obj.SetValue(ItemsSourceProperty, value);

        /// <summary>
        /// Read on every text change rather than cached, so replacing the collection takes effect
        /// on the next keystroke; null turns the drop-down off.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.RegisterAttached("ItemsSource", typeof(IEnumerable<string>), typeof(TextBoxSearchHistoryBehavior),
                new FrameworkPropertyMetadata(null));

        public static int GetMaxHistoryCount(DependencyObject obj) => (int)obj.GetValue(MaxHistoryCountProperty);
        public static void SetMaxHistoryCount(DependencyObject obj, int value) => obj.SetValue(MaxHistoryCountProperty, value);

        /// <summary>
        /// Values of 0 or below fall back to 15 when TextBox_TextChanged reads this.
        /// </summary>
        public static readonly DependencyProperty MaxHistoryCountProperty =
            DependencyProperty.RegisterAttached("MaxHistoryCount", typeof(int), typeof(TextBoxSearchHistoryBehavior),
                new FrameworkPropertyMetadata(_defaultMaxHistoryCount));

        public static int GetDebounceMilliseconds(DependencyObject obj) => (int)obj.GetValue(DebounceMillisecondsProperty);
        public static void SetDebounceMilliseconds(DependencyObject obj, int value) => obj.SetValue(DebounceMillisecondsProperty, value);

        public static readonly DependencyProperty DebounceMillisecondsProperty =
            DependencyProperty.RegisterAttached("DebounceMilliseconds", typeof(int), typeof(TextBoxSearchHistoryBehavior),
                new FrameworkPropertyMetadata(300));

        public static bool GetAutoAddOnEnter(DependencyObject obj) => (bool)obj.GetValue(AutoAddOnEnterProperty);
        public static void SetAutoAddOnEnter(DependencyObject obj, bool value) => obj.SetValue(AutoAddOnEnterProperty, value);

        public static readonly DependencyProperty AutoAddOnEnterProperty =
            DependencyProperty.RegisterAttached("AutoAddOnEnter", typeof(bool), typeof(TextBoxSearchHistoryBehavior),
                new FrameworkPropertyMetadata(true));

        public static bool GetHighlightMatch(DependencyObject obj) => (bool)obj.GetValue(HighlightMatchProperty);
        public static void SetHighlightMatch(DependencyObject obj, bool value) => obj.SetValue(HighlightMatchProperty, value);

        public static readonly DependencyProperty HighlightMatchProperty =
            DependencyProperty.RegisterAttached("HighlightMatch", typeof(bool), typeof(TextBoxSearchHistoryBehavior),
                new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Climbs VisualTreeHelper.GetParent until the parent is missing or not a Visual, then
        /// returns the topmost element reached, or the input itself if it has no parent.
        /// </summary>
        private static Visual? GetRootVisual(DependencyObject? element)
        {
            while (true)
            {
                if (VisualTreeHelper.GetParent(element) is not Visual parent) break;
                element = parent;
            }

            return element as Visual;
        }

        private class BehaviorState
        {
            public Popup? Popup { get; set; }
            public ListBox? ListBox { get; set; }
            public DispatcherTimer? DebounceTimer { get; set; }
        }

        private const int _defaultMaxHistoryCount = 15;

        private static void UpdatePopupPosition(TextBox tb)
        {
        }

        /// <summary>
        /// Replaces the ListBox items with the new filtered list on each call, so the drop-down
        /// shows the latest match set, then opens the popup.
        /// </summary>
        private static void ShowPopup(TextBox textBox, List<string> items)
        {
            if (!_popUps.TryGetValue(textBox, out var popup))
            {
                popup = CreatePopup(textBox);
                _popUps[textBox] = popup;
            }

            // These pattern checks mirror the Border-then-ListBox layout built by CreatePopup; if
            // that layout changes, the items stop updating but the popup still opens.
            if (popup.Child is Border border && border.Child is ListBox list)
                list.ItemsSource = items;

            popup.IsOpen = true;
        }

        private static Popup CreatePopup(TextBox textBox)
        {
            // 从 textBox 实例化一个popup
            // popup 包含一个ListBox组件，作为下拉框
            // popup 的 PlacementTarget 是 textBox
            // popup 的位置是相对于 textBox 的
            // popup 的 StaysOpen 是 false
            // popup 的 AllowsTransparency 是 true

            Visual? rootVisual = GetRootVisual(textBox);
            var listBox = new ListBox();
            // Setting Text raises TextChanged synchronously, which filters again and reopens the
            // popup because the item matches itself; ClosePopup must therefore come after the
            // assignment.
            listBox.MouseDoubleClick += (s, e) =>
            {
                if (listBox.SelectedItem is string item)
                {
                    textBox.Text = item;
                    ClosePopup(textBox);
                }
            };
            var border = new Border
            {
                Background = Brushes.Lime,
                BorderBrush = Brushes.DarkRed,
                BorderThickness = new Thickness(2),
                Child = listBox
            };
            // Placement Bottom puts the top of the popup at the bottom edge of the TextBox, and
            // VerticalOffset moves it a further 35 units down; StaysOpen false lets a click
            // elsewhere close it.
            var popup = new Popup
            {
                PlacementTarget = textBox,
                Placement = PlacementMode.Bottom,
                VerticalOffset = 35,
                StaysOpen = false,
                AllowsTransparency = true,
                Child = border,
            };
            return popup;
        }

        private static void ClosePopup(TextBox textBox)
        {
            if (_popUps.TryGetValue(textBox, out var popup))
                popup.IsOpen = false;
        }


        private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not TextBox textBox)
                return;
            var itemsSource = GetItemsSource(textBox);
            if (itemsSource == null)
                return;
            // Example: a MaxHistoryCount of 0 becomes 15. With items apple, Grape and plum and the
            // text ap, the case-insensitive Contains keeps apple and Grape. Empty text matches
            // every item, so clearing the box lists the first maxCount entries.
            var maxCount = GetMaxHistoryCount(textBox);
            if (maxCount <= 0) maxCount = _defaultMaxHistoryCount;

            var filtered = itemsSource
                .Where(x => x.Contains(textBox.Text, StringComparison.OrdinalIgnoreCase))
                .Take(maxCount)
                .ToList();

            // When nothing matches, an already open drop-down is closed instead of showing an
            // empty list.
            if (!filtered.Any())
            {
                ClosePopup(textBox);
                return;
            }

            ShowPopup(textBox, filtered);
        }

        private static void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb)
                ClosePopup(tb);
        }

        private static void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is not TextBox tb)
                return;
            // Keys are ignored until the first TextChanged has created a popup for this box.
            if (!_popUps.TryGetValue(tb, out var popup))
                return;
            if (popup.Child is not Border border || border.Child is not ListBox list)
                return;
            // Handled stops the TextBox from processing Down itself, and the first item is
            // selected so the list starts with a selection. Escape is left unhandled, so it still
            // reaches other handlers.
            if (e.Key == Key.Down && popup.IsOpen)
            {
                list.Focus();
                list.SelectedIndex = 0;
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                ClosePopup(tb);
            }
        }
    }
}
