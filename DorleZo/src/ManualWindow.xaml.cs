using LanvoRix;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Xps.Packaging;

namespace DorleZo;


/// <summary>
/// ManualWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class ManualWindow : MainWindowBase
{
    public ManualWindow()
    {
        // The designer skips the manual load because InitializeComponent never runs there.
        if (DesignerProperties.GetIsInDesignMode(this))
            return;

        InitializeComponent();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // The path is resolved against the app base directory, so it does not depend on the
            // current working directory.
            XpsDocument xpsDoc = new(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".\\Assets\\Manuals\\manual.xps"), FileAccess.Read);
            DocViewerManualUserXpsReader.Document = xpsDoc.GetFixedDocumentSequence();
            DocViewerManualUserXpsReader.FitToWidth();
            // The package stays open while the viewer loads pages and is closed with the window.
            Closed += (_, _) => xpsDoc.Close();
        }
        catch (Exception ex)
        {
            // A missing or unreadable manual is logged and the window stays open with an empty
            // viewer.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
}
