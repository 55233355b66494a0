/*
 * Dialog window whose constructor loads its XAML layout at run time and returns early in design
 * mode.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RegisterSuyonggaMemoDialog : DialogWindowBase
    {
        public RegisterSuyonggaMemoDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
