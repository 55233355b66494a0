using QuarelixCommunicationCommon.Client;
using QuarelixCommunicationCommon.Model;
using EldaVio;
using PellaRen.Service;
using PellaRen.Session;
using PellaRen.Util;
using EldaVio.Service;
using EldaVio.Session;
using EldaVio.Util;
using ObvoTo.Common;
using DorleZo;
using DorleZo.Zoom;
using DorleZo.Dialog;
using DorleZo.Dialog.SearchDialog;
using DorleZo.Util;
using DorleZo.Util.ExportForSuyonggaManagement;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 이벤트 재확인 등록및등록해지  통합 UserControl
    /// </summary>
    public partial class RegisterUnregisterTargetView : UserControl
    {
        public RegisterUnregisterTargetView()
        {
            // Skips InitializeComponent at design time, so the designer renders this view empty
            // rather than running its markup; at run time the markup always loads.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Named XAML elements are only assigned by this call, so code touching them must run
            // after the constructor.
            InitializeComponent();
        }
    }
}
