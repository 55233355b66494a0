using DorleZo;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// WaterDeviceHistoryWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class WaterDeviceHistoryWindow : MainWindowBase
{
    /// <summary>
    /// 생성자
    /// </summary>
    public WaterDeviceHistoryWindow()
    {
        // Loads the XAML and fills the named fields FilterRow and DataRow.
        InitializeComponent();
    }
}
