/*
 * WPF main window whose constructor loads its XAML-defined content only outside a visual designer.
 */
using System.Windows;
using System.Windows.Controls;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using AlraVio;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkProgressGisBoardWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkProgressGisBoardWindow : MainWindowBase
    {
        public MeterUnitWorkProgressGisBoardWindow()
        {
            // In design mode the constructor returns early, leaving the named XAML elements unset.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
