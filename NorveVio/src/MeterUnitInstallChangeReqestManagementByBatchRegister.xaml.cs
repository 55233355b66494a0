/*
 * Code-behind for a WPF user control; the constructor only calls InitializeComponent, so all of
 * its content comes from the paired XAML.
 */
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitInstallChangeReqestManagementByBatchRegister.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitInstallChangeReqestManagementByBatchRegister : UserControl
    {
        public MeterUnitInstallChangeReqestManagementByBatchRegister()
        {
            InitializeComponent();
        }
    }
}
