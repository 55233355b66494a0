using System.Windows;
using System.Windows.Controls;

namespace AlraVio
{
    /// <summary>
    /// Interaction logic for QuarelixLocationMapView.xaml
    /// </summary>
    public partial class QuarelixLocationMapView : UserControl
    {
        /// <summary>
        /// View that only hosts the location map and its layers.
        /// </summary>
        public QuarelixLocationMapView()
        {
            InitializeComponent();
        }

    }
}
