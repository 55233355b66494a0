/*
 * Dialog on DialogWindowBase that loads its XAML layout only outside design mode.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DorleZo;

namespace NorveVio
{
    public partial class NewRemoteUnitRegistConfirmDialog : DialogWindowBase
    {
        public NewRemoteUnitRegistConfirmDialog()
        {
            // In a designer, InitializeComponent is skipped and no markup is loaded.
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            this.InitializeComponent();
        }       
    }
}
