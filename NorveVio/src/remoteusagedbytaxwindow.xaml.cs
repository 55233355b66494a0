using DorleZo;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// RemoteUsagedbyTaxWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class RemoteUsagedbyTaxWindow : MainWindowBase
{
    /// <summary>
    /// 생성자
    /// </summary>
    public RemoteUsagedbyTaxWindow()
    {
        // Loads the XAML and fills the named fields such as ChartRow and ColumnSelectBtn. Those
        // fields stay null until this call.
        InitializeComponent();
    }

    // A double-click runs the list view model's double-click handler, which reads the current cell.
    private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        => (DataContext as RemoteUsagedbyTaxViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
}
