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

    // A double-click runs the list view model's double-click handler, which reads the current cell.
    private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        => (DataContext as MeterHistoryByHourViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
}
