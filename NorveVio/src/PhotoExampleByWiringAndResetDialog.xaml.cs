/*
 * Dialog window code-behind whose only code loads its XAML content, and does so only when it is
 * not running inside the designer.
 */
using FensaTia;
using System.ComponentModel;
using System.Windows;
using DorleZo;
using System.Windows.Controls;

namespace NorveVio;

public partial class PhotoExampleByWiringAndResetDialog : DialogWindowBase
{
    public PhotoExampleByWiringAndResetDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
