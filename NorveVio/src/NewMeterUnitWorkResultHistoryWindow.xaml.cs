/*
 * Code-behind for a MainWindowBase window that skips InitializeComponent in design mode and builds
 * its XAML content only at run time.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class NewMeterUnitWorkResultHistoryWindow : MainWindowBase
    {
        public NewMeterUnitWorkResultHistoryWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
