/*
 * Dialog window that loads its XAML layout only at run time.
 */
using DorleZo;
using System.ComponentModel;
using System.Net.Http;

namespace NorveVio;

public partial class BigUserSensingOptionSettingDialog : DialogWindowBase
{

    public BigUserSensingOptionSettingDialog()
    {
        // Designer previews skip InitializeComponent.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
