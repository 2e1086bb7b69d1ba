using UnityEngine;

// A trampoline: the player jumps off it if it tapped since the last one, else crashes into it.
[RequireComponent(typeof(SpriteRenderer))]
public class EjectorActionObject : ActionObject
{
    [SerializeField]
    private TrampolineType type;

    public TrampolineType Type
    {
        get { return type; }
    }

    public void Init(ActionObjectsDB actionObjectsDB, LevelDB levelDB, float firstJumpAnimation, float groundPosition)
    {
        Init(actionObjectsDB, levelDB, groundPosition);
        GetComponent<SpriteRenderer>().color = levelDB.GetTrampolineUp();
    }
}
