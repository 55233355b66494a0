using EldaVio;
using JalbeNex;
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 기간별 사진 저장 관리 Window
    /// </summary>
    public partial class PhotoOutputByPeriodWindow : MainWindowBase
    {
        public PhotoOutputByPeriodWindow()
        {
            // Loads this window's XAML; unlike the registration screens, there is no design-mode
            // check, so the markup is also built when the designer creates the window.
            InitializeComponent();
        }
    }
}
