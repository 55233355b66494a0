using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// RequestSectionView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RequestSectionView : UserControl
    {

        public RequestSectionView()
        {
            // No design-mode guard, so the XAML loads in the designer too.
            InitializeComponent();

        }
    }
}
