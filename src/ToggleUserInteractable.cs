/*
 * Flips the Toggle on click; for a LevelSelect-tagged toggle it also sets CombatAI.gameLevel from
 * the child label.
 */
using UnityEngine;
using UnityEngine.UI;

// Handled wird geklickt
[RequireComponent(typeof(Toggle))]
public class ToggleUserInteractable : UserInteractable
{
    private Toggle toggle;

    private void Start()
    {
        toggle = GetComponent<Toggle>();
    }

    public override void Click()
    {
        toggle.isOn = !toggle.isOn;
        if(CompareTag("LevelSelect"))
        {
            if(toggle.isOn)
            {
                // A label of "3" gives level 2, and turning the toggle off gives -1.
                CombatAI.gameLevel = int.Parse(gameObject.GetComponentInChildren<Text>().text) - 1;
            } else
            {
                CombatAI.gameLevel = -1;
            }

            Debug.Log("Set TO LEVEL:  " + CombatAI.gameLevel.ToString());
        }
    }
}
