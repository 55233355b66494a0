using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// MeterByRealtimeView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class MeterByRealtimeView : UserControl
{
    /// <summary>
    /// 생성자
    /// </summary>
    public MeterByRealtimeView()
    {
        // Loads the XAML. Named fields are null before this.
        InitializeComponent();
    }

    // A double-click runs the list view model's double-click handler, which reads the current cell.
    private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        => (DataContext as MeterByRealtimeViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
}
