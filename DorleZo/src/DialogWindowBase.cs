/*
 * Provides a WPF window base for dialogs that carries an icon, a subtitle bar, header and footer
 * content with templates and heights, a footer message that any element can carry, and flags for
 * the restore, minimize, maximize and close buttons. The static constructor points the default
 * style key at this type, so the theme style keyed to DialogWindowBase supplies its look. A
 * left-button press anywhere in the window starts a drag move unless the pressed element or one of
 * its ancestors has window dragging turned off. Closing the dialog hands focus back to its owner
 * window.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DorleZo
{
    public class DialogWindowBase : WindowBase
    {
        public static readonly DependencyProperty IconImageProperty = DependencyProperty.Register(nameof(IconImage), typeof(ImageSource), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));


        /// <summary>
        /// Registered with DialogWindowBase as owner, so this is a separate property from the
        /// SubTitleBar that MainWindowBase registers, and the two never share values.
        /// </summary>
        public static readonly DependencyProperty SubTitleBarProperty = DependencyProperty.Register(nameof(SubTitleBar), typeof(object), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The default must be a double literal, because WPF rejects metadata whose default value
        /// does not match the registered type; a plain 50 would make registration throw when the
        /// type is first used.
        /// </summary>
        public static readonly DependencyProperty HeaderHeightProperty = DependencyProperty.Register(nameof(HeaderHeight), typeof(double), typeof(DialogWindowBase), new FrameworkPropertyMetadata(50.0));
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(object), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register(nameof(HeaderTemplate), typeof(DataTemplate), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));


        public static readonly DependencyProperty FooterHeightProperty = DependencyProperty.Register(nameof(FooterHeight), typeof(double), typeof(DialogWindowBase), new FrameworkPropertyMetadata(50.0));
        public static readonly DependencyProperty FooterProperty = DependencyProperty.Register(nameof(Footer), typeof(object), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty FooterTemplateProperty = DependencyProperty.Register(nameof(FooterTemplate), typeof(DataTemplate), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Registered as an attached property rather than a plain one, so XAML can set
        /// DialogWindowBase.FooterMessage on any element through the static GetFooterMessage and
        /// SetFooterMessage pair; there is no instance wrapper.
        /// </summary>
        public static readonly DependencyProperty FooterMessageProperty = DependencyProperty.RegisterAttached("FooterMessage", typeof(string), typeof(DialogWindowBase), new FrameworkPropertyMetadata(null));



        public static readonly DependencyProperty ShowRestoreButtonProperty = DependencyProperty.Register(nameof(ShowRestoreButton), typeof(bool), typeof(DialogWindowBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty ShowMinimizeButtonProperty = DependencyProperty.Register(nameof(ShowMinimizeButton), typeof(bool), typeof(DialogWindowBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty ShowMaximizeButtonProperty = DependencyProperty.Register(nameof(ShowMaximizeButton), typeof(bool), typeof(DialogWindowBase), new FrameworkPropertyMetadata(true));
        // CloseButton 보이기 여부
        public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register(nameof(ShowCloseButton), typeof(bool), typeof(DialogWindowBase), new FrameworkPropertyMetadata(true));

        static DialogWindowBase()
        {
            // Without this override the window would keep the style key it inherits from its base
            // type; with it, a style keyed by typeof(DialogWindowBase) becomes the default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogWindowBase), new FrameworkPropertyMetadata(typeof(DialogWindowBase)));

        }
        public DialogWindowBase()
        {
            this.Closed += DialogWindowBase_Closed;

        }

        private void DialogWindowBase_Closed(object sender, EventArgs e)
        {
            this.Closed -= DialogWindowBase_Closed;
            // Owner is null for a dialog shown without one, and the null check then skips the
            // focus call.
            this.Owner?.Focus();
        }

        /// <summary>
        /// Acts only on Escape: the sender must be a Window, which is then closed, and the key is
        /// marked handled so no later handler on the route acts on it. Other keys pass through
        /// untouched.
        /// </summary>
        private void DialogWindowBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is Window window)
            {
                if (e.Key == Key.Escape)
                {
                    window.Close();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Walks from the pressed element up to the root and returns true at the first
        /// FrameworkElement whose IsWindowDragEnabled reads false; reaching the root, or starting
        /// from null, returns false. Example: a press on a Run inside a TextBlock that sits in a
        /// panel with dragging turned off climbs Run, TextBlock, panel and stops there with true.
        /// </summary>
        private static bool ShouldDisableWindowDrag(DependencyObject obj)
        {
            while (obj != null)
            {
                if (obj is FrameworkElement element && !AttachedProperties.GetIsWindowDragEnabled(element))
                {
                    return true;
                }
                // A text element such as a Run is no Visual, so its parent is the logical one.
                obj = obj is Visual ? VisualTreeHelper.GetParent(obj) : LogicalTreeHelper.GetParent(obj);
            }
            return false;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // A double click arrives here with ClickCount 2 and is ignored, so only the first
            // click of a sequence can start a drag.
            if (e.ClickCount != 1)
            {
                return;
            }
            // DragMove throws InvalidOperationException when the left button is not down, so the
            // button state is checked first.
            if (e.ButtonState != MouseButtonState.Pressed)
            {
                return;
            }
            // OriginalSource is the innermost element hit, not the window; if it is not a
            // DependencyObject the cast gives null, the walk returns false and the drag goes
            // ahead.
            if (ShouldDisableWindowDrag(e.OriginalSource as DependencyObject))
            {
                return;
            }
            this.DragMove();
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }


        public ImageSource IconImage
        {
            get => (ImageSource)GetValue(IconImageProperty);
            set => SetValue(IconImageProperty, value);
        }

        public object SubTitleBar
        {
            get => GetValue(SubTitleBarProperty);
            set => SetValue(SubTitleBarProperty, value);
        }

        public double HeaderHeight
        {
            get => (double)GetValue(HeaderHeightProperty);
            set => SetValue(HeaderHeightProperty, value);
        }
        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        public double FooterHeight
        {
            get => (double)GetValue(FooterHeightProperty);
            set => SetValue(FooterHeightProperty, value);
        }
        public object Footer
        {
            get => GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }
        public DataTemplate FooterTemplate
        {
            get => (DataTemplate)GetValue(FooterTemplateProperty);
            set => SetValue(FooterTemplateProperty, value);
        }
        public static string GetFooterMessage(DependencyObject obj)
        {
            return (string)obj.GetValue(FooterMessageProperty);
        }
        public static void SetFooterMessage(DependencyObject obj, string value)
        {
            obj.SetValue(FooterMessageProperty, value);
        }

        // RestoreButton 보이기 여부
        public bool ShowRestoreButton
        {
            get => (bool)GetValue(ShowRestoreButtonProperty);
            set => SetValue(ShowRestoreButtonProperty, value);
        }
        // MinimizationButton 보이기 여부
        public bool ShowMinimizeButton
        {
            get => (bool)GetValue(ShowMinimizeButtonProperty);
            set => SetValue(ShowMinimizeButtonProperty, value);
        }
        // MaximizationButton 보이기 여부
        public bool ShowMaximizeButton
        {
            get => (bool)GetValue(ShowMaximizeButtonProperty);
            set => SetValue(ShowMaximizeButtonProperty, value);
        }
        // CloseButton 보이기 여부
        public bool ShowCloseButton
        {
            get => (bool)GetValue(ShowCloseButtonProperty);
            set => SetValue(ShowCloseButtonProperty, value);
        }
    }
}
