using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using FenteTro;

namespace NorveVio
{
    /// <summary>
    /// LinkedAnalysisRevenueWaterRateWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LinkedAnalysisRevenueWaterRateWindow : MainWindowBase
    {
        /// <summary>
        /// Creates the revenue-water rate link window. The XAML root is an empty Grid, so the
        /// window has no content of its own beyond what MainWindowBase supplies.
        /// </summary>
        public LinkedAnalysisRevenueWaterRateWindow()
        {
            // There is no design-mode guard here, so the designer runs the full
            // InitializeComponent, unlike the communication views.
            InitializeComponent();
        }
    }
}
