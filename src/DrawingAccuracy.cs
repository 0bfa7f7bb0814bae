/*
 * Scores a finished player stroke from 0 to 100 against an enemy outline set through SetOutline.
 * CheckAccuracy builds a temporary edge collider from the offset outline. It gives each drawn
 * point a share of 100 by its distance to the Outline layer and counts which outline vertices were
 * reached. Too little coverage zeroes the score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Handled die Accuracy von der gezeichneten Linie zum Outline eines Gegners
public class DrawingAccuracy : MonoBehaviour
{

    [Header("Accuracy Settings")]
    [Range(0, 3)]
    [SerializeField] private float[] accuracy;
    /// <summary>
    /// Added to every outline vertex so the outline lines up with the player's drawn points.
    /// </summary>
    [SerializeField] private Vector3 outlineOffset;


    [Header("TEST")]

    [SerializeField] private Text accuracyText;

    // Outline
    private LineRenderer outline;

    //Singleton
    private static DrawingAccuracy instance;
    public static DrawingAccuracy Instance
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

    /// <summary>
    /// Needs SetOutline to have been called. It reads the line MouseDrawing currently holds, so it
    /// must run before that line is cleared.
    /// </summary>
    public float CheckAccuracy()
    {
        LineRenderer playerLine = MouseDrawing.Instance.GetLine();
        EdgeCollider2D collider = GenerateCollider(outline);

        float accuracy = 0f;
        // Each drawn point can earn an equal share: with 50 points a share is 2.
        float pointsPerCheck = 100f / playerLine.positionCount;
        // A set, so an outline vertex reached by several drawn points counts only once toward
        // coverage.
        HashSet<Vector2> outlineHits = new HashSet<Vector2>();

        for (int i = 0; i < playerLine.positionCount; i++)
        {

            Vector2 playerPos = playerLine.GetPosition(i);

            Collider2D closestOutline = Physics2D.OverlapCircle(playerPos, this.accuracy[this.accuracy.Length - 1], 1 << LayerMask.NameToLayer("Outline"));

            if (closestOutline != null)
            {
                float distance = Vector2.Distance(closestOutline.ClosestPoint(playerPos), playerPos);
                accuracy += GetPoints(distance, pointsPerCheck);

                Vector2 hitPos = ClosestLinePoint(playerPos);
                if (hitPos != new Vector2(-100, -100))
                    outlineHits.Add(hitPos);

           }
        }

        accuracy = Mathf.CeilToInt(accuracy);
        accuracy = Mathf.Clamp(accuracy, 0, 100);
        // nicht ganzes Outline gezeichnet
        if (outlineHits.Count < Mathf.FloorToInt(outline.positionCount * 0.9f))
        {
            accuracy = 0;
        }

        if (accuracyText != null)
            accuracyText.text = "<b>ACCURACY:</b> " + accuracy.ToString() + "/100";

        // The collider is rebuilt on every check, so it is removed here.
        Destroy(collider);

        return accuracy;

    }

    // stelle fest, welcher Pixel des Outlines am nähesten zum gezeichnetten Punkt ist
    private Vector2 ClosestLinePoint(Vector2 pos)
    {
        Vector2 pointToReturn = outline.GetPosition(0) + outlineOffset;
        float closestDistance = Vector2.Distance(pointToReturn, pos);

        for (int i = 1; i < outline.positionCount; i++)
        {
            Vector2 outlinePos = outline.GetPosition(i) + outlineOffset;
            float distanceToPos = Vector2.Distance(outlinePos, pos);

            if(distanceToPos < closestDistance)
            {
                pointToReturn = outlinePos;
                closestDistance = distanceToPos;
            }
        }
        // A vertex farther than accuracy[1] does not count as reached; (-100, -100) marks that
        // case and CheckAccuracy filters it out.
        if(closestDistance > accuracy[1])
        {
            pointToReturn = new Vector2(-100, -100);
        }
        return pointToReturn;
    }

    // erstelle eine Kollision aus dem Outline, um keine Konflikte zwischen den Zeichnungen des Spielers und selber zu finden
    private EdgeCollider2D GenerateCollider(LineRenderer line)
    {
        EdgeCollider2D collider = gameObject.AddComponent<EdgeCollider2D>();

        Vector2[] points = new Vector2[line.positionCount];

        for (int i = 0; i < line.positionCount; i++)
        {
            points[i] = line.GetPosition(i) + outlineOffset;
        }

        collider.points = points;
        return collider;
    }

    // erhalte Punktzahl
    private float GetPoints(float distance, float accuracyPerPoint)
    {
        for (int i = 0; i < accuracy.Length; i++)
        {
            if (distance <= accuracy[i])
            {
                // The first band the distance falls in decides the share: band 0 gives it whole,
                // band 1 half, band 2 a third, so a share of 2 in band 2 gives about 0.67.
                return accuracyPerPoint * (1f / (i + 1));
            }
        }
        return 0;
    }

    public void SetOutline(LineRenderer line)
    {
        this.outline = line;
    }

    public void RemoveOutline()
    {
        outline = null;
    }

    // entfernt die Instanz
    public static void RemoveInstance()
    {
        instance = null;
    }
}
