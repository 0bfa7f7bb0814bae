using UnityEngine;

// Beim Klicken auf den Start Button wird eine andere Scene geladen
public class SceneUserInteractable : UserInteractable
{
    [SerializeField] private string scene;

    // Button click
    public override void Click()
    {
        // The scene name comes from the inspector.
        SceneManagement.Instance.ChangeScene(scene);
    }
}
