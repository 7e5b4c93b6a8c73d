using System;

namespace norletro
{
    /// <summary>
    /// The modifier flags of a Windows hotkey message (MOD_ALT, MOD_CONTROL, MOD_SHIFT, MOD_WIN).
    /// </summary>
    [Flags]
    public enum KeyModifier
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        WinKey = 8
    }
}
