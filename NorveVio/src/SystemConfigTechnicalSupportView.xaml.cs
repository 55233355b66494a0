using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigTechnicalSupportView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigTechnicalSupportView : UserControl
    {
        /// <summary>
        /// This view loads its layout in every mode, with no design mode check.
        /// </summary>
        public SystemConfigTechnicalSupportView()
        {
            InitializeComponent();
        }
    }
}
