using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NorveVio
{
    /// <summary>
    /// MeterHistoryByDayAndHourView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterHistoryByDayAndHourView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The guard matches the day view, so both history views behave the same way in the
        /// designer.
        /// </summary>
        public MeterHistoryByDayAndHourView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In design mode the constructor returns before the layout is built, so DayCol,
                // TimeCol and the grid columns stay null.
                return;
            }
            // Builds the chart row with its day and time columns above the grid, and sets the
            // named fields.
            InitializeComponent();
        }

        // A double-clicked day cell loads that day's hours, any other cell opens the customer (the list view model's
        // double-click handler, which reads the current cell).
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as MeterHistoryByDayAndHourViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
