/*
 * Focuses the attached element once it has loaded. For text boxes it can also move the caret to
 * the start or select all the text. Each Loaded event queues the work at Input priority, so it
 * runs after layout. An element that is still invisible by then is skipped. IsMoveToBegin takes
 * precedence over IsSelectAll, which defaults to true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class FocusOnLoadedBehavior : Behavior<FrameworkElement>
{
    public static readonly DependencyProperty IsSelectAllProperty =
        DependencyProperty.Register("IsSelectAll", typeof(bool),
            typeof(FocusOnLoadedBehavior),
            new FrameworkPropertyMetadata(true));

    /// <summary>
    /// 控件获得焦点后是否选中内容
    /// </summary>
    public bool IsSelectAll
    {
        get => (bool)GetValue(IsSelectAllProperty);
        set => SetValue(IsSelectAllProperty, value);
    }

    // 新增：获取焦点后默认将光标移动到文本首位
    public static readonly DependencyProperty IsMoveToBeginProperty =
        DependencyProperty.Register(
            nameof(IsMoveToBegin),
            typeof(bool),
            typeof(FocusOnLoadedBehavior),
            new FrameworkPropertyMetadata(false)
        );
    public bool IsMoveToBegin
    {
        get => (bool)GetValue(IsMoveToBeginProperty);
        set => SetValue(IsMoveToBeginProperty, value);
    }


    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.Loaded +=
            AssociatedObject_Loaded;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        AssociatedObject.Loaded -=
            AssociatedObject_Loaded;
    }

    /// <summary>
    /// Loaded can fire again when the element re-enters the visual tree, so focus is reapplied each
    /// time.
    /// </summary>
    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
        // 自动定位到指定控件
        FocusToElementAsync(AssociatedObject, IsSelectAll, IsMoveToBegin);
    }

    /// <summary>
    /// 将焦点设置到指定UI控件，晚于控件加载之前使用
    /// </summary>
    /// <param name="element">指定的UI控件</param>
    /// <param name="isSelectAll">TextBoxBase类型控件是否选中内容</param>
    /// <param name="isMoveToBegin">TextBoxBase类型控件将光标设置到首位</param>
    internal static void FocusToElementAsync(UIElement element,
        bool isSelectAll, bool isMoveToBegin)
    {
        // The two flags are passed in as values read at Loaded time. A change made before the
        // queued action runs is not seen.
        if (element == null)
            throw new ArgumentNullException(nameof(element));

        element.Dispatcher.BeginInvoke(DispatcherPriority.Input,
            new Action(() =>
            {
                // 必须元素真正渲染完成才能获取焦点
                if (!element.IsVisible)
                    return;

                element.Focus();

                // 移动光标到首位
                if (isMoveToBegin)
                {
                    if (element is TextBox textBox)
                    {
                        // 放之前验证通过
                        textBox.CaretIndex = 0; // 直接设置位置【百分百稳】
                    }

                    // Returning here skips SelectAll even when IsSelectAll is true. It does so for
                    // any element once IsMoveToBegin is set, whether or not it is a TextBox.
                    return;
                }

                if (isSelectAll)
                {
                    // TextBoxBase covers both TextBox and RichTextBox. Any other element only
                    // receives focus.
                    if (element is TextBoxBase textBoxBase)
                    {
                        // 关键：延迟执行 SelectAll
                        textBoxBase.SelectAll();
                    }
                }
            }));
    }
}
