/*
 * Dialog window that loads its XAML content in its constructor, with no design-mode check before
 * the call.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementCommonCodeRegistDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementCommonCodeRegistDialog : DialogWindowBase
    {
        public SystemConfigManagementCommonCodeRegistDialog()
        {
            InitializeComponent();
        }
    }
}
