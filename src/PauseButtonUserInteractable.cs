// Handled das Pausieren
public class PauseButtonUserInteractable : UserInteractable
{
    /// <summary>
    /// Sets the shared pause flag and nothing else.
    /// </summary>
    public override void Click()
    {
        // set paused
        GameStateManager.Instance.paused = true;
    }
}
