using UnityEngine;

// Handet die Mob Cards
public class UserInteractable : MonoBehaviour
{
    // Klickfunktion, wird von den childern überladen
    public virtual void Click()
    {

    }
}
