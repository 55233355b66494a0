/*
 * Code-behind for a WPF user control; its constructor only builds the elements declared in the
 * matching XAML markup, with no design-mode check.
 */
using System.Windows.Controls;
using DorleZo;
using AlraVio;
using LanvoRix;
using EldaVio;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for RegisterNewWorkManagementByDeviceView.xaml
    /// </summary>
    public partial class RegisterNewWorkManagementByDeviceView : UserControl
    {
        public RegisterNewWorkManagementByDeviceView()
        {
            InitializeComponent();
        }
    }


}
