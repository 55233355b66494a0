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
}
