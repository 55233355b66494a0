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
        /// View that hosts the location map and its layers; the map's events go to the view model's
        /// commands.
        /// </summary>
        public QuarelixLocationMapView()
        {
            InitializeComponent();
            MapViewCommands.Hook(this, map, MainImageLayer);
            // the layers show the view model's item storages
            DataContextChanged += (_, _) =>
            {
                var vm = DataContext as QuarelixLocationMapViewModel;
                ThemaMapLayer.Data = vm?.ThemaMapLayerStorage;
                ContextMenuLayer.Data = vm?.ContextMenuLayerData;
                SuyonggaLayer.Data = vm?.SuyonggaLayerData;
            };
        }

    }
}
