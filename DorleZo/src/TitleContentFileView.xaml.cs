using System.Windows;
using System.Windows.Controls;


namespace DorleZo;

/// <summary>
/// TitleContentFileView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class TitleContentFileView : UserControl
{
    /// <summary>
    /// Builds the title, content and attachment layout; it holds no logic of its own.
    /// </summary>
    public TitleContentFileView()
    {
        this.InitializeComponent();
    }
}
