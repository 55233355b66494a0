/*
 * Code-behind for a MainWindowBase window whose constructor returns early inside a designer, so
 * the XAML content is built only at run time.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class ProjectInfoDetailByMeterUnitWindow : MainWindowBase
    {
        public ProjectInfoDetailByMeterUnitWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
