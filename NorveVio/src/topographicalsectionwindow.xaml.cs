using DorleZo;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// TopographicalSectionWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class TopographicalSectionWindow : MainWindowBase
{
    /// <summary>
    /// 생성자
    /// </summary>
    public TopographicalSectionWindow()
    {
        // Loads the XAML layout: the section chart under its highest and lowest altitude.
        InitializeComponent();
    }
}
