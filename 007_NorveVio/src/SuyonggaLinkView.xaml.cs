using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using MelvaNex.SuyonggaLink.Response;
using DorleZo;
using System.Windows;
using System.ComponentModel;
using LanvoRix;
using DevExpress.Spreadsheet;
using MelvaNex.SuyonggaLink.Request;
using EldaVio;
using System.Windows.Threading;
using MelvaNex.CodeClfcMgmt.Response;
using MelvaNex.CodeClfcMgmt.Request;
using PellaRen.SuyonggaLink.Response;
using PellaRen.SuyonggaLink.Request;
using PellaRen.Common.Request;
using DevExpress.Drawing;
using PellaRen.Common.Response;
using DevExpress.Spreadsheet.Functions.Logical;
using DevExpress.Xtra.Core.Native;
using PellaRen.WithLog.Response;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for SuyonggaLinkView.xaml
    /// </summary>
    public partial class SuyonggaLinkView : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML defined for this view.
        /// </summary>
        public SuyonggaLinkView()
        {
            // In design mode the constructor returns before InitializeComponent, so none of the
            // XAML is loaded in the designer. Moving work ahead of this check would make it run at
            // design time as well.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
