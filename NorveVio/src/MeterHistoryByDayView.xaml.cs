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
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// MeterHistoryByDayView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterHistoryByDayView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The design-mode check comes first so the designer never runs InitializeComponent for
        /// this view.
        /// </summary>
        public MeterHistoryByDayView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In design mode the constructor stops here and every x:Name field stays null, so
                // any later code that can run in the designer must check for null first.
                return;
            }
            // Assigns ResultItemTitleCol and the other named columns and buttons, which are used
            // only after this point.
            InitializeComponent();
        }

        // A double-click runs the list view model's double-click handler, which reads the current cell.
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as MeterHistoryByDayViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
