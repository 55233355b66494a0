/*
 * Hosts the series chart surface, disposes it when the bound view model raises Destroying, and
 * forwards left clicks to the view model's command. Mouse input on the scrollbar is swallowed
 * while no series holds data. Construction and the weak Destroying subscription follow the same
 * pattern as the pie and doughnut views.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using FensaTia;

namespace BelraRia
{
    /// <summary>
    /// SeriesChartView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SeriesChartView : UserControl
    {
        private ViewModelBase? _hookedVM;

        public SeriesChartView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            if (!ChartAvailability.IsAvailable)
            {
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
                // Only one view model is hooked at a time, and the old subscription is removed
                // before the new DataContext is checked.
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
                if (SeriesChartSurface != null)
                {
                    // The modifier is detached before Dispose, so the surface no longer holds it
                    // while it is torn down.
                    SeriesChartSurface.ChartModifier = null;
                    SeriesChartSurface.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 차트에 데이터가 있는 RenderableSeries 가 존재하는지 판단한다.
        /// </summary>
        private bool HasChartData()
        {
            // An empty RenderableSeries list gives false, as do series whose DataSeries are null
            // or hold no points.
            return SeriesChartSurface.RenderableSeries.Any(
                rs => rs.DataSeries != null && rs.DataSeries.Count > 0);
        }

        /// <summary>
        /// A click on the chart runs the view model's ChartMouseLeftButtonDownCommand on the surface.
        /// </summary>
        private void SeriesChartSurface_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The surface itself is passed as the command parameter after CanExecute is checked. A
            // DataContext of any other type ignores the click.
            if (DataContext is SeriesChartViewModel vm && vm.ChartMouseLeftButtonDownCommand.CanExecute(SeriesChartSurface))
            {
                vm.ChartMouseLeftButtonDownCommand.Execute(SeriesChartSurface);
            }
        }

        private void XScrollbar_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!HasChartData())
                {
                    // Marking the tunnelling preview event as handled stops the scrollbar from
                    // reacting to presses while the chart is empty. If HasChartData throws, the
                    // error is logged and the press goes through.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", logType: LogType.ERROR);
            }
        }

        private void XScrollbar_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (!HasChartData())
                {
                    // Wheel scrolling on the scrollbar is blocked by the same empty-chart rule.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", logType: LogType.ERROR);
            }
        }
    }
}
