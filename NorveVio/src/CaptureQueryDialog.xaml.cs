/*
 * Dialog window code-behind that only loads its XAML content, skipping InitializeComponent when
 * the designer hosts it.
 */
using FensaTia;
using System.Windows;
using System.Windows.Controls;
using DorleZo;
using System.ComponentModel;

namespace NorveVio;

public partial class CaptureQueryDialog : DialogWindowBase
{
    public CaptureQueryDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
