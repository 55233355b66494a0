/*
 * Code-behind for a MainWindowBase window whose content is declared wholly in its XAML; nothing
 * else is added here.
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

namespace NorveVio
{
    /// <summary>
    /// ManualMeterRegistManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ManualMeterRegistManagementWindow : MainWindowBase
    {
        public ManualMeterRegistManagementWindow()
        {
            // In a designer, returning here skips InitializeComponent, which leaves named elements
            // null.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
