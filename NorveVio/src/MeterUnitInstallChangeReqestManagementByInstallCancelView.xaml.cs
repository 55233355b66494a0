/*
 * Code-behind for a WPF user control with no logic of its own; the constructor just builds the
 * controls declared in the paired XAML.
 */
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitInstallChangeReqestManagementByInstallCancelView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitInstallChangeReqestManagementByInstallCancelView : UserControl
    {
        public MeterUnitInstallChangeReqestManagementByInstallCancelView()
        {
            InitializeComponent();
        }
    }
}
