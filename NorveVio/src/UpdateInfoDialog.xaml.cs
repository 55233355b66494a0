/*
 * Dialog window whose constructor loads its XAML content unless the designer is creating it.
 */
using FensaTia;
using DorleZo;
using System.ComponentModel;
using System.Windows;

namespace NorveVio;
public partial class UpdateInfoDialog : DialogWindowBase
{
    public UpdateInfoDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
