    // Card State
    public enum CardState
    {
        DECK, CLICKED, DISABLED
    }
