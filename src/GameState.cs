// Was für ein Game State es gibt
public enum GameState
{
    MAINMENU, INGAME, SETTINGS, PAUSED, LOADING, WIN, LOSE
}
