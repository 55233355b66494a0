/*
 * Code-behind for a MainWindowBase window; its constructor is the only code here and just loads
 * the paired XAML outside design mode.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// TaxMonthUsageLinkHistoryWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TaxMonthUsageLinkHistoryWindow : MainWindowBase
    {
        public TaxMonthUsageLinkHistoryWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // This must run before any named element is touched.
            InitializeComponent();
        }
    }
}
