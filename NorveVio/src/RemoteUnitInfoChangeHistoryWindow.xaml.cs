/*
 * Window that loads its XAML content and handles wheel scrolling of a ScrollViewer itself.
 */
using DorleZo;
using System.Net.Http;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio;

public partial class RemoteUnitInfoChangeHistoryWindow : MainWindowBase
{

    public RemoteUnitInfoChangeHistoryWindow()
    {
        InitializeComponent();
    }

    private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (sender is ScrollViewer scrollViewer)
        {
            // Marking the event handled stops the viewer's own wheel scrolling.
            e.Handled = true;
            // Wheel up gives a Delta of 120, which moves the offset 120 units toward the top.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
        }
    }
}
