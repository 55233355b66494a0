/*
 * Code-behind for a user control whose constructor only builds its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

/// <summary>
/// SystemConfigManagementCompanyRegistView.xaml에 대한 상호작용 논리
/// </summary>
public partial class SystemConfigManagementCompanyRegistView : UserControl
{
    public SystemConfigManagementCompanyRegistView()
    {
        this.InitializeComponent();
    }
}
