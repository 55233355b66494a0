/*
 * Hosts the WebView2 road view, whose page comes from the Url dependency property. The web view is
 * torn down either when it unloads or when a caller invokes DisposeRoadView. Both paths stop
 * navigation, load about:blank, dispose the control and clear the field, so whichever path runs
 * second finds null and does nothing. In the designer the XAML content is not built.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using Microsoft.Web.WebView2.Core;

namespace AlraVio
{
    /// <summary>
    /// Interaction logic for RoadView.xaml
    /// </summary>
    public partial class RoadView : UserControl
    {
        public RoadView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();            
        }

        private void WebView_Unloaded(object sender, RoutedEventArgs e)
        {
            if (WebView != null)
            {
                // CoreWebView2 is null until the web view has initialized, so stopping and
                // blanking are skipped then, while Dispose still runs.
                WebView.CoreWebView2?.Stop();
                WebView.CoreWebView2?.Navigate("about:blank");
                WebView.Dispose();
                WebView = null;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The web view navigates through its Source, bound to Url in the XAML.
        /// </summary>
        private static void UrlChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RoadView)
            {
                _ = e.NewValue;
            }
        }

        /// <summary>
        /// Url defaults to an empty string, and each change goes through UrlChangedCallback.
        /// </summary>
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register("Url", typeof(string), typeof(RoadView),
            new FrameworkPropertyMetadata("", new PropertyChangedCallback(UrlChangedCallback)));
        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }

        public void DisposeRoadView()
        {
            // Unlike WebView_Unloaded, failures here are logged with type, message and stack trace
            // instead of reaching the caller.
            try
            {
                if (WebView != null)
                {
                    WebView.CoreWebView2?.Stop();
                    WebView.CoreWebView2?.Navigate("about:blank");
                    WebView.Dispose();
                    WebView = null;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
    }
}
