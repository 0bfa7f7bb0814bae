// Handled den pause button
public class PauseUserInteractable : UserInteractable
{
    // Click auf den Pause Settings Button
    public override void Click()
    {
        // Clears the pause flag set by the pause button.
        GameStateManager.Instance.paused = false;
    }
}
