/*
 * Loads this control's XAML at run time; when a designer hosts it, the constructor returns early
 * and leaves it empty.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;
using FenteTro;
using System.ComponentModel;

namespace NorveVio;

/// <summary>
/// 사용자 관리 View
/// </summary>
public partial class SystemConfigManagementUserView : UserControl
{
    public SystemConfigManagementUserView()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this.InitializeComponent();
    }
}
