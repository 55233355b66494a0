/*
 * Dialog window code-behind; InitializeComponent runs only at run time, never while a designer
 * hosts it.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class DetailViewWorkBoardItemRequestDialog : DialogWindowBase
    {
        public DetailViewWorkBoardItemRequestDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
