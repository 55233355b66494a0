using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// The sub panel of a selected customer (SubPanelSuyonggaInfoViewModel): its details and the
    /// links to the customer's other screens, road view and location map.
    /// </summary>
    public partial class SubPanelSuyonggaInfoView : UserControl
    {
        public SubPanelSuyonggaInfoView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
