/*
 * Code-behind for a WPF user control; its only logic is a constructor that builds the elements
 * declared in the matching XAML markup.
 */
using System.Windows.Controls;
using DorleZo;
using AlraVio;
using LanvoRix;
using EldaVio;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for CancelRegisteredWorkManagementByDeviceView.xaml
    /// </summary>
    public partial class CancelRegisteredWorkManagementByDeviceView : UserControl
    {
        public CancelRegisteredWorkManagementByDeviceView()
        {
            InitializeComponent();
        }
    }


}
