/*
 * Dialog window whose constructor loads its XAML content unconditionally, so a designer also runs
 * InitializeComponent.
 */
using System.Windows;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementAuthorityRegisterDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementAuthorityRegisterDialog : DialogWindowBase
    {
        public SystemConfigManagementAuthorityRegisterDialog()
        {
            InitializeComponent();
        }
    }
}
