/*
 * Prepares a freshly built section. Section.Init collects its action objects, then each one is
 * initialized with the shared ActionObjectsDB, the level data and the ground height. Objects of
 * exactly EjectorActionObject type also get the first-jump animation time, read once in the
 * constructor from the player's PlayerAnimationController.
 */
using UnityEngine;

public class SectionsInitializer
{
    private ActionObjectsDB actionObjectsDB;

    private float groundPosition;

    private float firstJumpAnimation = 1;

    public SectionsInitializer(Transform player, ActionObjectsDB actionObjectsDB, float groundPosition)
    {
        firstJumpAnimation = player.GetComponent<PlayerAnimationController>().GetFirstJumpAnimationTime();
        this.actionObjectsDB = actionObjectsDB;
        this.groundPosition = groundPosition;
    }

    public void Initialize(Section section, LevelDB levelDB)
    {
        section.Init();

        foreach (var item in section.GetActionObjects())
        {
            // Comparing GetType() matches only that exact class, so subclasses of
            // EjectorActionObject take the general Init path.
            if (item.GetType() == typeof(EjectorActionObject))
            {
                EjectorActionObject ejectorObject = (EjectorActionObject)item;
                ejectorObject.Init(actionObjectsDB, levelDB, firstJumpAnimation, groundPosition);
            }
            else
            {
                item.Init(actionObjectsDB, levelDB, groundPosition);
            }
        }
    }
}
