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
using QuarelixMod.Server.Common.SmartMetering.Portal.Model;
using QuarelixMod.Server.Common.SmartMetering.Portal.Response;
using DorleZo;
using DorleZoMenu;
using FenteTro;
using DevExpress.Interop.RemoteDataHosting;
using DevExpress.Xpf.Core.Native;
using DevExpress.XtraEditors.Repository;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace NorveVio;

/// <summary>
/// 사용자 등록 다이얼로그
/// </summary>
public partial class SystemConfigManagementUserRegisterDialog : DialogWindowBase
{
    public SystemConfigManagementUserRegisterDialog()
    {
        this.InitializeComponent();
    }
}
