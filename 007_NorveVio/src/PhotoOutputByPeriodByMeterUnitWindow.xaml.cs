using DorleZo;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// PhotoOutputByPeriodByMeterUnitWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PhotoOutputByPeriodByMeterUnitWindow : MainWindowBase
    {
        public PhotoOutputByPeriodByMeterUnitWindow()
        {
            // Named XAML elements exist only after this call.
            InitializeComponent();
        }

        private void ProjectCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as PhotoOutputByPeriodByMeterUnitViewModel)?.ProjectSelectionChangedCommand.Execute(((ComboBox)sender).SelectedItem);

        private void CompanyCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => (DataContext as PhotoOutputByPeriodByMeterUnitViewModel)?.CompanySelectionChangedCommand.Execute(((ComboBox)sender).SelectedItem);
    }
}
