/*
 * Shows a pie chart surface whose lifetime follows the view model bound as DataContext, and
 * disposes the surface when that view model raises Destroying. Each DataContext change removes the
 * old weak subscription and adds one for the new value if it is a ViewModelBase.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;

namespace BelraRia
{
    public partial class PieChartView : UserControl
    {
        private ViewModelBase? _hookedVM;

        public PieChartView()
        {
            // In design mode, neither the XAML nor the DataContext handler is set up.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            if (!ChartAvailability.IsAvailable)
            {
                // Without chart support, the view shows a notice and never subscribes.
                Content = ChartAvailability.CreateUnavailableNotice();
                return;
            }

            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_hookedVM != null)
            {
                WeakEventManager<ViewModelBase, EventArgs>.RemoveHandler(_hookedVM, nameof(ViewModelBase.Destroying), OnVmDestroying);
                _hookedVM = null;
            }
            if (e.NewValue is ViewModelBase vm)
            {
                _hookedVM = vm;
                WeakEventManager<ViewModelBase, EventArgs>.AddHandler(vm, nameof(ViewModelBase.Destroying), OnVmDestroying);
            }
        }

        private void OnVmDestroying(object? sender, EventArgs e)
        {
            try
            {
                // Errors raised while disposing are logged at ERROR level and swallowed.
                if (PieChartSurface != null)
                {
                    ((IDisposable?)PieChartSurface)?.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", logType: LogType.ERROR);
            }
        }
    }
}
