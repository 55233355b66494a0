using DorleZo;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public partial class MeteringSnsNotificationManagementByTargetWindow : MainWindowBase
    {
        /// <summary>
        /// The design-mode return must come first, so the designer never loads this window's XAML.
        /// </summary>
        public MeteringSnsNotificationManagementByTargetWindow()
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

        // An hour box runs the hour-taking toggle for the state the click left it in; the hour is the box's text.
        private void NotiTime_Click(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox box && DataContext is MeteringSnsNotificationManagementByTargetViewModel vm)
            {
                (box.IsChecked == true ? vm.NotiTimeToggleOnCommand : vm.NotiTimeToggleOffCommand).Execute(int.Parse((string)box.Content));
            }
        }
    }
}
