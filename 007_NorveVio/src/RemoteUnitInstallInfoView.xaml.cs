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
    /// 단말기 설치정보 UserControl
    /// </summary>
    public partial class RemoteUnitInstallInfoView : UserControl
    {
        public RemoteUnitInstallInfoView()
        {
            // Builds the editable view's controls from XAML; named elements are null until it has
            // run, and the designer runs it too.
            InitializeComponent();
        }
    }
}
