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
}
