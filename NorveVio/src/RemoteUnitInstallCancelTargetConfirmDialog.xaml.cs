/*
 * Dialog on DialogWindowBase that loads its XAML layout when not in design mode.
 */
using DorleZo;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class RemoteUnitInstallCancelTargetConfirmDialog : DialogWindowBase
{
    public RemoteUnitInstallCancelTargetConfirmDialog()
    {
        // Early return keeps designers from running InitializeComponent.
        if (DesignerProperties.GetIsInDesignMode(this)) { return; }

        InitializeComponent();
    }
}
