/*
 * User control that loads its XAML content in its constructor, including when a designer creates
 * it.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SystemConfigManagementCommonCodeRegistView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SystemConfigManagementCommonCodeRegistView : UserControl
    {
        public SystemConfigManagementCommonCodeRegistView()
        {
            InitializeComponent();
        }
    }
}
