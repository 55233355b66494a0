using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkManTargetRefreshView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkManTargetRefreshView : UserControl
    {
        /// <summary>
        /// User control for refreshing worker targets, hosted by other screens.
        /// </summary>
        public MeterUnitWorkManTargetRefreshView()
        {
            // Loads the XAML; named elements are null before this call.
            InitializeComponent();
        }
    }
}
