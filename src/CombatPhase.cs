using UnityEngine;

// Combat Phasen
public enum CombatPhase
{
    WAIT, START, PLAYERTURN, CALCULATIONS
}
