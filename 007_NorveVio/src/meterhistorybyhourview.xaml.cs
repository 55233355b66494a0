using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// MeterHistoryByHourView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class MeterHistoryByHourView : UserControl
{
    /// <summary>
    /// 생성자
    /// </summary>
    public MeterHistoryByHourView()
    {
        // Loads the XAML, including the ResultItemTitleCol column.
        InitializeComponent();
    }
}
