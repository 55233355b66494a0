/*
 * Constructs the control and loads its XAML content, except when a designer hosts it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
/// 사업소 관리 View
/// </summary>
public partial class SystemConfigManagementDivisionView : UserControl
{
    public SystemConfigManagementDivisionView()
    {
        // Designer previews therefore show no content from the XAML.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this.InitializeComponent();
    }
}
