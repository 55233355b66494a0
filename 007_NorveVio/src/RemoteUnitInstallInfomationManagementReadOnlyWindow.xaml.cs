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
    /// <summary>
    /// 단말설치정보 Window(조회모드)
    /// </summary>
    public partial class RemoteUnitInstallInfomationManagementReadOnlyWindow : MainWindowBase
    {
        public RemoteUnitInstallInfomationManagementReadOnlyWindow()
        {
            // Builds the read-only window's XAML content; with no design-mode check, this runs in
            // the designer as well as at run time, and named elements are null before it.
            InitializeComponent();
        }
    }
}
