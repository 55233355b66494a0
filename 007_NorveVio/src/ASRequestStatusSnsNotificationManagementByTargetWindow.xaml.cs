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

        /// <summary>
        /// A picked target row goes to the list's selection command, which raises the list's
        /// selection event that loads the row into the alert settings.
        /// </summary>
        private void TargetDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as AsRequestStatusSnsNotificationManagementByTargetViewModel)?.AsRequestStatusSnsNotiHistoryListVM?.SelectionChangedCommand.Execute(null);
    }
}
