using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// ASRequestStatusView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ASRequestStatusView : UserControl
    {
        /// <summary>
        /// Used as the service request tab of the per-customer overview window.
        /// </summary>
        public ASRequestStatusView()
        {
            InitializeComponent();
        }
    }
}
