using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using DorleZo;
using DevExpress.XtraSpellChecker.NLP;
using AlraVio;
using LanvoRix;
using EldaVio;
using MelvaNex.CodeClfcMgmt.Response;
using MelvaNex.CodeClfcMgmt.Request;
using PellaRen.Common.Request;
using PellaRen.WithLog.Response;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for CancelRegisteredWorkManagementByDeviceView.xaml
    /// </summary>
    public partial class CancelRegisteredWorkManagementByDeviceView : UserControl
    {
        /// <summary>
        /// Unlike the other views here, there is no design-mode check, so InitializeComponent also
        /// runs in the designer and the XAML is loaded there.
        /// </summary>
        public CancelRegisteredWorkManagementByDeviceView()
        {
            InitializeComponent();
        }
    }


}
