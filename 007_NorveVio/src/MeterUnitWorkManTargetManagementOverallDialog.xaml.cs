using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkManTargetManagementOverallDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkManTargetManagementOverallDialog : DialogWindowBase
    {
        /// <summary>
        /// Dialog for the overall worker target management, built on DialogWindowBase.
        /// </summary>
        public MeterUnitWorkManTargetManagementOverallDialog()
        {
            // Loads the XAML; code using named elements must follow this.
            InitializeComponent();
        }

        private void ProjectCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as MeterUnitWorkManTargetManagementOverallViewModel)?.ProjectSelectionChangedCommand.Execute(((ComboBox)sender).SelectedItem);

        private void CompanyCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as MeterUnitWorkManTargetManagementOverallViewModel)?.CompanySelectionChangedCommand.Execute(((ComboBox)sender).SelectedItem);
    }
}
