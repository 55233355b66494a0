/*
 * Dialog on DialogWindowBase whose constructor loads its XAML layout at runtime only.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class RemoteUnitRecallRegisterDialog : DialogWindowBase
{
    public RemoteUnitRecallRegisterDialog()
    {
        // Design-time construction stops here without loading markup.
        if (DesignerProperties.GetIsInDesignMode(this)) { return; }

        InitializeComponent();
    }
}
