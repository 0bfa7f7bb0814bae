// Type State
public enum CardType
{
    NORMAL, SPECIAL
}
