using FensaTiaSmartMetering.Models.수용가;
using DorleZo;
using NorveVio.Views.화면구분._060.유지관리._060.이상사용량감지기준설정관리;
using System.ComponentModel;
using System.Net.Http;

namespace NorveVio;

public partial class BigUserSensingOptionSettingDialog : DialogWindowBase
{
    internal BigUserSensingOptionSettingDialog LayoutRoot;

    /// <summary>
    /// The designer guard leaves this dialog empty in design mode; at run time it loads normally.
    /// </summary>
    public BigUserSensingOptionSettingDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
