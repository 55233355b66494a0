/*
 * Code-behind for a WPF user control whose constructor builds the elements declared in its XAML
 * markup, unless a visual designer is hosting it.
 */
using System.Windows.Controls;
using DorleZo;
using System.Windows;
using System.ComponentModel;
using LanvoRix;
using DevExpress.Spreadsheet;
using EldaVio;
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for SuyonggaLinkView.xaml
    /// </summary>
    public partial class SuyonggaLinkView : UserControl
    {
        public SuyonggaLinkView()
        {
            // In design mode, returning early skips InitializeComponent, so the XAML elements are
            // never built.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
