/*
 * Code-behind for a user control that loads its XAML content only at run time and skips
 * InitializeComponent in design mode.
 */
using System.Windows.Controls;

namespace BelraRia
{
    public partial class ChartItemPanelView : UserControl
    {
        public ChartItemPanelView()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
