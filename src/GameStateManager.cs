using UnityEngine;

// Handled den Spielzustand, hier die Pause
public class GameStateManager : MonoBehaviour
{
    [SerializeField] private GameObject pauseMenu;

    // Wird von den Pause Buttons gesetzt
    public bool paused;

    // Singleton
    private static GameStateManager instance;
    public static GameStateManager Instance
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

    // Pause Menü nur zeigen, solange pausiert ist
    private void Update()
    {
        pauseMenu.SetActive(paused);
    }
}
