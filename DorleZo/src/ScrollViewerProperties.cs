/*
 * Adds attached properties to a ScrollViewer. Two command properties hook ScrollChanged and run an
 * ICommand when a vertical scroll step is large enough. Two offset properties scroll the viewer to
 * a bound value, and one flag turns Shift plus the mouse wheel into horizontal scrolling. Each
 * handler reads the command from the sender at event time, so replacing a command needs no
 * re-hooking. The offset-based path keeps the last seen offsets in static fields shared by every
 * ScrollViewer in the process. TextWrapping is stored only and has no callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;

namespace DorleZo
{
    /// <summary>
    /// ScrollViewer 확장 속성 인터체인지 인터페이스 (고유 Property를 구현)
    /// </summary>
    public static class ScrollViewerProperties
    {
        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty EndScrollCommandProperty =
            DependencyProperty.RegisterAttached("EndScrollCommand",
                                                typeof(ICommand),
                                                typeof(ScrollViewerProperties),
                                                new FrameworkPropertyMetadata(null, OnEndScrollCommandChanged));
        /// <summary>
        /// Passes a (vertical, horizontal) offset tuple to CanExecute and Execute, rather than the
        /// ScrollViewer itself.
        /// </summary>
        public static readonly DependencyProperty EndScrollByOffsetCommandProperty =
            DependencyProperty.RegisterAttached("EndScrollByOffsetCommand",
                                                typeof(ICommand),
                                                typeof(ScrollViewerProperties),
                                                new FrameworkPropertyMetadata(null, OnEndScrollByOffsetCommandChanged));

        /// <summary>
        /// Defaults to double.MinValue. The callback fires only when the value actually changes, so
        /// the default never scrolls anything. Setting the same value twice does not re-scroll
        /// after the user has moved the view.
        /// </summary>
        public static readonly DependencyProperty VerticalOffsetSyncProperty =
            DependencyProperty.RegisterAttached("VerticalOffsetSync",
                                                typeof(double),
                                                typeof(ScrollViewerProperties),
                                                new FrameworkPropertyMetadata(double.MinValue, OnVerticalOffsetSyncChanged));


        public static readonly DependencyProperty HorizontalOffsetSyncProperty =
            DependencyProperty.RegisterAttached("HorizontalOffsetSync",
                                                typeof(double),
                                                typeof(ScrollViewerProperties),
                                                new FrameworkPropertyMetadata(0.0, OnHorizontalOffsetSyncChanged));


        /// <summary>
        /// Switching this to true enables Shift plus the mouse wheel for sideways scrolling.
        /// </summary>
        public static readonly DependencyProperty IsHorizontalScrollEnabledProperty =
            DependencyProperty.RegisterAttached("IsHorizontalScrollEnabled",
                                                typeof(bool),
                                                typeof(ScrollViewerProperties),
                                                new PropertyMetadata(false, OnIsHorizontalScrollEnabledChanged));


        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.RegisterAttached("TextWrapping",
                                                typeof(TextWrapping),
                                                typeof(ScrollViewerProperties),
                                                new FrameworkPropertyMetadata(TextWrapping.NoWrap));




        #region Scroll 값 변경에 대한 이벤트 핸들러

        /// <summary>
        /// Both fields are static, so every ScrollViewer using the offset command writes to the
        /// same pair.
        /// </summary>
        static double verOffsetOld = 0;
        static double horOffsetOld = 0;

        private static void OnEndScrollCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ScrollViewer scrollviewer)
            {
                // Hooks only on null to non-null and unhooks only on non-null to null. Swapping
                // one command for another leaves the single handler in place, and that handler
                // picks up the new command.
                if (e.OldValue is null && e.NewValue is not null)
                {
                    scrollviewer.ScrollChanged += ScrollViewer_ScrollChanged;
                }
                else if (e.OldValue is not null && e.NewValue is null)
                {
                    scrollviewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                }
            }
        }

        private static void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var _grid = sender as ScrollViewer;

            if (_grid is not null)
            {
                var temp = ScrollViewerProperties.GetEndScrollCommand(_grid);
                // CanExecute receives the ScrollViewer. A disabled viewer is checked only after
                // CanExecute has run.
                if (temp is not null && temp.CanExecute(_grid))
                {
                    LogUtil.AddLog($"VerticalChange={e.VerticalChange} / VerticalOffset={e.VerticalOffset} /  ExtentHeight={e.ExtentHeight} / ExtentHeightChange={e.ExtentHeightChange}", LogType.DEBUG);

                    if (false==_grid.IsEnabled)
                        return;

                    var changeVer = Math.Abs(e.VerticalChange);
                    var changeHor = Math.Abs(e.HorizontalChange);
                    var offsetVer = e.VerticalOffset;
                    var offsetHor = e.HorizontalOffset;
                    LogUtil.AddLog($"verChanget={changeVer} / horChange={changeHor}", LogType.DEBUG);
                    // Strict threshold: a VerticalChange of -48 gives 48, which executes, while
                    // exactly 40 does not. Horizontal movement never triggers it.
                    if (40 < changeVer)
                        temp.Execute(_grid);
                }
            }
        }

        public static ICommand GetEndScrollCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(EndScrollCommandProperty);
        }

        public static void SetEndScrollCommand(DependencyObject obj, ICommand? value)
        {
            obj.SetValue(EndScrollCommandProperty, value);
        }

        private static void OnEndScrollByOffsetCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ScrollViewer scrollviewer)
            {
                // Always unhooks before re-hooking, so any non-null value leaves exactly one
                // handler attached.
                scrollviewer.ScrollChanged -= ScrollViewerByOffset_ScrollChanged;
                if (e.NewValue is not null)
                {
                    scrollviewer.ScrollChanged += ScrollViewerByOffset_ScrollChanged;
                }
                else if (e.OldValue is not null && e.NewValue is null)
                {
                    scrollviewer.ScrollChanged -= ScrollViewerByOffset_ScrollChanged;
                }
            }
        }

        private static void ScrollViewerByOffset_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var _grid = sender as ScrollViewer;

            if (_grid is not null)
            {
                LogUtil.AddLog($"VerticalChange={e.VerticalChange} / VerticalOffset={e.VerticalOffset} /  ExtentHeight={e.ExtentHeight} / ExtentHeightChange={e.ExtentHeightChange}", LogType.DEBUG);

                var temp = ScrollViewerProperties.GetEndScrollByOffsetCommand(_grid);
                if (temp is not null && temp.CanExecute((e.VerticalOffset, e.HorizontalOffset)))
                {
                    if (false == _grid.IsEnabled)
                        return;

                    var changeVer = Math.Abs(e.VerticalChange);
                    var changeHor = Math.Abs(e.HorizontalChange);
                    var offsetVer = e.VerticalOffset;
                    var offsetHor = e.HorizontalOffset;
                    var abs = Math.Abs(verOffsetOld - offsetVer);
                    LogUtil.AddLog($"verChanget={changeVer} / horChange={changeHor} / verOffset={offsetVer} / horOffset={offsetHor} ", LogType.DEBUG);
                    // Fires on vertical steps of 3 or more pixels. For example, VerticalChange 2.5
                    // is skipped, while -3 runs Execute((offsetVer, offsetHor)) with the new
                    // offsets.
                    if (3 <= changeVer)
                    {
                        temp.Execute((offsetVer, offsetHor));
                    }
                    // Updated whenever CanExecute passes and the viewer is enabled, even when the
                    // threshold skipped Execute.
                    verOffsetOld = offsetVer;
                    horOffsetOld = offsetHor;
                }
            }
        }

        public static ICommand? GetEndScrollByOffsetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(EndScrollByOffsetCommandProperty);
        }

        /// <summary>
        /// Writes the same property as SetEndScrollByOffsetCommand. XAML attached-property syntax
        /// resolves the Set-prefixed name that matches the registered property.
        /// </summary>
        public static void SeEndScrollByOffsetCommand(DependencyObject obj, ICommand? value)
        {
            obj.SetValue(EndScrollByOffsetCommandProperty, value);
        }

        public static void SetEndScrollByOffsetCommand(DependencyObject obj, ICommand? value)
        {
            obj.SetValue(EndScrollByOffsetCommandProperty, value);
        }


        private static void OnVerticalOffsetSyncChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Hands the value straight to ScrollToVerticalOffset, so a view model can drive the
            // position one way.
            if (d is ScrollViewer scrollViewer && e.NewValue is not null && e.NewValue is double value)
                scrollViewer.ScrollToVerticalOffset(value);
        }

        public static double GetVerticalOffsetSync(DependencyObject obj)
        {
            return (double)obj.GetValue(VerticalOffsetSyncProperty);
        }

        public static void SetVerticalOffsetSync(DependencyObject obj, double value)
        {
            obj.SetValue(VerticalOffsetSyncProperty, value);
        }

        private static void OnHorizontalOffsetSyncChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ScrollViewer scrollViewer && e.NewValue is not null && e.NewValue is double value)
                scrollViewer.ScrollToHorizontalOffset(value);
        }

        /// <summary>
        /// Reads and writes the same HorizontalOffsetSyncProperty as the
        /// Get/SetHorizontalOffsetSync pair below.
        /// </summary>
        public static double GetHorizontalOffsetSynct(DependencyObject obj)
        {
            return (double)obj.GetValue(HorizontalOffsetSyncProperty);
        }

        public static void SetHorizontalOffsetSynct(DependencyObject obj, double value)
        {
            obj.SetValue(HorizontalOffsetSyncProperty, value);
        }

        public static double GetHorizontalOffsetSync(DependencyObject obj)
        {
            return (double)obj.GetValue(HorizontalOffsetSyncProperty);
        }

        public static void SetHorizontalOffsetSync(DependencyObject obj, double value)
        {
            obj.SetValue(HorizontalOffsetSyncProperty, value);
        }

        public static bool GetIsHorizontalScrollEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsHorizontalScrollEnabledProperty);
        }

        public static void SetIsHorizontalScrollEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsHorizontalScrollEnabledProperty, value);
        }

        private static void OnIsHorizontalScrollEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ScrollViewer scrollViewer)
            {
                // The callback runs only on a real change of the bool, so true is never applied
                // twice in a row and the handler is not added twice.
                if ((bool)e.NewValue == true)
                {
                    scrollViewer.PreviewMouseWheel += ScrollViewer_PreviewMouseWheel;
                }
                else
                {
                    scrollViewer.PreviewMouseWheel -= ScrollViewer_PreviewMouseWheel;
                }
            }
        }

        private static void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Requires Shift alone: Shift plus Ctrl fails the equality test, so the normal wheel
            // behavior applies.
            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                var scrollViewer = (ScrollViewer)sender;
                // Wheel down gives a negative Delta, so the view moves right. For example, offset
                // 100 with Delta -120 becomes 220.
                var newCivwa = scrollViewer.HorizontalOffset - e.Delta;
                scrollViewer.ScrollToHorizontalOffset(newCivwa);
                // Marking the preview handled stops the viewer's own vertical wheel scrolling for
                // this notch.
                e.Handled = true;
            }
        }
        #endregion

        public static TextWrapping GetTextWrapping(DependencyObject obj)
        {
            return (TextWrapping)obj.GetValue(TextWrappingProperty);
        }

        public static void SetTextWrapping(DependencyObject obj, TextWrapping value)
        {
            obj.SetValue(TextWrappingProperty, value);
        }
    }
}
