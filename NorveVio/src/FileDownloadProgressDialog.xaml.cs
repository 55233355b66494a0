using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 파일다운로드 진행 창 (MenuType.파일다운로드): shows FileDownloadProgressViewModel's step and progress.
/// </summary>
public partial class FileDownloadProgressDialog : DialogWindowBase
{
    public FileDownloadProgressDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }

    /// <summary>
    /// Shows a TWindow modally for the view model createViewModel makes, running loadAsync with param
    /// once the window has loaded (NewWindow.ShowWindow); completes when the window has closed.
    /// </summary>
    public Task ShowDialog<TWindow, TViewModel, TParam>(IOverlay overlay, Func<TViewModel> createViewModel, Func<TViewModel, TParam, Task> loadAsync, TParam param)
        where TWindow : WindowBase
        where TViewModel : WindowViewModel
    {
        NewWindow.ShowWindow<TWindow, TViewModel>(createViewModel, vm => loadAsync(vm, param), overlay);
        return Task.CompletedTask;
    }
}
