/*
 * Dialog window code-behind; the constructor calls InitializeComponent only when not running
 * inside a visual designer.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RegisterWorkBoardItemRequestDialog : DialogWindowBase
    {
        public RegisterWorkBoardItemRequestDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
