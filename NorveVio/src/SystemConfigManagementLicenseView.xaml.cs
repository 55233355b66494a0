/*
 * User control whose constructor loads its XAML content only outside a visual designer.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementLicenseView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementLicenseView : UserControl
    {
        public SystemConfigManagementLicenseView()
        {
            // In design mode the constructor returns before any XAML element is created.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
