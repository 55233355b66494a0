using System;
using LanvoRix;

namespace FensaTia;

/// <summary>
/// Level defaults to Silent when no level is given.
/// </summary>
public class ToastMessage
{
    public ToastMessage(string message, NotiLevel level = NotiLevel.Silent)
    {
        Message = message;
        Level = level;
    }
    public string Message { get; set; }
    public NotiLevel Level { get; set; }

    public Enum? Sender { get; }
}
