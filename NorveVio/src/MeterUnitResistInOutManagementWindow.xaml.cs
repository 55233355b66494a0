/*
 * Code-behind for a MainWindowBase window; at run time it loads its XAML, while designer instances
 * are left without that content.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class MeterUnitResistInOutManagementWindow : MainWindowBase
    {
        public MeterUnitResistInOutManagementWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
