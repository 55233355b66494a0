using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 사용자 등록 View
/// </summary>
public partial class SystemConfigManagementUserRegisterView : UserControl
{
    public SystemConfigManagementUserRegisterView()
    {
        this.InitializeComponent();
    }
}
