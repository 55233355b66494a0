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
        /// <summary>
        /// Unlike the other views here, there is no design-mode check, so InitializeComponent also
        /// runs in the designer and the XAML is loaded there.
        /// </summary>
        public CancelRegisteredWorkManagementByDeviceView()
        {
            InitializeComponent();
        }

        private void ProjectCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as CancelRegisteredWorkManagementByDeviceViewModel)?.ProjectSelectionChangedCommand.Execute(((ComboBox)sender).SelectedItem);

        private void CompanyCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as CancelRegisteredWorkManagementByDeviceViewModel)?.CompanySelectionChangedCommand.Execute(((ComboBox)sender).SelectedItem);
    }


}
