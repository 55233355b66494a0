namespace DorleZo;

/// <summary>
/// Resize limits for screen captures attached through FileItemsViewModel. The captures are shrunk
/// like FileInfoViewModelExtension.ToFileInfoViewModel(isFileSizeShrink: true) shrinks a file:
/// quality 92, at most 900 px.
/// </summary>
public static class ObservableRelayDimension
{
    /// <summary>
    /// isResize: shrink the capture; limitWidth/limitHeight: its largest size in pixels;
    /// codeChkTh: no caller reads it yet, 0.
    /// </summary>
    public static (bool isResize, int limitWidth, int limitHeight, int codeChkTh) GetResizeOptions()
        => (true, 900, 900, 0);
}
