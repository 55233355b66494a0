/*
 * Dialog on DialogWindowBase; its constructor loads the XAML layout except inside a designer.
 */
using DorleZo;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RemoteUnitAssetRegisterCancelTargetConfirmDialog : DialogWindowBase
    {
        public RemoteUnitAssetRegisterCancelTargetConfirmDialog()
        {
            // A design-time instance returns here, so InitializeComponent never runs for it.
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            InitializeComponent();
        }
    }
}
