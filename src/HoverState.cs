// Hover State
public enum HoverState
{
    IDLE, HOVER
}
