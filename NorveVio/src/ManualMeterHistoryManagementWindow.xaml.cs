/*
 * Code-behind for a window derived from MainWindowBase; everything it shows comes from the paired
 * XAML, which the constructor loads only when not hosted in a designer.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using MelvaNex;
using PellaRen;
using JalbeNex;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// ManualMeterHistoryManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ManualMeterHistoryManagementWindow : MainWindowBase
    {
        public ManualMeterHistoryManagementWindow()
        {
            // A designer host gets an empty window.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
