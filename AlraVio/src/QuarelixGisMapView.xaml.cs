/*
 * Hosts the GIS map and a WebView2 control, and ties the web view's lifetime to the window holding
 * the control rather than to its Unloaded event. On each load it captures the view model from
 * DataContext and subscribes to the current window's Closed event. If the control has moved into
 * another window, the subscription moves with it. When that window closes, the web view is
 * disposed, the view model's 3D map is released and the subscription is removed, and a flag keeps
 * this teardown to a single run.
 */
using LanvoRix;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AlraVio
{
    /// <summary>
    /// Interaction logic for QuarelixGisMapView.xaml
    /// </summary>
    public partial class QuarelixGisMapView : UserControl
    {
        private Window? _hookedWindow;
        private QuarelixGisMapViewModel? _vm;
        private bool _disposed;
        public QuarelixGisMapView()
        {
            InitializeComponent();
            MapViewCommands.Hook(this, map, MainImageLayer);
            // The view model's command receives the web view instance itself; if DataContext is
            // not that view model type, nothing runs.
            wv2.Loaded += (_, _) => (DataContext as QuarelixGisMapViewModel)?.Map3DWebViewLoadedCommand.Execute(wv2);

            Loaded += QuarelixGisMapView_Loaded;
        }

        void QuarelixGisMapView_Loaded(object? sender, RoutedEventArgs e)
        {
            // _vm is taken from the first load that finds the view model and is not refreshed
            // afterwards, so DisposeWebView releases that instance.
            if (_vm == null)
                _vm = DataContext as QuarelixGisMapViewModel;

            Window window = Window.GetWindow(this);
            // GetWindow returns null while the control is not in a window; the hook is tried again
            // on the next load.
            if (window == null)
                return;

            if (!ReferenceEquals(window, _hookedWindow))
            {
                UnhookWindow();
                _hookedWindow = window;
                _hookedWindow.Closed += OnWindowClosed;
            }
        }

        void OnWindowClosed(object? sender, EventArgs e)
        {
            DisposeWebView();
            UnhookWindow();
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LogUtil.AddLog("Map View Loaded");
        }

        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

            LogUtil.AddLog("Map View UnLoaded");

            //disposed 에서 인스턴스를 Dispose 한다.
        }

        void UnhookWindow()
        {
            if (_hookedWindow == null)
                return;

            _hookedWindow.Closed -= OnWindowClosed;
            _hookedWindow = null;
        }

        private void DisposeWebView()
        {
            if (_disposed)
                return;

            // The flag is set before the calls, so a Dispose or release that throws is not retried
            // on a later close.
            _disposed = true;
            try
            {
                wv2?.Dispose();
                _vm?.ReleaseMap3D();
                _vm = null;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
    }
}
