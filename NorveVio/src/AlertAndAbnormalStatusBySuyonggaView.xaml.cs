using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// AlertAndAbnormalStatusBySuyonggaView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlertAndAbnormalStatusBySuyonggaView : UserControl
    {
        /// <summary>
        /// Used as the alarm tab of the per-customer overview window.
        /// </summary>
        public AlertAndAbnormalStatusBySuyonggaView()
        {
            InitializeComponent();
        }
    }
}
