/*
 * User control that loads its XAML content on construction, in a designer as well.
 */
using System.Windows;
using System.Windows.Controls;
using FensaTia;
using DorleZo;

namespace NorveVio
{
    public partial class SystemConfigManagementAuthorityRegisterView : UserControl
    {
        public SystemConfigManagementAuthorityRegisterView()
        {
            InitializeComponent();
        }
    }
}
