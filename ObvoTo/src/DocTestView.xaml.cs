using System.Windows.Controls;

namespace ObvoTo
{
    /// <summary>
    /// DocTestView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DocTestView : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout, which contains an empty Grid.
        /// </summary>
        public DocTestView()
        {
            InitializeComponent();
        }
    }
}
