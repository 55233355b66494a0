/*
 * WPF main window whose constructor loads its XAML content only when not running in a designer.
 */
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using FensaTia;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkResultHistoryWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkResultHistoryWindow : MainWindowBase
    {
        public MeterUnitWorkResultHistoryWindow()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // Builds the elements declared in the XAML; reached only outside design mode.
            InitializeComponent();
        }
    }
}
