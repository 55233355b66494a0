/*
 * Code-behind for a DialogWindowBase dialog that loads its XAML only when not running in a visual
 * designer.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class MeterUnitProjectInfoRegisterManagementDialog : DialogWindowBase
    {
        public MeterUnitProjectInfoRegisterManagementDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In the designer, the early return leaves the dialog empty.
                return;
            }
            InitializeComponent();
        }
    }
}
