/*
 * Applies volume and full-screen settings and stores them in PlayerPrefs. Volume has five levels,
 * 0 to 4, each mapped to a mixer value in decibels, chosen either by a toggle's tag or by index.
 * Start restores the saved level and, when toggles exist, the full-screen flag.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// Settings Menü, um grundlegende Einstellungen zu verändern
public class SettingsMenu : MonoBehaviour
{

    public Toggle[] toggles;
    public AudioMixer audioMixer;

    // Start is called before the first frame update
    void Start()
    {
        if (toggles.Length == 0)
        {
            setVolume(PlayerPrefs.GetInt("volume", 4));
        }
        else
        {
            // The saved level is used as a toggle index, so toggles must be ordered by level and
            // there must be at least five.
            setVolume(toggles[PlayerPrefs.GetInt("volume", 4)].gameObject);
            SetFullScreen(PlayerPrefs.GetInt("fullScreen", 0) == 1);
        }

    }


    // Einstellbare Lautstärke
    public void setVolume(GameObject toggle)
    {
        foreach (Toggle t in toggles)
        {
            // Set without notification so no onValueChanged listener fires while the group is
            // reset.
            t.SetIsOnWithoutNotify(false);
        }
        toggle.GetComponent<Toggle>().SetIsOnWithoutNotify(true);

        // A toggle with none of these tags is shown as on but leaves the mixer and the saved level
        // unchanged.
        if (toggle.tag == "Volume_0")
        {
            // -80 dB is the mixer's lowest attenuation, so this level is silent.
            audioMixer.SetFloat("volume", -80);
            PlayerPrefs.SetInt("volume", 0);
        }
        else if (toggle.tag == "Volume_25")
        {
            audioMixer.SetFloat("volume", -30);
            PlayerPrefs.SetInt("volume", 1);
        }
        else if (toggle.tag == "Volume_50")
        {
            audioMixer.SetFloat("volume", -20);
            PlayerPrefs.SetInt("volume", 2);
        }
        else if (toggle.tag == "Volume_75")
        {
            audioMixer.SetFloat("volume", -10);
            PlayerPrefs.SetInt("volume", 3);
        } else if (toggle.tag == "Volume_100")
        {
            audioMixer.SetFloat("volume", -5);
            PlayerPrefs.SetInt("volume", 4);
        }

    }

    public void setVolume(int toggle)
    {
        // Any index outside 0 to 4 changes nothing.
        if (toggle == 0)
        {
            audioMixer.SetFloat("volume", -80);
            PlayerPrefs.SetInt("volume", 0);
        }
        else if (toggle == 1)
        {
            audioMixer.SetFloat("volume", -30);
            PlayerPrefs.SetInt("volume", 1);
        }
        else if (toggle == 2)
        {
            audioMixer.SetFloat("volume", -20);
            PlayerPrefs.SetInt("volume", 2);
        }
        else if (toggle == 3)
        {
            audioMixer.SetFloat("volume", -10);
            PlayerPrefs.SetInt("volume", 3);
        }
        else if (toggle == 4)
        {
            audioMixer.SetFloat("volume", -5);
            PlayerPrefs.SetInt("volume", 4);
        }

    }

    // Vollbild Button
    public void SetFullScreen(bool isFullScreen)
    {
        Screen.fullScreen = isFullScreen;
        // Stored as 1 or 0 and read back in Start.
        PlayerPrefs.SetInt("fullScreen", isFullScreen ? 1 : 0);
    }

}
