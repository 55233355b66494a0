/*
 * Code-behind for a window derived from MainWindowBase; its constructor loads the markup without
 * any design-mode check.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkInfoManagementReadOnlyWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkInfoManagementReadOnlyWindow : MainWindowBase    
    {
        public MeterUnitWorkInfoManagementReadOnlyWindow()
        {
            // This must run before any element named in the markup is used.
            InitializeComponent();
        }
    }
}
