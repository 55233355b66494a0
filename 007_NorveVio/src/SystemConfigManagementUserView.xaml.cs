using System.Windows;
using System.Windows.Controls;
using QuarelixMod.Common;
using QuarelixMod.Common.Extentions;
using QuarelixMod.Common.InterProcess;
using QuarelixMod.Device.Common;
using QuarelixMod.Framework;
using QuarelixMod.Framework.Map;
using QuarelixMod.Framework.Views;
using QuarelixMod.Framework.Widgets;
using QuarelixMod.Framework.WPF.Document;
using QuarelixMod.Hmi.License;
using QuarelixMod.Security.SecureInput;
using QuarelixMod.Server.Common;
using QuarelixMod.Server.Common.Portal.Response;
using QuarelixMod.Server.Common.SmartMetering.Portal.Controller;
using DorleZo;
using DorleZoMenu;
using FenteTro;
using DevExpress.Interop.RemoteDataHosting;
using DevExpress.Xpf.Core.Native;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using QuarelixMod.Common.M2M;

namespace NorveVio;

/// <summary>
/// 사용자 관리 View
/// </summary>
public partial class SystemConfigManagementUserView : UserControl
{
    public SystemConfigManagementUserView()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this.InitializeComponent();
    }
}
