/*
 * Loads this control's XAML content in its constructor unless it is running inside a designer.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DorleZo;
using FenteTro;

namespace NorveVio;

/// <summary>
/// 업체별 통신타입 관리 View
/// </summary>
public partial class SystemConfigManagementIspCommTypeByCompanyView : UserControl
{
    public SystemConfigManagementIspCommTypeByCompanyView()
    {
        // Skipping InitializeComponent keeps the markup from being built at design time.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this.InitializeComponent();
    }
}
