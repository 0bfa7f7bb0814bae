using UnityEngine;

// Handled den Wechsel zwischen den Scenes
public class SceneManagement : MonoBehaviour
{
    // Singleton
    private static SceneManagement instance;
    public static SceneManagement Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    // Lade eine andere Scene
    public void ChangeScene(string scene)
    {
        // Instanzen freigeben, damit die neue Scene ihre eigenen registriert
        MouseDrawing.RemoveInstance();
        DrawClick.RemoveInstance();
        DrawingAccuracy.RemoveInstance();

        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
    }
}
