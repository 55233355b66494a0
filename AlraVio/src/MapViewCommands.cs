using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Map;

namespace AlraVio
{
    /// <summary>
    /// Passes a map view's MapControl events to its view model's commands, as event-to-command triggers would:
    /// each event goes to the command property of that name on the view's current DataContext (as a binding
    /// finds it), when the view model has one.
    /// </summary>
    internal static class MapViewCommands
    {
        /// <summary>
        /// Loaded (and a new DataContext once loaded) -> MapLoadCommand with the map; mouse buttons, move,
        /// wheel (zoom), lost capture and double click -> the matching commands with the event args;
        /// the main image layer's ViewportChanged -> ImageLayerViewportChangedCommand. The image layer shows
        /// the view model's MainImageLayerDataPrivider.
        /// </summary>
        public static void Hook(FrameworkElement view, MapControl map, ImageLayer mainImageLayer)
        {
            void Send(string name, object parameter)
            {
                if (view.DataContext is object vm && vm.GetType().GetProperty(name)?.GetValue(vm) is ICommand c && c.CanExecute(parameter))
                    c.Execute(parameter);
            }

            map.Loaded += (_, _) => Send("MapLoadCommand", map);
            view.DataContextChanged += (_, e) =>
            {
                if (e.OldValue is INotifyPropertyChanged oldVm)
                    oldVm.PropertyChanged -= ViewModel_PropertyChanged;
                if (e.NewValue is INotifyPropertyChanged newVm)
                    newVm.PropertyChanged += ViewModel_PropertyChanged;
                mainImageLayer.DataProvider = (e.NewValue as MapBaseViewModel)?.MainImageLayerDataPrivider;
                if (map.IsLoaded)
                    Send("MapLoadCommand", map);
            };
            map.MouseLeftButtonDown += (_, e) => Send("MapMouseLeftButtonDownCommand", e);
            map.MouseLeftButtonUp += (_, e) => Send("MapMouseLeftButtonUpCommand", e);
            map.MouseRightButtonDown += (_, e) => Send("MapMouseRightButtonDownCommand", e);
            map.MouseMove += (_, e) => Send("MapMouseMoveCommand", e);
            map.MouseWheel += (_, e) => Send("MapZoomLevelChangeCommand", e);
            map.LostMouseCapture += (_, e) => Send("MapLostMouseCaptureCommand", e);
            map.MouseDoubleClick += (_, e) => Send("MapMouseDoubleClickCommand", e);
            mainImageLayer.ViewportChanged += (_, e) => Send("ImageLayerViewportChangedCommand", e);

            void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(MapBaseViewModel.MainImageLayerDataPrivider) && sender is MapBaseViewModel vm)
                    mainImageLayer.DataProvider = vm.MainImageLayerDataPrivider;
            }
        }
    }
}
