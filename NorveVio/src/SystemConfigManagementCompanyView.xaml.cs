/*
 * Builds the control's XAML content at run time and skips it in designers.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using System.ComponentModel;

namespace NorveVio;

/// <summary>
/// 업체 관리 View
/// </summary>
public partial class SystemConfigManagementCompanyView : UserControl
{
    public SystemConfigManagementCompanyView()
    {
        // Returning here leaves the control empty in a designer preview.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this.InitializeComponent();
    }
}
