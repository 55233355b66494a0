/*
 * Declares what an overlay host provides: toasts with a level, a progress screen toggle, running
 * async work with progress, and its WindowViewModel.
 */
using LanvoRix;

namespace DorleZo;


public interface IOverlay
{

    public void ToastAsync(string message, NotiLevel level = NotiLevel.NORMAL);

    /// <summary>
    /// The action gets an IProgress&lt;string&gt; for text updates; isShowMessageBox is a nullable
    /// bool.
    /// </summary>
    Task RunActionInProgressAsync(Func<IProgress<string>, Task> asyncAction,
        string message = "",
        bool? isShowMessageBox = true,
        bool isUrgent = false,
        bool toastIfError = false,
        bool showError = true);


    public void ShowProgressScreen(bool isVisible);

    WindowViewModel GetWindowViewModel();
}
