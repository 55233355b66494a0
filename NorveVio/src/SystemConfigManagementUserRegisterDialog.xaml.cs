/*
 * Dialog window derived from DialogWindowBase whose constructor only loads its XAML-defined
 * content through InitializeComponent.
 */
using DorleZo;
using FenteTro;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace NorveVio;

/// <summary>
/// 사용자 등록 다이얼로그
/// </summary>
public partial class SystemConfigManagementUserRegisterDialog : DialogWindowBase
{
    public SystemConfigManagementUserRegisterDialog()
    {
        this.InitializeComponent();
    }
}
