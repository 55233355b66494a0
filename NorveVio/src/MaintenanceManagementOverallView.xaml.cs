using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public partial class MaintenanceManagementOverallView : UserControl
    {
        /// <summary>
        /// In the designer the constructor returns before InitializeComponent, so the overview
        /// shows no XAML content there.
        /// </summary>
        public MaintenanceManagementOverallView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // 디자인 모드 (Visual Studio의 WPF UI 디자이너)
                return; // 디자인 모드에서 실행되지 않도록 처리
            }

            // Runs only outside design mode; named elements from the XAML stay null until this
            // call.
            this.InitializeComponent();
        }
    }
}
