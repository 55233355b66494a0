/*
 * Main window on MainWindowBase whose wheel handler takes over a ScrollViewer's default wheel
 * scrolling and moves it only vertically, by the raw wheel delta.
 */
using DorleZo;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 수용가별 변동 이력
    /// </summary>
    public partial class SuyonggaInfoChangeHistoryWindow : MainWindowBase
    {
        public SuyonggaInfoChangeHistoryWindow()
        {
            InitializeComponent();
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            // If the sender is not a ScrollViewer the event stays unhandled and default scrolling
            // proceeds.
            if (scrollViewer != null)
            {
                e.Handled = true; // 기본 스크롤 방지
                // Delta 120 at offset 300 gives 300 − 120 = 180, so turning the wheel away from
                // the user scrolls up.
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta); // 직접 수직 스크롤만 처리
            }
        }
    }
}
