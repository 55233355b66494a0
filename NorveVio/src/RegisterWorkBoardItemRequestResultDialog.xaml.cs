/*
 * Dialog window on DialogWindowBase whose only code loads the XAML content, which is skipped when
 * DesignerProperties reports design mode.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RegisterWorkBoardItemRequestResultDialog : DialogWindowBase
    {
        public RegisterWorkBoardItemRequestResultDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
