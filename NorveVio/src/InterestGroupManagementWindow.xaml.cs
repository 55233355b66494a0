/*
 * Main window code-behind that loads its XAML outside the designer and re-centers itself on the
 * current screen whenever its root layout changes size.
 */
using FensaTia;
using System.ComponentModel;
using System.Windows;
using DorleZo;

namespace NorveVio;

public partial class InterestGroupManagementWindow : MainWindowBase
{
    public InterestGroupManagementWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }

    private void LayoutRoot_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Equal sizes leave nothing to re-center.
        if (e.PreviousSize == e.NewSize)
        {
            return;
        }

        // The current Left/Top and the new size go in, and the returned point becomes the new
        // top-left corner.
        var archorPoint = UtilUI.MoveToCurrentScreenCenter(Left, Top, e.NewSize.Width, e.NewSize.Height);
        Left = archorPoint.X;
        Top = archorPoint.Y;                
    }
}
