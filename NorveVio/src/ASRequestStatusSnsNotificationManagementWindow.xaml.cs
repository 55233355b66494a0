/*
 * Code-behind for a main window on MainWindowBase; everything it shows is defined in XAML loaded
 * by the constructor.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FensaTia;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// ASRequestStatusSnsNotificationManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AsRequestStatusSnsNotificationManagementWindow : MainWindowBase
    {
        public AsRequestStatusSnsNotificationManagementWindow()
        {
            // The designer gets an instance without that XAML.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }

    }
}
