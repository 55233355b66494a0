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
    /// Interaction logic for RegisterNewWorkManagementByDeviceView.xaml
    /// </summary>
    public partial class RegisterNewWorkManagementByDeviceView : UserControl
    {
        /// <summary>
        /// There is no design-mode check here, so the XAML is loaded in the designer as well as at
        /// run time.
        /// </summary>
        public RegisterNewWorkManagementByDeviceView()
        {
            InitializeComponent();
        }
    }


}
