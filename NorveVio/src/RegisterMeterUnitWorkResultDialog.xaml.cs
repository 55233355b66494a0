using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class RegisterMeterUnitWorkResultDialog : DialogWindowBase
    {
        /// <summary>
        /// Skipping InitializeComponent in the designer also keeps the QuarelixMapView from being
        /// created there.
        /// </summary>
        public RegisterMeterUnitWorkResultDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
