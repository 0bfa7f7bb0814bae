// Zeichen Zustand
public enum DrawState
{
    /// <summary>
    /// MENU circles select items, while DRAW scores the trace as an attack.
    /// </summary>
    MENU, DRAW
}
