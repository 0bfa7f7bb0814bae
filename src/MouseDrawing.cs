/*
 * Records the first pointer's path as points in the attached LineRenderer and, on release, hands
 * it on. Outside combat DrawClick treats the stroke as a click area; during combat DrawingAccuracy
 * scores it and CombatAI's battle coroutine receives the score. Two states drive it: mouseState
 * advances every frame from input, while drawState is switched from outside by CardPicked and
 * Resume. The line is only cleared after its consumer has read it.
 */
using UnityEngine;

// Handled das Zeichnen des Spielers
[RequireComponent(typeof(LineRenderer))]
public class MouseDrawing : MonoBehaviour
{
    [Header("Line Options")]
    [SerializeField] private float timeBetweenPoints;
    [SerializeField] private float minDistanceBetweenPoints;
    [SerializeField] private float simplifyTolerance;

    // State des Mauszustandes
    private MouseState mouseState;
    private DrawState drawState;

    //Linie
    private LineRenderer line;
    // Timer
    private float timer;

    // Singleton
    private static MouseDrawing instance;
    public static MouseDrawing Instance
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
            // Returning stops a duplicate from overwriting the shared state below.
            return;
        }
        instance = this;

        mouseState = MouseState.IDLE;
        drawState = DrawState.MENU;

        if (line == null)
        {
            line = GetComponent<LineRenderer>();
        }

        timer = 0;
    }

    void Update()
    {
        MouseStateHandler();
    }

    // handled die Änderungen vom Mouse State
    private void MouseStateHandler()
    {
        bool mouseButtonDown = Input.GetMouseButtonDown(0);
        bool mouseButton = Input.GetMouseButton(0);
        if (Input.touchCount > 0)
        {
            mouseButtonDown = Input.GetTouch(0).phase == TouchPhase.Began;
            // When a touch is present its phase replaces the mouse values, and any phase other
            // than Began counts as held.
            mouseButton = Input.GetTouch(0).phase != TouchPhase.Began;
        }

        // DISABLED has no case, so input is ignored until Resume sets IDLE.
        switch (mouseState)
        {
            case MouseState.IDLE:
                if (mouseButtonDown)
                {
                    mouseState = MouseState.DRAWING;
                    StartDrawing();
                }
                break;
            case MouseState.DRAWING:
                if (!mouseButton)
                {
                    mouseState = MouseState.IDLE;
                    EndDrawing();
                }
                else
                {
                    ContinueDrawing();
                }
                break;
        }
    }

    // fange mit dem Zeichnen an
    private void StartDrawing()
    {
        Vector3 pos = GetMouseWorldPos();
        line.positionCount = 1;
        line.SetPosition(0, pos);
    }

    // weiter Zeichnen
    private void ContinueDrawing()
    {
        // After a point is added the timer is set to timeBetweenPoints and counted down here. A
        // point that is too close leaves the timer at or below zero, so the next frame tries
        // again.
        if(timer > 0)
        {
            timer -= Time.deltaTime;
            if(timer > 0)
            {
                return;
            }
        }

        Vector3 pos = GetMouseWorldPos();

        if (Vector3.Distance(pos, line.GetPosition(line.positionCount - 1)) < minDistanceBetweenPoints)
        {
            return;
        }

        line.positionCount++;
        line.SetPosition(line.positionCount - 1, pos);
        timer = timeBetweenPoints;

    }

    // wird gezeichnet und loslassen des Buttons
    public void EndDrawing(bool forced = false)
    {
        // Callers outside Update pass true so the state machine does not keep drawing.
        if (forced)
        {
            mouseState = MouseState.IDLE;
        }
        
        switch (drawState)
        {
            case DrawState.MENU:
                // wird wenn man nicht im Kampf ist und nicht gezeichnet ist
                DrawClick.Instance.CircleClick();
                break;
            case DrawState.DRAW:
                // mache den Angriff
                float accuracy = DrawingAccuracy.Instance.CheckAccuracy();
                StartCoroutine(CombatAI.Instance.UpdateBattle(accuracy));
                break;
        }

        // Cleared only after CircleClick or CheckAccuracy have read it through GetLine.
        line.positionCount = 0;
    }

    // Raycast Funktion für den Border des respektiven States, da es einen Parallax effekt auf die Kamera gibt
    private Vector3 GetMouseWorldPos()
    {
        Vector3 mousePos = Input.mousePosition;

        if(Input.touchCount > 0)
        {
            mousePos = Input.GetTouch(0).position;
        }


        // ScreenToWorldPoint reads z as the distance from the camera; the result's z is then
        // forced to 0 so every point lies on z = 0.
        mousePos.z = 0;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
        mousePos.z = 0;
        return mousePos;
    }

    // Getter Methoden

    public LineRenderer GetLine()
    {
        return line;
    }

    // entfernt die Instanz
    public static void RemoveInstance()
    {
        instance = null;
    }

    // public als callback
    public void CardPicked()
    {
        // Switches the next released stroke from menu clicking to a combat attack.
        drawState = DrawState.DRAW;
    }

    public void Resume()
    {
        drawState = DrawState.MENU;
        mouseState = MouseState.IDLE;
    }

    public void DisableDrawing()
    {
        mouseState = MouseState.DISABLED;
    }

    public DrawState getDrawState()
    {
        return drawState;
    }

    public MouseState getMouseState()
    {
        return mouseState;
    }
}
