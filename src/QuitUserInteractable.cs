/*
 * Closes the running application when clicked; in the Unity editor Application.Quit does nothing.
 */
using UnityEngine;

public class QuitUserInteractable : UserInteractable
{
    public override void Click()
    {
        Application.Quit();
    }
}
