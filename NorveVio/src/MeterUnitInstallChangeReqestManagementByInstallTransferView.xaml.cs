/*
 * Code-behind for a WPF user control whose constructor only creates the elements declared in its
 * paired XAML file.
 */
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitInstallChangeReqestManagementByInstallTransferView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitInstallChangeReqestManagementByInstallTransferView : UserControl
    {
        public MeterUnitInstallChangeReqestManagementByInstallTransferView()
        {
            InitializeComponent();
        }
    }
}
