/*
 * Dialog window built on DialogWindowBase whose constructor only loads its XAML content through
 * InitializeComponent.
 */
using System.Windows;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 통신타입 등록/수정 다이얼로그
/// </summary>
public partial class SystemConfigManagementIspCommTypeByCompanyRegistDialog : DialogWindowBase
{
    public SystemConfigManagementIspCommTypeByCompanyRegistDialog()
    {
        this.InitializeComponent();
    }
}
