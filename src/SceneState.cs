// Scene State
public enum SceneState
{
    IDLE, LOADTO, LOADSCENE, LOADOUT
}
