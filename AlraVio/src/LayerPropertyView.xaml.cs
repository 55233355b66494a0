/*
 * Code-behind for a layer property user control whose constructor only builds the content declared
 * in its XAML.
 */
using DevExpress.Xpf.Map;
using System.Windows;
using System.Windows.Controls;

namespace AlraVio
{
    /// <summary>
    /// Interaction logic for LayerPropertyView.xaml
    /// </summary>
    public partial class LayerPropertyView : UserControl
    {
        public LayerPropertyView()
        {
            InitializeComponent();
        }
    }
}
