using BELTETRA.UI.BaseControls;
using QuarelixMod.OpenApi.Enums;
using QuarelixMod.OpenApi.Models.MeterManage;
using FensaTia;
using FensaTia.Enum;
using FensaTia.Interface;
using FensaTia.Models;
using FensaTiaSmartMetering;
using FensaTiaSmartMetering.Enum;
using FensaTiaSmartMetering.Interface;
using FensaTiaSmartMetering.Models.수용가;
using FensaTiaSmartMetering.Models.수용가정보;
using DorleZo;
using DorleZo.AllDialog.EventMessageBOX;
using DorleZo.AllDialog.MakeExcel;
using DorleZo.AllDialog.QueryResult;
using DorleZo.AllDialog.SettingResult;
using DorleZo.DGSort;
using DorleZo.PopUp.ReferenceColumnSetting;
using DorleZo.PopUp.ReferenceSearch;
using DorleZo.Util;
using DorleZo.ViewModel;
using NorveVio.Views.화면구분._060.유지관리._060.이상사용량감지기준설정관리;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class AbnormalUsagedDetectSettingManagementDialog : DialogWindowBase
{
    /// <summary>
    /// Set by InitializeComponent; null in the designer.
    /// </summary>
    internal AbnormalUsagedDetectSettingManagementDialog LayoutRoot;

    /// <summary>
    /// In design mode the dialog returns before InitializeComponent, so the designer shows it
    /// without content.
    /// </summary>
    public AbnormalUsagedDetectSettingManagementDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
