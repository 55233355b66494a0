namespace NorveVio;

/// <summary>
/// LED state of the notification icon: plain, or one of the two blink phases of unread notices.
/// </summary>
public enum IconType
{
    Normal,
    NotiBlinkON,
    NotiBlinkOFF,
}

/// <summary>
/// The notification icon the main view model blinks on new notices and update results: holds its
/// LED state for the view that shows it.
/// </summary>
public class NotifyIconViewModel : ViewModelBase
{
    private IconType _iconType;

    public IconType IconType { get => _iconType; set => SetProperty(ref _iconType, value); }
}

public sealed partial class ViewModelMain
{
    /// <summary>
    /// 알림 아이콘 (LED)
    /// </summary>
    public NotifyIconViewModel NotifyIcon { get; } = new();
}
