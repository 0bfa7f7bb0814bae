using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Handled die Auflösung von dem Spiel, also im Settings Menü kann das geändert werden
// Wird mit dem einem Dropdown gemacht
public class ResolutionFinder : MonoBehaviour
{
    public Dropdown dropdownMenu;

    public List<Resolution> resolutions;
    private List<string> options;

    void Start()
    {
        // The saved form is "widthxheight". Without one, the current screen size is read and
        // reapplied.
        string[] savedRes = PlayerPrefs.GetString("resolution", Screen.width + "x" + Screen.height).Split('x');
        Screen.SetResolution(int.Parse(savedRes[0]), int.Parse(savedRes[1]), Screen.fullScreen);

        resolutions = new List<Resolution>();
        // Screen.resolutions can list one size per refresh rate, so duplicates by width and height
        // are dropped.
        foreach (Resolution resolution in Screen.resolutions)
        {
            // Checks if resolution is already added
            bool alreadyAdded = false;
            foreach (Resolution resAdded in resolutions)
            {
                if (resAdded.width == resolution.width && resAdded.height == resolution.height)
                {
                    alreadyAdded = true;
                    break;
                }
            }

            // Adds resolution, if not
            if (!alreadyAdded)
            {
                resolutions.Add(resolution);
            }
        }

        options = new List<string>();
        foreach (Resolution resolution in resolutions)
        {
            options.Add(ResToString(resolution));
        }

        dropdownMenu.AddOptions(options);
        // The dropdown index maps straight into resolutions, so options must come only from this
        // list in this order.
        dropdownMenu.onValueChanged.AddListener((int x) =>
        {
            Screen.SetResolution(resolutions[dropdownMenu.value].width, resolutions[dropdownMenu.value].height, Screen.fullScreen);
            // This is stored in the same "widthxheight" form that Start reads.
            PlayerPrefs.SetString("resolution", resolutions[dropdownMenu.value].width + "x" + resolutions[dropdownMenu.value].height);
        });

    }

    // Makes Resolution a eye pleasing String
    private string ResToString(Resolution res)
    {
        return res.width.ToString() + "x" + res.height.ToString();

    }
}
