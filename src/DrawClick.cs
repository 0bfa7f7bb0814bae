using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

// Handled die Input, was auf dem Bildschirm alles angeklickt wird
public class DrawClick : MonoBehaviour
{
    // Singleton für den Fall, dass man im Nachhinein mehr Karten im Hauptmenü haben möchte
    private static DrawClick instance;
    public static DrawClick Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// A second instance destroys its whole GameObject and keeps the first one registered.
    /// </summary>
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

    // Check for current click position
    public void CircleClick()
    {
        // The drawn line becomes a closed polygon, so anything inside or touching it counts as
        // circled.
        LineRenderer line = MouseDrawing.Instance.GetLine();

        // Cast in den 2D collider
        PolygonCollider2D circleCollider = GenerateCollider(line);
        ContactFilter2D contactFilter2D = new ContactFilter2D();
        contactFilter2D.useTriggers = true;

        // Both layers are matched at once so pause buttons stay clickable.
        contactFilter2D.SetLayerMask((1 << LayerMask.NameToLayer("Clickable")) | (1 << LayerMask.NameToLayer("ClickablePause")));

        // Only one overlap is kept, so with several objects inside the circle just the one
        // reported first is clicked.
        Collider2D[] clickHits = new Collider2D[1];
        circleCollider.OverlapCollider(contactFilter2D, clickHits);

        bool clicked = false;

        // nicht die wunder schönste Lösung!


        if (clickHits[0] != null)
        {
            // A physics hit without a UserInteractable stops here, and the UI raycast is then not
            // tried.
            if(clickHits[0].TryGetComponent<UserInteractable>(out UserInteractable interactable))
            {
                interactable.Click();
                clicked = true;
            }
            else
            {
                Destroy(circleCollider);
                return;
            }
        }


        // falls er keine Kollision gefunden hat, mehr in die Menu Ebene
        if (!clicked)
        {
            // With no physics hit, UI elements are probed at the centre of the circle's bounds,
            // e.g. a ring drawn around a button.
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.position = Camera.main.WorldToScreenPoint(circleCollider.bounds.center);

            // Create a list to store the ray cast results
            List<RaycastResult> results = new List<RaycastResult>();

            // Perform the ray cast
            EventSystem.current.RaycastAll(pointerEventData, results);

            // Check if any results are in the clickable layer
            foreach (RaycastResult result in results)
            {
                if ((result.gameObject.layer == LayerMask.NameToLayer("Clickable") || result.gameObject.layer == LayerMask.NameToLayer("ClickablePause")) && result.gameObject.TryGetComponent<UserInteractable>(out UserInteractable interactable))
                {
                    // The first UI result on a clickable layer that carries a UserInteractable is
                    // clicked; others, such as a child graphic, are passed over.
                    interactable.Click();
                    break;
                }
            }
        }

        // Entferne Objekt
        Destroy(circleCollider);
    }

    private PolygonCollider2D GenerateCollider(LineRenderer line)
    {
        // A new collider is added on every call, and CircleClick removes it afterwards.
        PolygonCollider2D collider = gameObject.AddComponent<PolygonCollider2D>();

        Vector2[] points = new Vector2[line.positionCount];
        collider.pathCount = 1;

        for (int i = 0; i < line.positionCount; i++)
        {
            // Positions are cast to Vector2, which drops z.
            points[i] = line.GetPosition(i);
        }

        collider.SetPath(0, points);
        return collider;
    }


    // Entfernt die Instanz
    public static void RemoveInstance()
    {
        // Clears the static reference so that the next Awake can register a new instance.
        instance = null;
    }
}
