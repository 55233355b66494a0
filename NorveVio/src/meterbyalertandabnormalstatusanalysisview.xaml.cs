using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// MeterByAlertAndAbnormalStatusAnalysisView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class MeterByAlertAndAbnormalStatusAnalysisView : UserControl
{

    /// <summary>
    /// 생성자
    /// </summary>
    public MeterByAlertAndAbnormalStatusAnalysisView()
    {
        // Loads the XAML. Named rows and columns are null before this.
        InitializeComponent();
    }

    // A double-click runs the list view model's double-click handler, which reads the current cell.
    private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        => (DataContext as MeterByAlertAndAbnormalStatusAnalysisViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
}
