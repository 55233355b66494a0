/*
 * Code-behind for a main window built on MainWindowBase; its only work is loading the XAML layout
 * at run time.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// ASCompanyStatusByMeterUnitWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ASCompanyStatusByMeterUnitWindow : MainWindowBase
    {
        public ASCompanyStatusByMeterUnitWindow()
        {
            // In the designer the XAML is never loaded.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
