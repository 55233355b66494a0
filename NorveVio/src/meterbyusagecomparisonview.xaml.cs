using System.Windows;
using System.Windows.Controls;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PaletteProviders;

namespace NorveVio;

/// <summary>
/// MeterByUsageComparisonView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class MeterByUsageComparisonView : UserControl
{

    /// <summary>
    /// 생성자
    /// </summary>
    public MeterByUsageComparisonView()
    {
        // Loads the XAML. The named rows, buttons and columns are null before this.
        InitializeComponent();
    }

    // A double-click runs the list view model's double-click handler, which reads the current cell.
    private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        => (DataContext as MeterByUsageComparisonViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
}
