using DorleZo;
using System.Windows;

namespace NorveVio;

/// <summary>
/// 업체 등록 다이얼로그를 나타냅니다.
/// </summary>
public partial class SystemConfigManagementCompanyRegistDialog : DialogWindowBase
{
    public SystemConfigManagementCompanyRegistDialog()
    {
        // Loads the dialog's XAML; named elements are null until this runs.
        this.InitializeComponent();
    }
}
