/*
 * Code-behind for a MainWindowBase window that adds nothing beyond loading its XAML at run time.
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
    /// TaxMonthUsageHistoryByVelsanixWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TaxMonthUsageHistoryByVelsanixWindow : MainWindowBase
    {
        public TaxMonthUsageHistoryByVelsanixWindow()
        {
            // A designer host returns early, so InitializeComponent never runs and the window
            // stays empty.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
