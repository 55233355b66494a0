using System;
using LanvoRix;

namespace FensaTia;

/// <summary>
/// Level defaults to NORMAL when no level is given.
/// </summary>
public class ToastMessage
{
    public ToastMessage(string message, NotiLevel level = NotiLevel.NORMAL)
    {
        Message = message;
        Level = level;
    }
    public string Message { get; set; }
    public NotiLevel Level { get; set; }

    public Enum? Sender { get; }
}
