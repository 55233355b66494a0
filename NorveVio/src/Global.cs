namespace NorveVio
{
    /// <summary>
    /// Values shared by the screens.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// UI delay, in milliseconds, before a dashboard query starts (the loading screen shows first).
        /// </summary>
        public const int LoadingDelayMilliSec = 100;
    }
}
