/*
 * User control whose constructor loads its XAML content only at run time, not inside a visual
 * designer.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementAuthorityView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementAuthorityView : UserControl
    {
        public SystemConfigManagementAuthorityView()
        {
            // Designer instances return here, before InitializeComponent runs.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
