/*
 * Code-behind for a main window on MainWindowBase, with no logic beyond loading its XAML at run
 * time.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FensaTia;
using AlraVio;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// ASRequestStatusSnsNotificationManagementBySendHistoryWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AsRequestStatusSnsNotificationManagementBySendHistoryWindow : MainWindowBase
    {
        public AsRequestStatusSnsNotificationManagementBySendHistoryWindow()
        {
            // An early return keeps the designer from loading the XAML content.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
