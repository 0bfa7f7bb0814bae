using System.Collections;
using UnityEngine;

// Handled den Kampf gegen den Gegner des gewählten Levels
public class CombatAI : MonoBehaviour
{
    // Gewähltes Level, -1 heißt keins gewählt
    public static int gameLevel = -1;

    [Header("Enemy")]
    [SerializeField] private LineRenderer[] outlines;
    [SerializeField] private float enemyHealth;
    [SerializeField] private float enemyHit;

    [Header("Player")]
    [SerializeField] private float playerHealth;
    // Schaden einer ganz genauen Linie
    [SerializeField] private float damage;

    [SerializeField] private string menuScene;

    // Singleton
    private static CombatAI instance;
    public static CombatAI Instance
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

    private void Start()
    {
        // Outline des gewählten Levels, sonst das erste
        DrawingAccuracy.Instance.SetOutline(outlines[gameLevel < 0 ? 0 : gameLevel]);
    }

    // Angriff des Spielers mit der Accuracy seiner Linie
    public IEnumerator UpdateBattle(float accuracy)
    {
        MouseDrawing.Instance.DisableDrawing();

        enemyHealth = Mathf.Clamp(enemyHealth - damage * accuracy / 100f, 0, enemyHealth);
        // Gegner schlägt zurück, falls er noch steht
        if (enemyHealth > 0)
        {
            playerHealth = Mathf.Clamp(playerHealth - enemyHit, 0, playerHealth);
        }
        Debug.Log("Enemy: " + enemyHealth + " Player: " + playerHealth);

        yield return null;

        if (enemyHealth <= 0 || playerHealth <= 0)
        {
            Debug.Log(enemyHealth <= 0 ? "WIN" : "LOSE");
            DrawingAccuracy.Instance.RemoveOutline();
            SceneManagement.Instance.ChangeScene(menuScene);
        }
        else
        {
            // die nächste Linie wählt wieder eine Karte
            MouseDrawing.Instance.Resume();
        }
    }
}
