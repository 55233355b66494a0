/*
 * Event data holding the old and new WindowStateEx of a change; only this assembly can construct
 * it.
 */
using System;

namespace DorleZo;

public class StateExChangedEventArgs :EventArgs
{
    internal StateExChangedEventArgs(WindowStateEx oldValue, WindowStateEx newValue)
    {
        OldValue = oldValue;
        NewValue = newValue;
    }

    public WindowStateEx OldValue { get; }
    public WindowStateEx NewValue { get; }
}
