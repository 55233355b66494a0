using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using MelvaNex.SuyonggaLink.Response;
using DorleZo;
using DevExpress.XtraSpellChecker.NLP;
using AlraVio;
using LanvoRix;
using DevExpress.Xpo.DB;
using MelvaNex.WithLog.Request;
using MelvaNex.WithLog.Response;
using EldaVio;
using MelvaNex.CodeClfcMgmt.Response;
using MelvaNex.CodeClfcMgmt.Request;
using DorleZo;
using PellaRen.MeterUnitWorkFrozenHistory.Response;
using PellaRen.MeterUnitWorkFrozenHistory.Request;
using DevExpress.Map.Native;
using AutoUpdaterDotNET;
using EldaVio.SMS.Request;
using DevExpress.Data.Mask;
using DevExpress.Mvvm.Native;
using DevExpress.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker.Native;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for SuyonggaLinkHistoryView.xaml
    /// </summary>
    public partial class SuyonggaLinkHistoryView : UserControl
    {
        /// <summary>
        /// Code-behind only builds the XAML; any logic for this view lives outside this file.
        /// </summary>
        public SuyonggaLinkHistoryView()
        {
            // At design time the constructor stops here, so the designer never runs
            // InitializeComponent and never loads the XAML content of this view. Anything the XAML
            // sets up, such as bindings, is absent in the designer, which keeps design-time
            // rendering from running it.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
