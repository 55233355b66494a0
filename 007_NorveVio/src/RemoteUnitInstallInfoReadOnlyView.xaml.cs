using QuarelixCommunicationCommon.Client;
using QuarelixCommunicationCommon.Model;
using QuarelixCommunicationCommon.Enum;
using QuarelixCommunicationCommon.Filter;
using QuarelixCommunicationCommon.EditModel;
using BelraRia.View;
using EldaVio;
using PellaRen.Service;
using PellaRen.Session;
using EldaVio.Service;
using EldaVio.Session;
using ObvoTo.Common;
using DorleZo;
using DorleZo.Dialog;
using DorleZo.Zoom;
using MelvaNex;
using EldaVio.Util;
using EldaVio.Dialog;
using FenteTro.Properties;
using DorleZo.Dialog.SearchDialog;
using DorleZo.Util;
using JalbeNex.Map;
using JalbeNex;
using PellaRen.Util;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 단말기 설치정보 UserControl(조회모드)
    /// </summary>
    public partial class RemoteUnitInstallInfoReadOnlyView : UserControl
    {
        public RemoteUnitInstallInfoReadOnlyView()
        {
            // Builds the read-only view's controls from XAML; with no design-mode guard, the
            // designer also runs this.
            InitializeComponent();
        }
    }
}
