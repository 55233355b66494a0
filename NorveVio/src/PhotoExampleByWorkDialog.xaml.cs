/*
 * Dialog window code-behind that loads its XAML content on construction, except when the designer
 * creates the instance.
 */
using FensaTia;
using System.ComponentModel;
using System.Windows;
using DorleZo;
using System.Windows.Controls;

namespace NorveVio;

public partial class PhotoExampleByWorkDialog : DialogWindowBase
{
    public PhotoExampleByWorkDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
