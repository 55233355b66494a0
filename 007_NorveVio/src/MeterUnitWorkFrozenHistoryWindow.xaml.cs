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
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraSpellChecker.Parser;
using DevExpress.Map.Kml.Model;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Model.History;
using PellaRen.WithLog.Response;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for MeterUnitWorkFrozenHistoryWindow.xaml
    /// </summary>
    public partial class MeterUnitWorkFrozenHistoryWindow : MainWindowBase
    {
        /// <summary>
        /// The constructor does nothing beyond loading the XAML; the window's behaviour sits with
        /// MainWindowBase and the XAML.
        /// </summary>
        public MeterUnitWorkFrozenHistoryWindow()
        {
            // Design mode returns here, before InitializeComponent, so the designer never loads
            // this window's XAML. Any code placed ahead of this check would run in the designer
            // too. Code that must run only at run time belongs after InitializeComponent.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
