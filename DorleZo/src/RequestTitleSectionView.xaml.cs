using System.Windows.Controls;


namespace DorleZo;

/// <summary>
/// RequestTitleSectionView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class RequestTitleSectionView : UserControl
{
    /// <summary>
    /// Builds the title section layout; the view has no state or logic of its own beyond its grid.
    /// </summary>
    public RequestTitleSectionView()
    {
        this.InitializeComponent();
    }
}
