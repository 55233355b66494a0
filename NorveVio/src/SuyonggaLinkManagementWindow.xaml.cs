/*
 * Code-behind for a window derived from MainWindowBase, whose constructor loads its XAML-declared
 * content only outside a visual designer.
 */
using System.ComponentModel;
using System.Windows;
using LanvoRix;
using EldaVio;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for SuyonggaLinkManagementWindow.xaml
    /// </summary>
    public partial class SuyonggaLinkManagementWindow : MainWindowBase
    {
        public SuyonggaLinkManagementWindow()
        {
            // In design mode, the early return skips InitializeComponent and leaves the XAML
            // content unbuilt.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
