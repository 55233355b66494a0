/*
 * WPF main window that builds its XAML content at run time and skips that step when a designer
 * creates it.
 */
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkProgressTrendWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkProgressTrendWindow : MainWindowBase
    {
        public MeterUnitWorkProgressTrendWindow()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
