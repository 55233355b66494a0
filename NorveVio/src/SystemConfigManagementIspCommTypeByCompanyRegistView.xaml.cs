/*
 * Code-behind with no logic of its own: the constructor loads the XAML markup, and it does so in
 * design mode too.
 */
using System.Windows.Controls;
using DorleZo;

namespace NorveVio;

/// <summary>
/// SystemConfigManagementIspCommTypeByCompanyRegistView.xaml에 대한 상호작용 논리
/// </summary>
public partial class SystemConfigManagementIspCommTypeByCompanyRegistView : UserControl
{
    public SystemConfigManagementIspCommTypeByCompanyRegistView()
    {
        this.InitializeComponent();
    }
}
