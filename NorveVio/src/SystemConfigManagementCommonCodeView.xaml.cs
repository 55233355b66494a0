/*
 * User control that loads its XAML content at run time only; an instance created by a designer
 * skips InitializeComponent.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementCommonCodeView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementCommonCodeView : UserControl
    {
        public SystemConfigManagementCommonCodeView()
        {
            // Returning here leaves the control without its XAML elements.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
