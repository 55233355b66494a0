/*
 * Dialog window code-behind whose constructor loads the XAML-defined content only outside a
 * designer.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class DetailViewMaintenanceBoardItemDialog : DialogWindowBase
    {
        public DetailViewMaintenanceBoardItemDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
