/*
 * Code-behind for a window derived from MainWindowBase, whose constructor loads the XAML-declared
 * content only when the window is not hosted in a visual designer.
 */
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
    /// Interaction logic for MeterUnitWorkFrozenHistoryWindow.xaml
    /// </summary>
    public partial class MeterUnitWorkFrozenHistoryWindow : MainWindowBase
    {
        public MeterUnitWorkFrozenHistoryWindow()
        {
            // In design mode, returning early leaves InitializeComponent uncalled, so the XAML
            // elements are not built.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
