using QuarelixCommunicationCommon.Client;
using BelraRia.View;
using EldaVio;
using PellaRen.Service;
using PellaRen.Session;
using ObvoTo.Common;
using DorleZo;
using DorleZo.Dialog;
using DorleZo.Zoom;
using FenteTro.Properties;
using EldaVio.Service;
using EldaVio.Session;
using MelvaNex;
using EldaVio.Util;
using EldaVio.Dialog;
using DorleZo.Dialog.SearchDialog;
using DorleZo.Util;
using QuarelixCommunicationCommon.Model;
using QuarelixCommunicationCommon.Filter;
using QuarelixCommunicationCommon.Util;
using QuarelixCommunicationCommon.Enum;
using QuarelixCommunicationCommon.EditModel;
using DorleZo.WaitingDialog;
using JalbeNex.Map;
using JalbeNex;
using DorleZo.Util.ExportForSuyonggaManagement;
using PellaRen.Util;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementWindow : MainWindowBase
    {
        public RemoteUnitInstallInfomationManagementWindow()
        {
            // Loads the editable installation window's XAML; named members are assigned only by
            // this call, and it runs in the designer too since there is no design-mode check.
            InitializeComponent();
        }
    }
}
