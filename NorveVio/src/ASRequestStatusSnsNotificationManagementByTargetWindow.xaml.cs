using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using FensaTia;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// ASRequestStatusSnsNotificationManagementByTargetWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AsRequestStatusSnsNotificationManagementByTargetWindow : MainWindowBase
    {
        public AsRequestStatusSnsNotificationManagementByTargetWindow()
        {
            // Return early in the designer so the XAML tree, including any controls or timers
            // declared there, is never created at design time.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }

        // An hour box runs the hour-taking toggle for the state the click left it in; the hour is the box's text.
        private void NotiTime_Click(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox box && DataContext is AsRequestStatusSnsNotificationManagementByTargetViewModel vm)
            {
                (box.IsChecked == true ? vm.NotiTimeToggleOnCommand : vm.NotiTimeToggleOffCommand).Execute(int.Parse((string)box.Content));
            }
        }
    }
}
