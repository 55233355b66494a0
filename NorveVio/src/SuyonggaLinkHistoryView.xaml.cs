/*
 * Code-behind for a WPF user control whose constructor builds its XAML-declared elements only when
 * it is not hosted in a visual designer.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;
using AlraVio;
using LanvoRix;
using EldaVio;
using DorleZo;
using AutoUpdaterDotNET;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for SuyonggaLinkHistoryView.xaml
    /// </summary>
    public partial class SuyonggaLinkHistoryView : UserControl
    {
        public SuyonggaLinkHistoryView()
        {
            // In design mode, returning early skips InitializeComponent, so none of the XAML
            // elements get built.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
