using DorleZo;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio;

/// <summary>
/// RemoteUsagedbyHourWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class RemoteUsagedbyHourWindow : MainWindowBase
{
    /// <summary>
    /// 생성자
    /// </summary>
    public RemoteUsagedbyHourWindow()
    {
        // Loads the XAML and fills the named fields such as FilterRow and ColumnSelectBtn. Those
        // fields stay null until this call.
        InitializeComponent();
    }

    // A double-click runs the list view model's double-click handler, which reads the current cell.
    private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        => (DataContext as RemoteUsagedbyHourViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
}
