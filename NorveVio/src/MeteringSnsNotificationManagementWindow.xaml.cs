using DorleZo;
using FenteTro;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public partial class MeteringSnsNotificationManagementWindow : MainWindowBase
    {
        /// <summary>
        /// The design-mode return must stay ahead of InitializeComponent; otherwise the window's
        /// XAML would load and run inside the designer.
        /// </summary>
        public MeteringSnsNotificationManagementWindow()
        {
            // InitializeComponent() 앞에서 디자인 모드를 확인해야 한다.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // 디자인 모드 (Visual Studio의 WPF UI 디자이너)
                return; // 디자인 모드에서 실행되지 않도록 처리
            }

            // Reached only at run time; before this call, none of the window's named elements
            // exist.
            InitializeComponent();
        }
    }
}
