/*
 * Shows a manual page in a WebView2 control with back, forward and home buttons. Window_Loaded
 * initializes the browser core, turns off its status bar and default menus, hooks navigation
 * events and records the starting address in originalSource. Each completed navigation refreshes
 * the button states and re-injects scripts that block the page's context menu and strip link
 * tooltips. Window_Unloaded unhooks those events, blanks and disposes the browser and disposes the
 * DataContext.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using Microsoft.Web.WebView2.Core;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;


namespace NorveVio;

public partial class ManualWebWindow : MainWindowBase, IAsyncDisposableWindow
{
    /// <summary>
    /// Returns true because this window disposes its own DataContext in Window_Unloaded.
    /// </summary>
    public bool SkipAutomaticDataContextNull => true;
    /// <summary>
    /// The address the browser held right after initialization; the Home button compares against it
    /// and navigates back to it, and unloading clears it.
    /// </summary>
    private Uri? originalSource;


    /// <summary>
    /// Registers a document-wide mouseover listener that removes title and alt from any hovered
    /// anchor, so links show no tooltip.
    /// </summary>
    private string scriptTooltipHide = @"
                document.addEventListener('mouseover', function(event) {
                    if (event.target.tagName === 'A') {
                        event.target.removeAttribute('title');
                        event.target.removeAttribute('alt');
                    }
                });
                ";

    /// <summary>
    /// Cancels the contextmenu event inside the page script, on top of the default menus turned off
    /// at load.
    /// </summary>
    private string scriptContextMenuDisable = "document.addEventListener('contextmenu', event => event.preventDefault());";

    public ManualWebWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }

    private async void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // WebView2 초기화
            await WebViewControl.EnsureCoreWebView2Async();

            // 기본 설정
            WebViewControl.CoreWebView2.Settings.IsStatusBarEnabled = false;
            WebViewControl.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;   //  우클릭 메뉴 제거


            // 초기 이벤트 설정
            WebViewControl.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
            WebViewControl.CoreWebView2.WindowCloseRequested += CoreWebView2_WindowCloseRequested;

            UpdateNavigationButtons();//이네비게이션설정과이벤트등록까지마쳐야한다.
            // Captured only after initialization, so Home returns to whatever address the control
            // held at that point; the UpdateNavigationButtons call just above still sees
            // originalSource as null, and the next completed navigation recomputes the Home state.
            originalSource = WebViewControl.Source;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void Window_Unloaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // WebView2 정리
            if (WebViewControl != null)
            {
                // CoreWebView2 이벤트 해제
                if (WebViewControl.CoreWebView2 != null)
                {
                    // The handlers are removed before Stop and the about:blank navigation so that
                    // those steps do not run them on a control that is being torn down.
                    WebViewControl.CoreWebView2.NavigationCompleted -= CoreWebView2_NavigationCompleted;
                    WebViewControl.CoreWebView2.WindowCloseRequested -= CoreWebView2_WindowCloseRequested;

                    WebViewControl.CoreWebView2.Stop();
                    WebViewControl.CoreWebView2.Navigate("about:blank");
                }
                WebViewControl.Dispose();
                WebViewControl = null;
            }

            (DataContext as IDisposable)?.Dispose();
            originalSource = null;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private async void CoreWebView2_DOMContentLoaded(object? sender, CoreWebView2DOMContentLoadedEventArgs e)
    {
        try
        {
            await WebViewControl.CoreWebView2.ExecuteScriptAsync(scriptTooltipHide);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void CoreWebView2_WindowCloseRequested(object? sender, object e)
    {

    }

    /// <summary>
    /// Runs after every navigation, including those started by the Back, Forward and Home buttons,
    /// so the button states settle here once history reflects the new page. Both scripts are
    /// injected again because a new document starts without the earlier listeners.
    /// </summary>
    private async void CoreWebView2_NavigationCompleted(object? sender, CoreWebView2NavigationCompletedEventArgs e)
    {
        try
        {
            //현재 이창에서 이동시 컨트롤변화
            UpdateNavigationButtons();

            await WebViewControl.CoreWebView2.ExecuteScriptAsync(scriptContextMenuDisable);
            await WebViewControl.CoreWebView2.ExecuteScriptAsync(scriptTooltipHide);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void WebView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        // 기본 컨텍스트 메뉴 표시 방지 및 이벤트 처리 완료 표시
        e.Handled = true;
    }

    private void CoreWebView2_WebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
    }

    /// <summary>
    /// The core can still be null when this is reached, hence the check. Uri equality compares by
    /// value, so Home turns on once Source differs from originalSource, for example after following
    /// a link from the start page.
    /// </summary>
    private void UpdateNavigationButtons()
    {
        try
        {
            if (WebViewControl.CoreWebView2 != null)
            {
                // 이전 페이지 버튼 상태
                WebPrevBtn.IsEnabled = WebViewControl.CoreWebView2.CanGoBack;

                // 다음 페이지 버튼 상태  
                WebNexBtn.IsEnabled = WebViewControl.CoreWebView2.CanGoForward;

                // 홈 버튼 상태
                WebHomeBtn.IsEnabled = WebViewControl.Source != originalSource;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void WebPrevBtn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // GoBack starts the navigation asynchronously, so the immediate refresh may still see
            // the old history; NavigationCompleted corrects it.
            if (WebViewControl.CoreWebView2 != null && WebViewControl.CoreWebView2.CanGoBack)
            {
                WebViewControl.CoreWebView2.GoBack();
                UpdateNavigationButtons();
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void WebNexBtn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Mirrors the Back button, but uses the forward history.
            if (WebViewControl.CoreWebView2 != null && WebViewControl.CoreWebView2.CanGoForward)
            {
                WebViewControl.CoreWebView2.GoForward();
                UpdateNavigationButtons();
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private void WebHomeBtn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Skips the call when no start address was captured or the browser already shows it,
            // which avoids a needless reload.
            if (WebViewControl.CoreWebView2 != null && originalSource != null && WebViewControl.Source != originalSource)
            {
                WebViewControl.CoreWebView2.Navigate(originalSource.AbsoluteUri);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
}
