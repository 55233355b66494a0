/*
 * Road view dialog window. When its layout root unloads, it disposes the hosted road view control
 * and then any disposable DataContext, and logs any exception instead of letting it escape.
 */
using LanvoRix;
using System;

using System.ComponentModel;

using System.Windows;
using System.Windows.Controls;

using AlraVio;
using DorleZo;

namespace AlraVio
{
    /// <summary>
    /// RoadViewDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RoadViewDialog : DialogWindowBase, IAsyncDisposableWindow
    {
        // bool DisposedWindowInfo.DataContext is Null
        public bool SkipAutomaticDataContextNull { get => true; }

        public RoadViewDialog()
        {
            // In the designer, InitializeComponent is skipped, so the window shows no XAML content
            // there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e) { }

        private void LayoutRoot_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.RaodViewControl is not null)
                {
                    this.RaodViewControl.DisposeRoadView();
                    // Clearing the reference means a repeated Unloaded does not dispose the road
                    // view twice.
                    this.RaodViewControl = null;
                }
                (this.DataContext as IDisposable)?.Dispose();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
    }
}
