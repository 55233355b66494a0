using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    public partial class MeterUnitProjectInfoRegisterManagementDialog : DialogWindowBase
    {
        /// <summary>
        /// Only the designer skips InitializeComponent; at run time the dialog always loads its
        /// XAML before use.
        /// </summary>
        public MeterUnitProjectInfoRegisterManagementDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }

        // The manufacturer picked is written into the company entry by the view model's command.
        private void ManufacturerCompany_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
            => (DataContext as MeterUnitProjectInfoRegisterManagementViewModel)?.ManufacturerCompanySelectionChangedCommand.Execute(((System.Windows.Controls.ComboBox)sender).SelectedItem);
    }
}
