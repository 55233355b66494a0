/*
 * Dialog window built on DialogWindowBase; its constructor skips loading the XAML in design mode.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class DetailViewSuyonggaMemoDialog : DialogWindowBase
    {
        public DetailViewSuyonggaMemoDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
