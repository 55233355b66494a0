/*
 * User control that loads its XAML content on construction, in a designer too.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio
{
    public partial class SystemConfigManagementDivisionRegistView : UserControl
    {
        public SystemConfigManagementDivisionRegistView()
        {
            InitializeComponent();
        }
    }
}
