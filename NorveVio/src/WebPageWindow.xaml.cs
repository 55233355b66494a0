using System.ComponentModel;
using System.Windows;
using DorleZo;
using LanvoRix;

namespace NorveVio;

/// <summary>
/// 웹페이지(공용) 창: shows WebPageViewModel.WebUrl in a WebView2.
/// </summary>
public partial class WebPageWindow : MainWindowBase
{
    public WebPageWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }

    /// <summary>
    /// The WebView2 is disposed with the window, as ManualWebWindow does.
    /// </summary>
    private void Window_Unloaded(object sender, RoutedEventArgs e)
    {
        try
        {
            WebViewControl?.Dispose();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
}
