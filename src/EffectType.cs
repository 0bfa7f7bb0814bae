using UnityEngine;

// Art der Auswirkung
public enum EffectType
{
    DAMAGE, COUNTER, DEFENCE, HPUP

}
