/*
 * Code-behind for the alarm mini window; in design mode the constructor returns early, so its XAML
 * content is only built at runtime.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 알람 미니 창
    /// </summary>
    public partial class CommonMiniViewAlarmWindow : MainWindowBase
    {
        public CommonMiniViewAlarmWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            
            InitializeComponent();
        }
    }
}
