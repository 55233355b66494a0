/*
 * Focuses the attached element whenever IsSetFocus changes after attachment. If the element is a
 * TextBoxBase and IsSelectAll is true (the default), its text is also selected. The work is queued
 * at Input priority and skipped if the element isn't visible by then. The callback runs only on an
 * actual change, so IsSetFocus has to take a different value to request focus again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class FocusOnTextBoxBehavior : Behavior<FrameworkElement>
{
    public static readonly DependencyProperty IsSetFocusProperty =
        DependencyProperty.Register("IsSetFocus", typeof(bool),
            typeof(FocusOnTextBoxBehavior),
            new FrameworkPropertyMetadata(false, IsSetFocusChanged));

    private static void IsSetFocusChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        // Only the type of the new value is checked, so a change to false focuses just as a change
        // to true does. A change before attachment is dropped.
        if (d is FocusOnTextBoxBehavior focusOnTextBoxBehavior &&
            e.NewValue is bool isFocus &&
            focusOnTextBoxBehavior.AssociatedObject != null)
        {
            FocusToElementAsync(focusOnTextBoxBehavior.AssociatedObject,
                focusOnTextBoxBehavior.IsSelectAll);
        }
    }

    /// <summary>
    /// 控件是否是自动聚焦
    /// </summary>
    public bool IsSetFocus
    {
        get => (bool)GetValue(IsSetFocusProperty);
        set => SetValue(IsSetFocusProperty, value);
    }

    public static readonly DependencyProperty IsSelectAllProperty =
        DependencyProperty.Register("IsSelectAll", typeof(bool),
            typeof(FocusOnTextBoxBehavior),
            new FrameworkPropertyMetadata(true));

    public bool IsSelectAll
    {
        get => (bool)GetValue(IsSelectAllProperty);
        set => SetValue(IsSelectAllProperty, value);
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
    /// 将焦点设置到指定UI控件，晚于控件加载之前使用
    /// </summary>
    /// <param name="element">指定的UI控件</param>
    /// <param name="isSelectAll">TextBoxBase类型控件是否选中内容</param>
    internal static void FocusToElementAsync(UIElement element,
        bool isSelectAll)
    {
        if (element == null)
            throw new ArgumentNullException(nameof(element));

        element.Dispatcher.BeginInvoke(DispatcherPriority.Input,
            new Action(
                () =>
                {
                    // 必须元素真正渲染完成才能获取焦点
                    if (!element.IsVisible)
                        return;

                    // 通过键盘导航Tab键到指定控件
                    element.Focus();
                    // Keyboard.Focus asks for keyboard focus explicitly after Focus.
                    Keyboard.Focus(element);

                    // isSelectAll is the value read when the change fired, not when this queued
                    // action runs.
                    if (isSelectAll)
                    {
                        // 关键：延迟执行 SelectAll
                        if (element is TextBoxBase textbox)
                            textbox.SelectAll();
                    }
                }));
    }
}
