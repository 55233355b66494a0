/*
 * Provides a UserControl exposing one bool dependency property, IsVisibleSelectedColumns, which
 * defaults to true so hosts get it visible unless they set or bind false. The code-behind never
 * reads the property itself. Its Loaded and Unloaded handlers are empty, and the constructor skips
 * InitializeComponent in design mode.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class UcInterestGroup : UserControl
{
    // 외부에서 조회컬럼 리스트 보이기 상태 변경 메서드 제공
    public static readonly DependencyProperty IsVisibleSelectedColumnsProperty =
        DependencyProperty.Register(nameof(IsVisibleSelectedColumns), typeof(bool), typeof(UcInterestGroup), new FrameworkPropertyMetadata(true));

    public UcInterestGroup()
    {
        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
    }

    public bool IsVisibleSelectedColumns
    {
        get { return (bool)GetValue(IsVisibleSelectedColumnsProperty); }
        set { SetValue(IsVisibleSelectedColumnsProperty, value); }
    }
}
