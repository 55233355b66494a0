/*
 * Attaches tooltip behavior to WPF elements through three attached properties. Setting Text builds
 * a new ToolTip with trimmed content and zero initial delay, styled by the element's current
 * IsAlarm value, and closes it when the element becomes hidden. Changing IsAlarm later restyles an
 * existing ToolTip, so the two can be set in either order. IsScroll is meant for a ToolTip itself
 * and lets the mouse wheel scroll a ScrollViewer named PART_ScrollViewer in its template. The
 * static ToolTipStyle is shared by all elements and overwritten on each Text or IsAlarm change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo;
/// <summary>
/// ツールチップ関連情報を扱うクラスです。
/// </summary>
public static class ToolTipProperties{
    /// <summary>
    /// 通常のツールチップのスタイル
    /// </summary>
    internal static Style NormalToolTipStyle { get; set; } = System.Windows.Application.Current.FindResource("DefaultToolTipStyle") as Style;
    /// <summary>
    /// アラーム用のツールチップのスタイル
    /// </summary>
    internal static Style AlarmToolTipStyle { get; set; } = System.Windows.Application.Current.FindResource("DefaultAlarmToolTipStyle") as Style;
    /// <summary>
    /// ツールチップのスタイル
    /// </summary>
    internal static Style ToolTipStyle { get; set; }
    /// <summary>
    /// TextプロパティのDependencyProperty
    /// </summary>
    public static readonly DependencyProperty TextProperty =
        DependencyProperty.RegisterAttached("Text", typeof(string), typeof(ToolTipProperties),
            new FrameworkPropertyMetadata(null,new PropertyChangedCallback(OnTextPropertyChanged)));
    /// <summary>
    /// TextプロパティのDependencyPropertyのハンドラー
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
        // The cast throws if the property is attached to something that is not a FrameworkElement;
        // null or whitespace text removes the tooltip instead of creating one.
        ApplyToolTip((FrameworkElement)d, (string)e.NewValue);
    }
    /// <summary>
    /// Textプロパティの値を取得する
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string GetText(DependencyObject obj){
        return (string)obj.GetValue(TextProperty);
    }
    /// <summary>
    /// Textプロパティの値を設定する
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetText(DependencyObject obj, string value){
        obj.SetValue(TextProperty, value);
    }
    /// <summary>
    /// IsAlarmプロパティのDependencyProperty
    /// </summary>
    public static readonly DependencyProperty IsAlarmProperty =
        DependencyProperty.RegisterAttached("IsAlarm", typeof(bool), typeof(ToolTipProperties),
            new FrameworkPropertyMetadata(false,new PropertyChangedCallback(OnIsAlarmChanged)));
    /// <summary>
    /// IsAlarmプロパティのDependencyPropertyのハンドラー
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void OnIsAlarmChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
        // The new value picks the shared style first, so a later ApplyToolTip on any element uses
        // the same choice only after it reads its own IsAlarm again.
        var element = (FrameworkElement)d;
        if((bool)e.NewValue){
            ToolTipStyle = AlarmToolTipStyle;
        }else{
            ToolTipStyle = NormalToolTipStyle;
        }
        // Only a ToolTip object is restyled; a plain string tooltip, or an element whose Text has
        // not been set yet, is left alone.
        if(element?.ToolTip is ToolTip toolTip){
            toolTip.Style = ToolTipStyle;
        }
    }
    /// <summary>
    /// IsAlarmプロパティの値を取得する
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool GetIsAlarm(DependencyObject obj){
        return (bool)obj.GetValue(IsAlarmProperty);
    }
    /// <summary>
    /// IsAlarmプロパティの値を設定する
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetIsAlarm(DependencyObject obj, string value){
        // Any string that bool.TryParse does not read as true, including null or text like "yes",
        // stores false, so only a true value enables the alarm style.
        obj.SetValue(IsAlarmProperty, bool.TryParse(value, out var isAlarm) && isAlarm);
    }
    /// <summary>
    /// IsScrollプロパティのDependencyProperty
    /// </summary>
    public static readonly DependencyProperty IsScrollProperty =
        DependencyProperty.RegisterAttached("IsScroll", typeof(bool), typeof(ToolTipProperties),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsScrollChanged)));
    /// <summary>
    /// IsScrollプロパティのDependencyPropertyのハンドラー
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void OnIsScrollChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
        // Setting the property on an element that is not a ToolTip is ignored.
        if(d is ToolTip toolTip){
            if((bool)e.NewValue){
                // Setting true twice adds the handler twice, since no removal happens first.
                toolTip.PreviewMouseWheel += OnPreviewMouseWheel;
            }else{
                toolTip.PreviewMouseWheel -= OnPreviewMouseWheel;
            }
        }
    }
    /// <summary>
    /// ツールチップ上でマウスホイール機能を利用するためのハンドラです。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e){
        if(sender is ToolTip toolTip){
            // The ScrollViewer is looked up by name in the applied template on every wheel event;
            // if the template has none, the event passes on unhandled.
            if(toolTip.Template?.FindName("PART_ScrollViewer", toolTip) is ScrollViewer scrollViewer){
                // Subtracting Delta makes a positive delta scroll up: an offset of 300 with a
                // delta of 120 becomes 180.
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
                // Marking the event handled keeps the wheel from also reaching elements
                // underneath.
                e.Handled = true;
            }
        }
    }
    /// <summary>
    /// IsScrollプロパティの値を取得する
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool GetIsScroll(DependencyObject obj){
        return (bool)obj.GetValue(IsScrollProperty);
    }
    /// <summary>
    /// IsScrollプロパティの値を設定する
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetIsScroll(DependencyObject obj, bool value){
        obj.SetValue(IsScrollProperty, value);
    }
    /// <summary>
    /// ツールチップを適用する
    /// </summary>
    /// <param name="element"></param>
    /// <param name="text"></param>
    /// <exception cref="ArgumentNullException"></exception>
    private static void ApplyToolTip(FrameworkElement element, string text){
        // Reached only through the Text callback, where a failed cast would have thrown first.
        if (element == null){
            throw new ArgumentNullException(nameof(element));
        }
        // ToolTip が空のケース
        if (string.IsNullOrWhiteSpace(text)){
            // Clearing also detaches the visibility handler so a hidden element no longer closes a
            // tooltip it does not have.
            element.ToolTip = null;
            element.IsVisibleChanged -= Element_IsVisibleChanged;
            return;
        }
        // 重複登録防止
        element.IsVisibleChanged -= Element_IsVisibleChanged;
        element.IsVisibleChanged += Element_IsVisibleChanged;
        // ToolTipを設定
        //エラーのツールチップだった場合は、エラー用のスタイルを呼ぶ
        if(GetIsAlarm(element)){
            // IsAlarm is read from the element at this moment, so an alarm flag set earlier takes
            // effect here.
            ToolTipStyle = AlarmToolTipStyle;
        }else{
            ToolTipStyle = NormalToolTipStyle;
        }
        // A fresh ToolTip replaces any previous one on each text change, so earlier settings on
        // the old instance do not carry over.
        element.ToolTip = new ToolTip
        {
            Style = ToolTipStyle,
            Content = text.Trim()
        };
        // ToolTip出現待ち時間は0秒
        ToolTipService.SetInitialShowDelay(element, 0);
    }
    /// <summary>
    /// ツールチップを非表示にするイベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private static void Element_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e){
        // Only the change to hidden matters; becoming visible leaves the tooltip as it is.
        if (sender is FrameworkElement fe && !fe.IsVisible){
            if (fe.ToolTip is ToolTip toolTip){
                // Closing here stops an open tooltip from staying on screen over an element that
                // has disappeared.
                toolTip.IsOpen = false;
            }
        }
    }
}
