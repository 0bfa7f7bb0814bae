// Zustand der Mouse
public enum MouseState
{
    /// <summary>
    /// DISABLED ignores all input until Resume sets IDLE again.
    /// </summary>
    IDLE, DRAWING, DISABLED
}
