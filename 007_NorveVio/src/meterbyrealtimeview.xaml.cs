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
}
