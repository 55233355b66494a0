/*
 * Code-behind for a dialog derived from DialogWindowBase, whose constructor builds its
 * XAML-declared content only outside a visual designer.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using ObvoTo;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for RegisterMeterUnitFacilityWorkDialog.xaml
    /// </summary>
    public partial class RegisterMeterUnitFacilityWorkDialog : DialogWindowBase
    {
        public RegisterMeterUnitFacilityWorkDialog()
        {
            // When a designer hosts the dialog, this early return skips InitializeComponent and
            // the XAML elements stay unbuilt.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
