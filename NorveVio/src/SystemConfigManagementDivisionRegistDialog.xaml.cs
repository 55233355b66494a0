/*
 * Dialog window that loads its XAML content in the constructor, with no design-mode check before
 * the call.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementDivisionRegistDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementDivisionRegistDialog : DialogWindowBase
    {
        public SystemConfigManagementDivisionRegistDialog()
        {
            InitializeComponent();
        }
    }
}
