/*
 * Code-behind for a dialog derived from DialogWindowBase, whose constructor builds its
 * XAML-declared content only when not running inside a visual designer.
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
    /// Interaction logic for MeterUnitWorkResultModifyDialog.xaml
    /// </summary>
    public partial class MeterUnitWorkResultModifyDialog : DialogWindowBase
    {
        public MeterUnitWorkResultModifyDialog()
        {
            // When a designer hosts the dialog, this early return skips InitializeComponent and
            // the XAML elements stay unbuilt.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
