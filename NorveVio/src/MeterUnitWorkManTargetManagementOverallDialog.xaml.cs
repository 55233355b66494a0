/*
 * Code-behind for a DialogWindowBase dialog whose constructor always loads its XAML content.
 */
using DorleZo;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkManTargetManagementOverallDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkManTargetManagementOverallDialog : DialogWindowBase
    {
        public MeterUnitWorkManTargetManagementOverallDialog()
        {
            // Builds the elements declared in the XAML, including at design time, since there is
            // no design-mode check.
            InitializeComponent();
        }
    }
}
