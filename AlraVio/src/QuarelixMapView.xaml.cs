using System.Windows;
using System.Windows.Controls;
using LanvoRix;

using DevExpress.Xpf.Map;

namespace AlraVio
{
    /// <summary>
    /// Interaction logic for QuarelixMapView.xaml
    /// </summary>
    public partial class QuarelixMapView : UserControl
    {
        /// <summary>
        /// Hosts the main map, its theme and legend lists and the road view; the map's events go to
        /// the view model's commands, and load, unload and selection events are logged.
        /// </summary>
        public QuarelixMapView()
        {
            InitializeComponent();
            MapViewCommands.Hook(this, map, MainImageLayer);
            // the layers show the view model's item storages
            DataContextChanged += (_, _) =>
            {
                var vm = DataContext as QuarelixMapViewModel;
                WmsDataLayer.Data = vm?.WmsDataLayerData;
                ThemeLayer.Data = vm?.ThemeLayerData;
                SpreadLayer.Data = vm?.SpreadLayerData;
                DataLegendLayer.Data = vm?.DataLayerStarageData;
                ContextMenuLayer.Data = vm?.ContextMenuLayerData;
            };
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            LogUtil.AddLog("Map View Loaded");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

            LogUtil.AddLog("Map View UnLoaded");
        }

        private void MapControl_SelectionChanged(object sender, MapItemSelectionChangedEventArgs e)
        {

            // Logged at warning level with the number of selected items.
            LogUtil.AddLog($"Map View MapControl_SelectionChanged: {e.Selection.Count}", LogType.WARN);
            (DataContext as QuarelixMapViewModel)?.MapSelectionChangedCommand.Execute(e);
        }

        /// <summary>
        /// Left empty; this view does not dispose any web view itself.
        /// </summary>
        private void DisposeWebView()
        {
        }
    }
}
