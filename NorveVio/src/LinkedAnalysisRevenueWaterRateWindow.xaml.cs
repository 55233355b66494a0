using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using FenteTro;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// LinkedAnalysisRevenueWaterRateWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LinkedAnalysisRevenueWaterRateWindow : MainWindowBase
    {
        /// <summary>
        /// Creates the revenue-water rate link window: the block list and its detail beside the
        /// map and the two charts.
        /// </summary>
        public LinkedAnalysisRevenueWaterRateWindow()
        {
            // There is no design-mode guard here, so the designer runs the full
            // InitializeComponent, unlike the communication views.
            InitializeComponent();
        }

        // A double-clicked block row loads that block's detail (the list view model's double-click handler).
        private void BlockGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
            => (DataContext as LinkedAnalysisRevenueWaterRateViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
