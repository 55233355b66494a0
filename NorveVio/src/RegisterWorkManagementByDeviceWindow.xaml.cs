/*
 * Code-behind for a MainWindowBase window; its constructor loads the XAML-defined content.
 */
using DorleZo;
using System.Windows;

namespace NorveVio
{
    public partial class RegisterWorkManagementByDeviceWindow : MainWindowBase
    {
        public RegisterWorkManagementByDeviceWindow()
        {
            InitializeComponent();
        }
    }
}
