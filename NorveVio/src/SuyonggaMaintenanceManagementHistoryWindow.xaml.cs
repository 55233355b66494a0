/*
 * Main window built on MainWindowBase whose XAML content is loaded only at run time, not in a
 * designer.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// SuyonggaMaintenanceManagementHistoryWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SuyonggaMaintenanceManagementHistoryWindow : MainWindowBase
    {
        public SuyonggaMaintenanceManagementHistoryWindow()
        {
            // In a designer host InitializeComponent is skipped, so the window shows none of its
            // XAML content.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
